/*
 * Presents an intermediate object as a UML call event whose own member is the called operation,
 * held as a reference under the CallEventReference role.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
    class MyCallEvent : MyEvent, IMyCallEvent
    {

        #region Constructors
        public MyCallEvent(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        #endregion

        #region IMyCallEvent Members
        public IMyOperation Operation
        {
            // Get and set use the same CallEventReference role, and the setter goes through
            // AddReference.
            get { return GetNullableSingleReference<IMyOperation>(MyUmlIntermediateRoles.CallEventReference); }
            set { AddReference(MyUmlIntermediateRoles.CallEventReference, value); }
        }
        #endregion
    }
}
