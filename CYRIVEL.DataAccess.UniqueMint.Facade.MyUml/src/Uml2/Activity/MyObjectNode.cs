/*
 * Exposes an object node from the intermediate object store. It adds its type, stored as a single
 * Type reference that may point to any named element.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    #region Imported
    using CYRIVEL.DataAccess.UniqueMint.Facades;
    using CYRIVEL.DataModels.MyUml.Uml2.Classes;
    #endregion

    #region Partial
    internal class MyObjectNode : MyActivityNode, IMyObjectNode, IMyTypedElement
    {
        #region Constructors
        public MyObjectNode(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
        #endregion

        #region Properties
        public IMyNamedElement Type
        {
            // Returns null when no Type reference is stored; the setter writes through
            // AddReference under the same name.
            get { return GetNullableSingleReference<IMyNamedElement>("Type"); }
            set { AddReference("Type", value); }
        }
        #endregion

    }
    #endregion
}
