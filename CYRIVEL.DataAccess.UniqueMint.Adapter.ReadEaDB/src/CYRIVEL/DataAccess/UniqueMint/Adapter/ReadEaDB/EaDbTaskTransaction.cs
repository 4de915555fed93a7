using CYRIVEL.DataAccess.UniqueMint.Adapters;
using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB
{
    /// <summary>
    /// The EA database writer's transaction: shares the write tasks, token and running task of the transaction it
    /// is started from; the database transaction itself is the SQL factory's.
    /// </summary>
    public class EaDbTaskTransaction : AbstractTaskTransaction
    {
        public EaDbTaskTransaction(ITaskTransaction taskTransaction) : base(taskTransaction)
        {
        }
    }
}
