using System.Collections.Generic;
using System.Linq;

using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Templates;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    /// <summary>
    /// Represents a Realization.
    /// </summary>
    internal class MyRealization : MyDependency, IMyRealization
    {
        public MyRealization(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region Persistent references

        /// <summary>
        /// Gets or sets the bound element of the realization. Must be a Classifier.
        /// </summary>
        public IMyClassifier BoundElement
        {
            // The bound element is stored as the dependency's Source; a source that is not a
            // classifier reads as null.
            get => Source as IMyClassifier;
            set => Source = value;
        }

        /// <summary>
        /// Gets the template parameter substitutions owned by this connection.
        /// </summary>
        public IEnumerable<IMyTemplateParameterSubstitution> ParameterSubstitutions => OwnedElements.OfType<IMyTemplateParameterSubstitution>();

        #endregion

        #region Computed properties

        /// <summary>
        /// Gets or sets template signature of this realization's target classifier.
        /// </summary>
        public IMyTemplateSignature TemplateSignature
        {
            // The signature belongs to the target classifier and is not stored on the realization
            // itself.
            get { return (this.Target as IMyClassifier)?.TemplateSignature; }
            set
            {
                // The setter does nothing when the target is missing or is not a classifier.
                if (Target is IMyClassifier myClassifier)
                {
                    myClassifier.TemplateSignature = value;
                }

            }
        }

        #endregion
    }
}
