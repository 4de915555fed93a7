/*
 * Concrete transaction that passes its write tasks and optional cancellation token unchanged to
 * AbstractTaskTransaction.
 */
using CYRIVEL.DataAccess.UniqueMint.Adapters;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using System.Collections.Generic;
using System.Threading;

namespace CYRIVEL.DataAccess.UniqueMint
{
    public class TaskTransaction : AbstractTaskTransaction
    {
        public TaskTransaction(IEnumerable<IWriteTask> writeTasks, CancellationToken token = default)
            : base(writeTasks, token) { }
    }
}
