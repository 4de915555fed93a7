/*
 * Facade for adding a value to a structural feature; beyond the inherited write behavior it adds
 * only the insert-at pin.
 */
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal class MyAddStructuralFeatureValueAction : MyWriteStructuralFeatureAction, IMyAddStructuralFeatureValueAction
    {
        public MyAddStructuralFeatureValueAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) {}

        /// <summary>
        /// Read and written under the reference name "ActionInsertAt", the same name the
        /// add-variable-value action uses.
        /// </summary>
        public IMyInputPin InsertAt
        {
            get => GetNullableSingleReference<IMyInputPin>("ActionInsertAt");
            set => AddReference("ActionInsertAt", value);
        }
    }
}
