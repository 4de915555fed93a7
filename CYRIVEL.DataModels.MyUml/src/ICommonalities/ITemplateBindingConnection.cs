/*
 * A template binding link that ties a bound classifier to a template signature and lists the
 * parameter substitutions applied.
 */
using CYRIVEL.DataModels.MyUml.Factory;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

using System.Collections.Generic;


namespace CYRIVEL.DataModels.MyUml.Uml2.ICommonalities
{
    public interface ITemplateBindingConnection
    {
        IEnumerable<CYRIVEL.DataModels.MyUml.Uml2.Templates.IMyTemplateParameterSubstitution> ParameterSubstitutions { get; }
        /// <summary>
        /// The bound element and signature are settable, unlike the read-only substitution list.
        /// </summary>
        IMyClassifier BoundElement { get; set; }
        CYRIVEL.DataModels.MyUml.Uml2.Templates.IMyTemplateSignature TemplateSignature { get; set; }
    }
}
