/*
 * Facade for clearing a structural feature; it adds only a result output pin to the inherited
 * feature action, read and set under the reference name "Result".
 */
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions
{
    internal class MyClearStructuralFeatureAction : MyStructuralFeatureAction, IMyClearStructuralFeatureAction
    {
        public MyClearStructuralFeatureAction(UniqueMint.Contracts.IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory) {}

        public IMyOutputPin Result
        {
            get => GetNullableSingleReference<IMyOutputPin>("Result");
            set => AddReference("Result", value);
        }
    }
}
