using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    /// <summary>
    /// Represents a Substitution.
    /// </summary>
    internal class MySubstitution : MyRealization, IMySubstitution
    {
        public MySubstitution(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region Persistent references

        /// <summary>
        /// Gets or sets The contract that the substituting classifier is substituting. Must be an interface.
        /// </summary>
        public IMyClassifier Contract
        {
            // Contract maps to Target and SubstitutingClassifier to Source, so the two share
            // storage with the inherited dependency ends.
            get => Target as IMyClassifier;
            set => Target = value;
        }

        /// <summary>
        /// Gets or sets The classifier that owns the substitution. Must be a Classifier.
        /// </summary>
        public IMyClassifier SubstitutingClassifier
        {
            // This is the same Source slot that BoundElement uses, so setting either one changes
            // both.
            get => Source as IMyClassifier;
            set => Source = value;
        }
        
        #endregion
    }
}
