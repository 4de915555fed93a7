/*
 * Wraps an intermediate object as a use case. Extend and include relationships are its outgoing
 * relationships, filtered lazily by type with OfType, and extension points come from the
 * owned-element query.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.UseCase;
using System.Collections.Generic;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.UseCase
{
    /// <summary>
    /// Class IMyUseCase.
    /// </summary>
    internal class MyUseCase : MyBehavioredClassifier, IMyUseCase
    {
        public MyUseCase(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        /// <summary>
        /// Source.
        /// </summary>
        public IEnumerable<IMyExtend> ExtendRelationships => Outgoings.OfType<IMyExtend>();

        /// <summary>
        /// Extension points are found here as owned elements, while MyExtend.ExtensionLocations
        /// reaches them through references.
        /// </summary>
        public IEnumerable<IMyExtensionPoint> ExtensionPoints => ElementsQueries.GetOwnedExtensionPoints(this);

        /// <summary>
        /// Source.
        /// </summary>
        public IEnumerable<IMyInclude> IncludeRelationships => Outgoings.OfType<IMyInclude>();
    }
}
