/*
 * Concurrent map from Identifier to T built on ConcurrentDictionary, with a side counter that
 * interlocked operations adjust on each successful add, remove and clear. ApproximateCount reads
 * that counter cheaply, while Count counts the entries themselves.
 */
namespace CYRIVEL.DataAccess.UniqueMint.ModelStores
{
    using CYRIVEL.DataAccess.UniqueMint.Contracts;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;

    [DebuggerDisplay("Count = {Count}")]
    internal class ConcurrentDictionaryCache<T>
    {
        /// <summary>
        /// Must be consistently used to access the count of elements.
        /// </summary>
        private readonly ConcurrentDictionary<Identifier, T> _cache;

        /// <summary>
        /// Used for fast access to the (approximate) number of elements.
        /// </summary>
        private long _approximateCount;

        public ConcurrentDictionaryCache()
        {
            _cache = new ConcurrentDictionary<Identifier, T>();
        }

        public long ApproximateCount => _approximateCount;

        /// <summary>
        /// Exact count taken through LINQ over the entries, which costs more than reading
        /// ApproximateCount.
        /// </summary>
        public int Count => _cache.Skip(0).Count();

        public IEnumerable<T> Values => _cache.Values;

        public bool Contains(Identifier identifier)
        {
            return _cache.ContainsKey(identifier);
        }

        public bool TryGet(Identifier identifier, out T value)
        {
            return _cache.TryGetValue(identifier, out value);
        }

        public bool TryAdd(Identifier identifier, T value)
        {
            bool success = _cache.TryAdd(identifier, value);
            if (success) { Interlocked.Increment(ref _approximateCount); }

            return success;
        }

        /// <summary>
        /// Returns true only when the key was new, which adds one to the counter. Returns false
        /// when an existing value was replaced, and the counter is unchanged. If the key is removed
        /// between the failed add and the read, the call starts over. If another writer changes the
        /// value before TryUpdate, the update is attempted again.
        /// </summary>
        public bool TryAddOrUpdate(Identifier identifier, T value)
        {
            if (!_cache.TryAdd(identifier, value))
            {
                if (_cache.TryGetValue(identifier, out T oldValue))
                {
                    if (!_cache.TryUpdate(identifier, value, oldValue))
                    {
                        // race condition, retry
                        TryAddOrUpdate(identifier, value);
                    }
                    return false;   // update, i.e., already in cache
                }
                else
                {
                    return TryAddOrUpdate(identifier, value); // try again and hope no race condition
                }
            }
            Interlocked.Increment(ref _approximateCount);

            return true; // added
        }

        public bool TryRemove(Identifier identifier, out T value)
        {
            bool success = _cache.TryRemove(identifier, out value);
            if (success) { Interlocked.Decrement(ref _approximateCount); }

            return success;
        }

        /// <summary>
        /// Clears the cache.
        /// </summary>
        public void Clear()
        {
            _cache.Clear();
            // Clearing and then zeroing is not one atomic step, so adds racing with Clear can
            // leave the counter different from the real count; that is why the count is only
            // approximate.
            Interlocked.Exchange(ref _approximateCount, 0);
        }
    }
}
