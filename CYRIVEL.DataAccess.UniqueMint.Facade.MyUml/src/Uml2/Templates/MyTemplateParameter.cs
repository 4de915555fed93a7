/*
 * Wraps an intermediate object as a template parameter that lives under a template signature. The
 * signature is its owner, and the parametered classifier is taken from that signature's
 * templatable element. The default is held as a "TemplateDefault" reference.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Templates;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Templates
{
    /// <summary>
    /// Class MyUML Template Parameter.
    /// </summary>
    /// <seealso cref="MyNamedElement" />
    /// <seealso cref="IMyTemplateParameter" />
    internal class MyTemplateParameter : MyNamedElement, IMyTemplateParameter
    {
        public MyTemplateParameter(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        /// <summary>
        /// Gets or sets the default.
        /// </summary>
        public DataModels.MyUml.Uml2.Classes.IMyNamedElement Default
        {
            get => GetNullableSingleReference<DataModels.MyUml.Uml2.Classes.IMyNamedElement>("TemplateDefault");
            set
            {
                AddReference("TemplateDefault", value);
                // Setting the default reference also removes the DefaultString tagged value, so
                // only the reference form remains.
                RemoveTaggedValue("EA Specifics 1.0::TemplateParameter::DefaultString");
            }
        }


        /// <inheritdoc/>
        public IMyTemplateSignature Signature
        {
            get => Owner as IMyTemplateSignature;
            set => Owner = value;
        }

        /// <inheritdoc/>
        public DataModels.MyUml.Uml2.Classes.IMyClassifier ParameteredElement
        {
            get => (Owner as IMyTemplateSignature)?.TemplatableElement;
            set
            {
                // Assigning ParameteredElement re-parents the owning signature under the given
                // classifier, because TemplatableElement sets Owner. With no signature as owner,
                // the value is dropped.
                if (Owner is IMyTemplateSignature templateSignature)
                {
                    templateSignature.TemplatableElement = value;
                }
            }
        }
    }
}
