using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Templates
{
    /// <summary>
    /// A signature for a template.
    /// </summary>
    public interface IMyTemplateSignature : IMyNamedElement, IMyNamedElementExt, IConnectable
    {
        /// <summary>Parameters owned by this template signature.</summary>
        IEnumerable<IMyTemplateParameter> OwnedParameters { get; }
        /// <summary>The templatable element that owns this signature.</summary>
        IMyClassifier TemplatableElement { get; set; }
    } // MyTemplateSignature
}
