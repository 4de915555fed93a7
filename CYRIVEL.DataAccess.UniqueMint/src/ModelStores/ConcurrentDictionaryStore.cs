/*
 * In-memory model store: objects live in an identifier-keyed cache, and references are indexed
 * twice, by source for OutEdges and by target for InEdges. AddReference and RemoveReference update
 * both indexes, each collection under its own lock, and the group-name and ownership queries
 * filter those edge lists. Removing an object leaves its references in place; only Clear and
 * Dispose empty all three structures together.
 */
namespace CYRIVEL.DataAccess.UniqueMint.ModelStores
{
    using CYRIVEL.DataAccess.UniqueMint.Contracts;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class ConcurrentDictionaryStore : IModelStore
    {
        private readonly ConcurrentDictionaryCache<IIntermediateObject> _cache;
        private readonly ConcurrentDictionary<Identifier, ReferenceCollection> _sourceToTarget;
        /// <summary>
        /// Reverse index of _sourceToTarget; every AddReference writes the same reference into
        /// both.
        /// </summary>
        private readonly ConcurrentDictionary<Identifier, ReferenceCollection> _targetToSource;

        /// <summary>
        /// Sorted, duplicate-free set of references held in an array that each Add or Remove
        /// replaces rather than changes in place. A ReferenceList handed out earlier therefore
        /// keeps the contents it had when it was read. Ordering comes from the default comparer
        /// used by Array.BinarySearch, so IntermediateReference must be comparable.
        /// </summary>
        private class ReferenceCollection
        {
            private IntermediateReference[] _references;
            public ICollection<IntermediateReference> ReferenceList => _references;

            public ReferenceCollection()
            {
                _references = new IntermediateReference[0];
            }

            public void Remove(IntermediateReference reference)
            {
                // A reference that is not present gives a negative index, and the call does
                // nothing.
                int index = Array.BinarySearch(_references, reference);
                if (index >= 0)
                {
                    // Remove Item
                    IntermediateReference[] references = new IntermediateReference[_references.Length - 1];
                    Array.Copy(_references, 0, references, 0, index);
                    Array.Copy(_references, index + 1, references, index, _references.Length - index - 1);
                    _references = references;
                }
            }

            public void Add(IntermediateReference reference)
            {
                // A reference that is already present is not added again. Example: adding B to [A,
                // C] makes BinarySearch return ~1, so insertIndex is 1; A is copied to slot 0, C
                // to slot 2, and B lands in slot 1, giving [A, B, C].
                int index = Array.BinarySearch(_references, reference);
                if (index < 0)
                {
                    // Insert Item
                    IntermediateReference[] references = new IntermediateReference[_references.Length + 1];
                    int insertIndex = ~index;
                    Array.Copy(_references, 0, references, 0, insertIndex);
                    Array.Copy(_references, insertIndex, references, insertIndex + 1, _references.Length - insertIndex);
                    references[insertIndex] = reference;
                    _references = references;
                }
            }
        }

        public ConcurrentDictionaryStore()
        {
            _cache = new ConcurrentDictionaryCache<IIntermediateObject>();
            _sourceToTarget = new ConcurrentDictionary<Identifier, ReferenceCollection>();
            _targetToSource = new ConcurrentDictionary<Identifier, ReferenceCollection>();
        }

        /// <summary>
        /// Approximate, taken from the cache's interlocked counter.
        /// </summary>
        public long ElementCount => _cache.ApproximateCount;

        public bool AddOrUpdate(IIntermediateObject intermediateObject)
        {
            // True when the identifier was new, false when an existing object was replaced.
            return _cache.TryAddOrUpdate(intermediateObject.Identifier, intermediateObject);
        }

        public bool Remove(Identifier identifier)
        {
            // Only the object is dropped; references to and from it stay in both indexes.
            return _cache.TryRemove(identifier, out _);
        }

        public bool Clear()
        {
            _cache.Clear();
            _sourceToTarget.Clear();
            _targetToSource.Clear();
            return true;
        }

        public IIntermediateObject Get(Identifier identifier)
        {
            _cache.TryGet(identifier, out IIntermediateObject value);
            return value;
        }

        public IEnumerable<IntermediateReference> InEdges(Identifier identifier)
        {
            // The lock guards only the read of the array field. The returned array is a snapshot
            // that later Add or Remove calls replace rather than modify. An unknown identifier
            // yields an empty sequence.
            if (_targetToSource.TryGetValue(identifier, out var references))
            {
                // There is a race condition present: OutEdges can be called during a write with AddReference.
                lock (references) { return references.ReferenceList; }
            }

            return Enumerable.Empty<IntermediateReference>();
        }

        public IEnumerable<IntermediateReference> OutEdges(Identifier identifier)
        {
            if (_sourceToTarget.TryGetValue(identifier, out var references))
            {
                // There is a race condition present: OutEdges can be called during a write with AddReference.
                lock (references) { return references.ReferenceList; }
            }

            return Enumerable.Empty<IntermediateReference>();
        }

        /// <summary>
        /// Both indexes use get-or-create. If another thread adds a collection for the same key
        /// first, TryAdd fails and the winner's collection is fetched, so both threads lock and
        /// fill the same one.
        /// </summary>
        public void AddReference(IntermediateReference reference)
        {
            // There is a race condition present: OutEdges can be called during a write with AddReference.
            if (!_sourceToTarget.TryGetValue(reference.Source, out ReferenceCollection collection))
            {
                collection = new ReferenceCollection();
                if (!_sourceToTarget.TryAdd(reference.Source, collection))
                {
                    // in case of race, retry to retrieve reference.
                    _sourceToTarget.TryGetValue(reference.Source, out collection);
                }
            }
            lock (collection) { collection.Add(reference); }
            
            // The same reference is then indexed by target. The two updates are separate steps, so
            // a reader can briefly see the reference in OutEdges but not in InEdges.
            if (!_targetToSource.TryGetValue(reference.Target, out collection))
            {
                collection = new ReferenceCollection();
                if (!_targetToSource.TryAdd(reference.Target, collection))
                {
                    // in case of race, retry to retrieve reference.
                    _targetToSource.TryGetValue(reference.Target, out collection);
                }
            }
            lock (collection) { collection.Add(reference); }
        }

        /// <summary>
        /// Missing collections are skipped, and collections that become empty stay in the
        /// dictionaries.
        /// </summary>
        public void RemoveReference(IntermediateReference reference)
        {
            // There is a race condition present: OutEdges can be called during a write with AddReference.
            if (_sourceToTarget.TryGetValue(reference.Source, out var collection))
            {
                lock (collection) { collection.Remove(reference); }
            }
            
            // There is a race condition present: OutEdges can be called during a write with AddReference.
            if (_targetToSource.TryGetValue(reference.Target, out collection))
            {
                lock (collection) { collection.Remove(reference); }
            }
        }

        #region IDisposable Support
        private bool _disposedValue = false; // To detect redundant calls

        private void Dispose(bool disposing)
        {
            if (!_disposedValue)
            {
                if (disposing)
                {
                    Clear();
                }
                _disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        /// <summary>
        /// Ownership references point from the owned child to its owner (see GetOwner in
        /// ModelReaderBase), so the children are the sources of the parent's incoming ownership
        /// edges.
        /// </summary>
        public IEnumerable<Identifier> GetOwned(Identifier parent)
        {
            return InEdges(parent).Where(r => r.GroupName == Metadata.OwnershipReference).Select(r => r.Source);
        }


        public IEnumerable<IntermediateReference> InEdges(Identifier identifier, string groupName)
        {
            return InEdges(identifier).Where(r => r.GroupName == groupName);
        }

        public IEnumerable<IntermediateReference> OutEdges(Identifier identifier, string groupName)
        {
            return OutEdges(identifier).Where(r => r.GroupName == groupName);
        }
    }
}
