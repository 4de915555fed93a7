/*
 * Wraps an intermediate object as one parameter substitution inside a template binding. The
 * binding is simply its owner, the formal parameter is a "TemplateFormalParameter" reference, and
 * the actual argument is a "TemplateActualParameter" reference. Each of these two setters also
 * removes the matching string-form tagged value.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Templates;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Templates
{
    /// <summary>
    /// Class MyUML Template Parameter Substitution.
    /// </summary>
    /// <seealso cref="MyNamedElement" />
    /// <seealso cref="IMyTemplateParameterSubstitution" />
    internal class MyTemplateParameterSubstitution : MyNamedElement, IMyTemplateParameterSubstitution
    {
        public MyTemplateParameterSubstitution(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        /// <inheritdoc/>
        public DataModels.MyUml.Uml2.Classes.IMyNamedElement TemplateBinding
        {
            // This is not restricted to bindings: any owning named element is returned, and any
            // value is accepted as the new owner.
            get => Owner;
            set => Owner = value;
        }

        /// <summary>
        /// Gets or sets the formal.
        /// </summary>
        public IMyTemplateParameter Formal
        {
            get => GetNullableSingleReference<IMyTemplateParameter>("TemplateFormalParameter");
            set
            {
                AddReference("TemplateFormalParameter", value);
                // Once the formal is set as a reference, the FormalString tagged value is removed,
                // so only the reference form remains.
                RemoveTaggedValue("EA Specifics 1.0::TemplateParameterSubstitution::FormalString");
            }
        }

        /// <summary>
        /// Gets or sets the actual.
        /// </summary>
        public DataModels.MyUml.Uml2.Classes.IMyNamedElement Actual
        {
            get => GetNullableSingleReference<DataModels.MyUml.Uml2.Classes.IMyNamedElement>("TemplateActualParameter");
            set
            {
                AddReference("TemplateActualParameter", value);
                // Same rule as Formal: the ActualString tagged value is removed when the reference
                // is set.
                RemoveTaggedValue("EA Specifics 1.0::TemplateParameterSubstitution::ActualString");
            }
        }
    }
}
