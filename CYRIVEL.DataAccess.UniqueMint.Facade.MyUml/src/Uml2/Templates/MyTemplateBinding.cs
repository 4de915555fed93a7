/*
 * Wraps an intermediate object as a template binding relationship. The bound classifier is the
 * relationship's "Source" reference, while the template signature is not stored on the binding but
 * reached through the classifier at "Target". Parameter substitutions are the binding's owned
 * elements of that type.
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
    /// Class MyUML Template Bindings.
    /// </summary>
    /// <seealso cref="MyRelationship" />
    /// <seealso cref="IMyTemplateBinding" />
    internal class MyTemplateBinding : MyRelationship, IMyTemplateBinding
    {
        public MyTemplateBinding(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        /// <summary>
        /// Gets the substituted ParameterSubstitutions.
        /// </summary>
        public IEnumerable<IMyTemplateParameterSubstitution> ParameterSubstitutions => OwnedElements.OfType<IMyTemplateParameterSubstitution>();

        /// <inheritdoc/>
        public DataModels.MyUml.Uml2.Classes.IMyClassifier BoundElement
        {
            // Yields null when "Source" is unset or references a named element that is not a
            // classifier.
            get => GetNullableSingleReference<DataModels.MyUml.Uml2.Classes.IMyNamedElement>("Source") as DataModels.MyUml.Uml2.Classes.IMyClassifier;
            set => AddReference("Source", value);
        }

        /// <inheritdoc/>
        public IMyTemplateSignature TemplateSignature
        {
            // The signature is read from and written to the target classifier itself, so a change
            // made here is visible on that classifier.
            get => (GetNullableSingleReference<DataModels.MyUml.Uml2.Classes.IMyNamedElement>("Target") as DataModels.MyUml.Uml2.Classes.IMyClassifier)?.TemplateSignature;
            set
            {
                // With no classifier at "Target", the assigned value is silently dropped.
                if (GetNullableSingleReference<DataModels.MyUml.Uml2.Classes.IMyNamedElement>("Target") is DataModels.MyUml.Uml2.Classes.IMyClassifier element)
                {
                    element.TemplateSignature = value;
                }
            }
        }
    }
}
