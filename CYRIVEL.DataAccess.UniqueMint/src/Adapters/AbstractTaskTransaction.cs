/*
 * Base for task transactions: it holds one transaction's write tasks, its cancellation token and
 * the asynchronous task that runs it, and subclasses set the token and task through protected
 * setters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Adapters;

namespace CYRIVEL.DataAccess.UniqueMint.Adapters
{
    /// <inheritdoc />
    public abstract class AbstractTaskTransaction : ITaskTransaction
    {
        /// <inheritdoc />
        protected AbstractTaskTransaction(IEnumerable<IWriteTask> writeTasks, CancellationToken token)
        {
            // ToList runs the incoming sequence once, so later reads of WriteTasks see one fixed
            // list.
            WriteTasks = writeTasks.ToList();
            CancellationToken = token;
        }

        /// <inheritdoc />
        protected AbstractTaskTransaction(ITaskTransaction taskTransaction)
        {
            CancellationToken = taskTransaction.CancellationToken;
            // Copying from another transaction shares that transaction's task and write task
            // collection instead of rebuilding them.
            AsyncTask = taskTransaction.AsyncTask;
            WriteTasks = taskTransaction.WriteTasks;
        }

        /// <inheritdoc />
        public CancellationToken CancellationToken { get; protected set; }

        /// <inheritdoc />
        public Task AsyncTask { get; protected set; }

        /// <inheritdoc />
        public IEnumerable<IWriteTask> WriteTasks { get; }
    }

}
