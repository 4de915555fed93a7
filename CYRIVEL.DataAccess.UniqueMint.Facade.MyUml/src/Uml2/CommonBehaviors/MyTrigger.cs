/*
 * Represents a trigger as a named element that points to its event through the single reference
 * "TriggerEvent".
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors
{
    internal class MyTrigger : MyNamedElement, IMyTrigger
    {
        #region Constructors

        public MyTrigger(IIntermediateObject intermediateObject, IUniqueMintFactory factory) 
                : base(intermediateObject, factory)
        {
        }

        #endregion

        #region properties
        /// <summary>
        /// The reference name here is "TriggerEvent", not "Event". Readers of the stored model must
        /// use this name to find a trigger's event.
        /// </summary>
        public IMyEvent Event
        {
            set { AddReference("TriggerEvent", value); }

            get { return GetNullableSingleReference<IMyEvent>("TriggerEvent"); }
        }

        #endregion
    }
}
