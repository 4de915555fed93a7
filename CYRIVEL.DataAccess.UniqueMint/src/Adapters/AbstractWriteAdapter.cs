/*
 * Declares the steps a write adapter implements: storing new elements with or without references,
 * resolving their references, updating, deleting, and opening, closing or rolling back a
 * transaction. The type parameter lets subclasses use their own transaction type in the protected
 * steps. The public ExecuteTask and Save methods, and RollbackTransaction, take the general
 * interface instead.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Adapters;

namespace CYRIVEL.DataAccess.UniqueMint.Adapters
{
    /// <summary>
    /// Base class for all adapters implementing shared methods and providing a common interface for all implementations
    /// </summary>
    public abstract class AbstractWriteAdapter<TTaskTransaction> : IWriteAdapter where TTaskTransaction : ITaskTransaction
    {
        protected abstract void StoreNewElementWithoutReferences(TTaskTransaction taskTransaction, IWriteTask task);
        protected abstract void StoreNewElementWithReferences(TTaskTransaction taskTransaction, IWriteTask task);
        protected abstract void HandleNewElementReferences(TTaskTransaction taskTransaction, IWriteTask task);
        protected abstract void UpdateElement(TTaskTransaction taskTransaction, IWriteTask task);
        protected abstract void DeleteElement(TTaskTransaction taskTransaction, IWriteTask task);

        /// <summary>
        /// Turns a general transaction into the adapter's own transaction type, which is the type
        /// the store, update, delete and close steps receive.
        /// </summary>
        protected abstract TTaskTransaction StartTransaction(ITaskTransaction taskTransaction);

        protected abstract void CloseTransaction(TTaskTransaction taskContext);

        protected abstract void RollbackTransaction(ITaskTransaction taskTransaction);

        public abstract void ExecuteTask(ITaskTransaction taskTransaction, SaveOptions options);

        public abstract ISet<Identifier> Save(IIntermediateRepository repository, ObjectId from, ObjectId to, SaveOptions options);

        /// <summary>
        /// Receives the pending tasks already split into create, update and delete sets.
        /// </summary>
        protected abstract void FixWriteTasks(HashSet<IWriteTask> createNewTasks, HashSet<IWriteTask> updateTasks, HashSet<IWriteTask> deleteTasks);
    }

}
