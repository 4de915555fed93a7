/*
 * Concurrent object store keyed by ObjectId over a ConcurrentDictionary, with add counters kept by
 * interlocked increments.
 */
namespace CYRIVEL.DataAccess.UniqueMint.ModelStores
{
    using CYRIVEL.DataAccess.UniqueMint.Contracts;
    using CYRIVEL.DataAccess.UniqueMint.ObjectStore;
    using System.Collections.Concurrent;
    using System.Threading;

    public class DictionaryObjectStore : IObjectStore
    {
        private ConcurrentDictionary<ObjectId, IObject> _store;
        private long _addsTotal;
        private long _addsUnique;

        /// <summary>
        /// Constructs a dictionary-based object store.
        /// </summary>
        public DictionaryObjectStore()
        {
            _store = new ConcurrentDictionary<ObjectId, IObject>();
        }

        /// <summary>
        /// Adds a given object to the cache.
        /// </summary>
        /// <returns><code>true</code>if this is a new object; <code>false</code> otherwise.</returns>
        public bool Add(IObject @object)
        {
            // An existing ObjectId keeps its first object. A duplicate add only increments
            // _addsTotal, while a new object increments both counters.
            bool result = _store.TryAdd(@object.ObjectId, @object);
            Interlocked.Increment(ref _addsTotal);
            if (result) { Interlocked.Increment(ref _addsUnique); }
            return result;
        }

        public bool Remove(ObjectId oid)
        {
            return _store.TryRemove(oid, out var @object);
        }

        public bool Clear()
        {
            _store.Clear();
            return true;
        }

        public IObject Get(ObjectId oid)
        {
            _store.TryGetValue(oid, out var @object);
            return @object;
        }

        /// <summary>
        /// Builds an ObjectId from the string; like Get, it returns null when nothing matches.
        /// </summary>
        public IObject this[string oid] => Get(new ObjectId(oid));

        public IObject this[ObjectId oid] => Get(oid);

        public int Count => _store.Count;

        public void Dispose()
        {
            Clear();
            // After Dispose the dictionary reference is null, so the instance must not be used
            // again.
            _store = null;
        }
    }
}
