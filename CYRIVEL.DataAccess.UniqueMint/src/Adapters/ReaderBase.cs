/*
 * Answers model queries by passing each one to the IModelStore in the protected ModelStore field,
 * so the store alone decides what objects, references and owned identifiers are returned. Derived
 * classes must supply GetRootIdentifiers and must assign ModelStore before any query, because
 * every other member reads the field directly. GetElements merges several store lookups into one
 * stream.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.ModelStores;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Adapters
{
    public abstract class ReaderBase : ModelReaderBase
    {
        /// <summary>
        /// The protected constructor leaves this field null; a derived class has to assign it, or
        /// every query member here fails when it dereferences it.
        /// </summary>
        protected IModelStore ModelStore;

        protected ReaderBase() { }

        public abstract override IEnumerable<Identifier> GetRootIdentifiers();

        public override IIntermediateObject GetObject(Identifier identifier) => this.ModelStore.Get(identifier);

        public override IEnumerable<IIntermediateElement> GetElements(Identifier identifier)
        {
            // Because this is an iterator, the store is not read until enumeration starts. It then
            // yields the object itself first, then its incoming references, then its outgoing
            // ones.
            yield return this.ModelStore.Get(identifier);
            foreach (IntermediateReference intermediateReference in this.ModelStore.InEdges(identifier))
                yield return intermediateReference;
            foreach (IntermediateReference intermediateReference in this.ModelStore.OutEdges(identifier))
                yield return intermediateReference;
        }

        public override IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier) => this.ModelStore.OutEdges(identifier);

        public override IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName) =>
            this.ModelStore.OutEdges(identifier, groupName);

        public override IEnumerable<IntermediateReference> GetInReferences(Identifier identifier) => this.ModelStore.InEdges(identifier);

        public override IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName) => this.ModelStore.InEdges(identifier, groupName);

        public override IEnumerable<Identifier> GetOwned(Identifier ownerId) => this.ModelStore.GetOwned(ownerId);
    }
}
