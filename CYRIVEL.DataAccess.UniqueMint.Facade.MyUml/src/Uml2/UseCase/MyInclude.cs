using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.UseCase;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.UseCase
{
    /// <summary>
    /// Class Uml2 Include.
    /// </summary>
    internal class MyInclude : MyDirectedRelationship, IMyInclude
    {
        /// <summary>
        /// Include reuses the directed relationship ends: Target is the addition, Source the
        /// including case.
        /// </summary>
        public MyInclude(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        /// <summary>
        /// Target previously thought of as Addition.
        /// </summary>
        public IMyUseCase Addition
        {
            // Yields null when the target is not a use case.
            get => Target as IMyUseCase;
            set => Target = value;
        }

        /// <summary>
        /// Source previously thought of as IncludingCase.
        /// </summary>
        public IMyUseCase IncludingCase
        {
            // Yields null when the source is not a use case.
            get => Source as IMyUseCase;
            set => Source = value;
        }
    }
}
