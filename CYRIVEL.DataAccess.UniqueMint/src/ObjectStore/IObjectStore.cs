/*
 * Disposable store of objects keyed by ObjectId, supporting add, get, remove and clear; a second
 * indexer takes a string id instead.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using System;

namespace CYRIVEL.DataAccess.UniqueMint.ObjectStore
{
    public interface IObjectStore : IDisposable
    {
        bool Add(IObject @object);

        IObject Get(ObjectId oid);

        bool Remove(ObjectId oid);

        bool Clear();

        IObject this[string oid] { get; }

        IObject this[ObjectId oid] { get; }
    }
}
