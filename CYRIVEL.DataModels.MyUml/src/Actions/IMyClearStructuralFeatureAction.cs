/*
 * Declares a clear-structural-feature action that exposes a settable output pin named Result.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataModels.MyUml.Uml2.Actions
{
    public interface IMyClearStructuralFeatureAction : IMyStructuralFeatureAction
    {
        IMyOutputPin Result { get; set; }
    }
}
