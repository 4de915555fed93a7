using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Templates
{
    /// <summary>
    /// A formal template parameter.
    /// </summary>
    public interface IMyTemplateParameter : IMyNamedElement, IMyNamedElementExt
                                          , IConnectable
    {
        /// <summary>A default parameteredElement used if the parameter is not specified by a Binding or substitution.</summary>
        IMyNamedElement Default { get; set; }
        /// <summary>The signature containing this parameter.</summary>
        IMyTemplateSignature Signature { get; set; }
        /// <summary>The element being parameterized.</summary>
        IMyClassifier ParameteredElement { get; set; }
    } // MyTemplateParameter

    /// <summary>
    /// An actual template parameter. Please note that not all TemplateableElements can be used as an actual parameter in a templateBinding. 
    /// Specifically, only Classifiers and Operations can be used for this purpose.
    /// </summary>
    public interface IMyTemplateParameterSubstitution : IMyNamedElement, IMyNamedElementExt
                                                      , IConnectable
    {
        /// <summary>The formal template parameter that owns this parameter substitution.</summary>
        IMyTemplateParameter Formal { get; set; }
        /// <summary>The templateBinding relationship with which this parameter substitution is associated.</summary>
        IMyNamedElement TemplateBinding { get; set; }
        /// <summary>The actual formal element that is used as the parameter.</summary>
        IMyNamedElement Actual { get; set; }
    }
}
