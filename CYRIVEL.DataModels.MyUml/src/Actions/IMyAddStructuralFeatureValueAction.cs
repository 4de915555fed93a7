/*
 * Declares an add-structural-feature-value action that adds an InsertAt input pin.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataModels.MyUml.Uml2.Actions
{
    public interface IMyAddStructuralFeatureValueAction : IMyWriteStructuralFeatureAction
    {
        IMyInputPin InsertAt { get; set; }
    }
}
