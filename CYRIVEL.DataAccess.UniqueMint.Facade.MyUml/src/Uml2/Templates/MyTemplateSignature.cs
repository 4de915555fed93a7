/*
 * Wraps an intermediate object as a template signature owned by the classifier it makes
 * templatable. Its parameters are its owned elements of template-parameter type.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Templates;
using System.Collections.Generic;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Templates
{
    /// <summary>
    /// Class MyUML Template Signature.
    /// </summary>
    /// <seealso cref="MyNamedElement" />
    /// <seealso cref="IMyTemplateSignature" />
    internal class MyTemplateSignature : MyNamedElement, IMyTemplateSignature
    {
        public MyTemplateSignature(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        /// <summary>
        /// Gets the owned parameters.
        /// </summary>
        public IEnumerable<IMyTemplateParameter> OwnedParameters => OwnedElements.OfType<IMyTemplateParameter>();

        /// <inheritdoc/>
        public DataModels.MyUml.Uml2.Classes.IMyClassifier TemplatableElement
        {
            // Returns null if the owner is not a classifier. The setter re-parents the signature
            // to the given classifier through Owner, which MyTemplateParameter.ParameteredElement
            // relies on.
            get => Owner as DataModels.MyUml.Uml2.Classes.IMyClassifier;
            set => Owner = value;
        }
    }
}
