using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Templates
{
    /// <summary>
    /// A templatable element is an element that can optionally be defined as a template and that can be bound to other templatable elements.
    /// A template is a parameterized element from which actual model elements can be created. 
    /// It is parameterized in the sense that until a template parameter has been bound, it cannot be instantiated into an actual (non-template) element.
    /// Templates are referred to as "generics" in C#. 
    /// In general, one can bind a templatable element to a template in two different ways: through inheritance or through binding.
    /// </summary>
    public interface IMyTemplateableElement : IMyNamedElement, IMyNamedElementExt, IConnectable
    {
        /// <summary>Must be null for specialization or instantiation</summary>
        IMyTemplateSignature TemplateSignature { get; set; }
        /// <summary>May be empty for MyUml.</summary>
        IEnumerable<IMyNamedElement> TemplateBindings { get; }
    }

}
