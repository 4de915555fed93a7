/*
 * Declares read access to a model: objects and their elements by identifier, outgoing and incoming
 * references, root identifiers or root objects, owner and owned lookups, model errors and
 * metadata. AdviseObjectChange is given the identifier of an object that has changed.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders
{
    public interface IModelReader
    {
        IIntermediateObject GetObject(Identifier identifier);
        IEnumerable<IIntermediateElement> GetElements(Identifier identifier);
        IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier);
        /// <summary>
        /// Narrows the outgoing references to a single group name, such as one of the
        /// ReferenceConstant values.
        /// </summary>
        IEnumerable<IntermediateReference> GetOutReferences(Identifier identifier, string groupName);
        IEnumerable<IntermediateReference> GetInReferences(Identifier identifier);
        IEnumerable<IntermediateReference> GetInReferences(Identifier identifier, string groupName);
        IEnumerable<Identifier> GetRootIdentifiers();
        IEnumerable<Identifier> GetRootIdentifiers(ReadOptions options);
        IEnumerable<IIntermediateObject> GetRootObjects();
        void AdviseObjectChange(Identifier identifier);
        ModelErrors GetModelErrors();
        IEnumerable<Identifier> GetOwned(Identifier ownerId);
        Identifier GetOwner(Identifier child);
        ICollection<IModelView> Profiles { get; set; }

        ModelMetadata Metadata { get; }

        /// <summary>
        /// Only an approximation, so it should not be used as an exact element count.
        /// </summary>
        long ApproximateElementCount { get; }
    }
}
