/*
 * Presents an intermediate object as a UML collaboration use, a named element whose type is a
 * reference to a collaboration.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CompositeStructure
{
    class MyCollaborationUse : MyNamedElement, IMyCollaborationUse
    {
        public MyCollaborationUse(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region IMyCollaborationUse Members

        public IMyCollaboration Type
        {
            // The type is stored under the generic Type role, shared with MyDuration and
            // MyComponent, and is read as IMyCollaboration only through the generic argument.
            get { return GetNullableSingleReference<IMyCollaboration>(MyUmlIntermediateRoles.Type); }
            set { AddReference(MyUmlIntermediateRoles.Type, value); }
        }

        #endregion
    }
}
