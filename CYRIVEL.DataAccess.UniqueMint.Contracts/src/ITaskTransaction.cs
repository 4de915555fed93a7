using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    /// <summary>
    /// Represents a batch of WriteTasks to be executed.
    /// </summary>
    public interface ITaskTransaction
    {
        /// <summary>
        /// The CancellationToken passed into the Save operations.
        /// </summary>
        CancellationToken CancellationToken { get; }
        /// <summary>
        /// The task returned by the save operation.
        /// </summary>
        Task AsyncTask { get; }
        /// <summary>
        /// A collection of instances of WriteTasks to be executed.
        /// </summary>
        IEnumerable<IWriteTask> WriteTasks { get; }
    }
}
