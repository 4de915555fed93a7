/*
 * Loads a whole EaDb database into memory once, by running one table reader per table and then
 * linking what they read. PrepareReading guards a single call to ReadFromEaDb. That call reads the
 * package table first, then runs the remaining readers into a shared TableCache, either inline on
 * a MySQL connection or on threads capped at the processor count. After every reader has
 * signalled, the first captured failure is rethrown; otherwise packages are merged into their
 * objects, per-table resolvers turn ID references into GUIDs, and virtual objects are added.
 * ApproximateElementCount lazily sums row counts across the EaTable tables and serves as the
 * progress total.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.ModelReaders;
using CYRIVEL.DataModels.EaDb;
using NLog;
using MySqlConnector;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB
{
    public sealed class EaDbWholeModelReader : EaDbReaderBase
    {
        /// <summary>
        /// Set only after ReadFromEaDb returns without throwing, so a failed read leaves it false
        /// and the next PrepareReading call reads again.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Together with _elementCount, filled once by CalculateApproxElementCount under
        /// _approxElementLock.
        /// </summary>
        private bool _isCountInitialized;
        private long _elementCount;

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Serialises PrepareReading so concurrent callers trigger one read; later callers block
        /// until that read ends.
        /// </summary>
        private readonly object _initLock = new object();
        /// <summary>
        /// Kept apart from _initLock so the count can be computed from another thread while a read
        /// still holds _initLock, for example when OnUpdate asks for ApproximateElementCount as its
        /// progress total.
        /// </summary>
        private readonly object _approxElementLock = new object();

        public EaDbWholeModelReader(string provider, DbConnection dbConnection) : base(provider, dbConnection)
        {
        }

        /// <summary>
        /// Works in two phases: every table is read into one TableCache, then single-threaded
        /// passes link the cached entries, which needs all tables to be present.
        /// </summary>
        private void ReadFromEaDb(ReadOptions options)
        {
            // Set progress update, after elements are added
            OnUpdate = () => options.ReportProgress(ModelStore.ElementCount, ApproximateElementCount);

            // Shared by every reader action; each receives it together with this instance.
            TableCache tableCache = new TableCache();
            // Runs on the calling thread and finishes before any action below starts.
            PackageTableReader.ReadAllTableEntries(tableCache, this);

            // Each action reads one table; the list order is only the start order, since on
            // non-MySQL connections several actions run at once.
            var readActions = new List<System.Action>
            {
                () => StereotypesTableReader.ReadAllTableEntries(tableCache, this),

                () => XRefsTableReader.ReadAllTableEntries(tableCache, this),
                () => ObjectsTableReader.ReadAllTableEntries(tableCache, this),

                () => ObjectTagsTableReader.ReadAllTableEntries(tableCache, this),
                () => ObjectConstraintTableReader.ReadAllTableEntries(tableCache, this),

                () => ObjectFileTableReader.ReadAllTableEntries(tableCache, this),

                () => ObjectRequiresTableReader.ReadAllTableEntries(tableCache, this),

                () => AttributesTableReader.ReadAllTableEntries(tableCache, this),

                () => AttributeTagsTableReader.ReadAllTableEntries(tableCache, this),

                () => AttributeConstraintsTableReader.ReadAllTableEntries(tableCache, this),

                () => OperationsTableReader.ReadAllTableEntries(tableCache, this),

                () => OperationTagsTableReader.ReadAllTableEntries(tableCache, this),
                () => OperationPresTableReader.ReadAllTableEntries(tableCache, this),
                () => OperationParamsTableReader.ReadAllTableEntries(tableCache, this),

                () => TaggedValueTableReader.ReadAllTableEntries(tableCache, this),
                () => ConnectorsTableReader.ReadAllTableEntries(tableCache, this),

                () => ConnectorTagsTableReader.ReadAllTableEntries(tableCache, this),
                () => ConnectorConstraintTableReader.ReadAllTableEntries(tableCache, this),

                () => DiagramsTableReader.ReadAllTableEntries(tableCache, this),

                () => DiagramObjectsTableReader.ReadAllTableEntries(tableCache, this),
                () => DiagramLinksTableReader.ReadAllTableEntries(tableCache, this),

                () => DocumentTableReader.ReadAllTableEntries(tableCache, this),

                () => ImageTableReader.ReadAllTableEntries(tableCache, this),

                () => ObjectScenariosTableReader.ReadAllTableEntries(tableCache, this),

                () => GlossaryTableReader.ReadAllTableEntries(tableCache, this),

                () => TrxTypesTableReader.ReadAllTableEntries(tableCache, this),
                () => StatusTypesTableReader.ReadAllTableEntries(tableCache, this),
                () => ScriptsTableReader.ReadAllTableEntries(tableCache, this),

                () => ScenarioTypesTableReader.ReadAllTableEntries(tableCache, this),
                () => RequireTypesTableReader.ReadAllTableEntries(tableCache, this),

                () => ConstraintTypesTableReader.ReadAllTableEntries(tableCache, this),
                () => GenOptTableReader.ReadAllTableEntries(tableCache, this),

                () => ListsTableReader.ReadAllTableEntries(tableCache, this),
                () => XRefSystemTableReader.ReadAllTableEntries(tableCache, this),

                () => PropertyTypesTableReader.ReadAllTableEntries(tableCache, this),
                () => ObjectTestsTableReader.ReadAllTableEntries(tableCache, this),

                () => UsysTableReader.ReadAllTableEntries(tableCache, this),
                () => TemplateTableReader.ReadAllTableEntries(tableCache, this)
            };

            
            // Counts down once per action on either path, so Wait returns only after all of them
            // have ended.
            var readingEvent = new CountdownEvent(readActions.Count);
            // Threads started so far; subtracting the signals received gives how many are still
            // running.
            var concurrentThreads = 0;
            ExceptionDispatchInfo readError = null;
           
            foreach (var item in readActions)
            {
                // On a MySqlConnection every action runs inline on this thread, one after another,
                // and no thread is created; MySqlConnector allows only one active command per
                // connection.
                if (SqlFactory.DbConnection is MySqlConnection)
                {
                    item();
                    readingEvent.Signal();
                    continue;
                }
                
                // Throttle: CurrentCount - (InitialCount - concurrentThreads) is threads started
                // minus threads finished. With 38 actions, 8 processors, 8 started and none
                // finished, 38 - (38 - 8) = 8 >= 8, so the loop polls every millisecond until one
                // signals.
                while (readingEvent.CurrentCount - (readingEvent.InitialCount - concurrentThreads) >= System.Environment.ProcessorCount)
                    Thread.Sleep(1);
                
                // Each worker runs one action and keeps any exception from escaping the thread,
                // recording it for the calling thread instead.
                var t = new Thread(() =>
                {
                    try
                    {
                        item();
                    }
                    catch (System.OperationCanceledException e)
                    {
                        // Cancellation is logged as a warning rather than an error but is still
                        // recorded and rethrown like any other failure.
                        _logger.Warn(e);
                        // Stores the capture only while readError is still null, so only the first
                        // failure is kept and later ones are just logged.
                        Interlocked.CompareExchange(ref readError, ExceptionDispatchInfo.Capture(e), null);
                    }
                    catch (System.Exception e)
                    {
                        _logger.Error(e);
                        Interlocked.CompareExchange(ref readError, ExceptionDispatchInfo.Capture(e), null);
                    }
                    finally
                    {
                        // Signal once the reader ends, whether it returned or threw; the first
                        // exception is rethrown on the calling thread after Wait.
                        readingEvent.Signal();
                    }
                })
                { Name = nameof(readActions) };
                // Incremented before Start so the next throttle check already counts this thread
                // even if it has not begun running.
                concurrentThreads += 1;
                t.Start();
            }



            // Blocks until every action has signalled; none of the merge or resolve steps below
            // may start earlier.
            readingEvent.Wait();
            // Rethrows the first recorded failure with its original stack trace and skips the
            // linking steps, so PrepareReading leaves _isInitialized false.
            readError?.Throw();

            // Merge Package into corresponding object
            PackageTableReader.MergePackageIntoCorrespondingObject(tableCache, this);

            // Resolve Type IDs (Ea) to GUIDs (User)
            StereotypesTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);
            ObjectsTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            ObjectTagsTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);
            ObjectConstraintTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            ObjectFileTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            ObjectRequiresTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            AttributesTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            AttributeTagsTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            AttributeConstraintsTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);
            
            OperationsTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            OperationTagsTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);
            OperationPresTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);
            OperationParamsTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            ConnectorsTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            ConnectorTagsTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);
            ConnectorConstraintTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            DiagramsTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            DiagramObjectsTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);
            DiagramLinksTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            TaggedValueTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            XRefsTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            DocumentTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);
            ImageTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);
            ObjectScenariosTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);
            GlossaryTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            TrxTypesTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);
            StatusTypesTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);
            ConstraintTypesTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);
            ScenarioTypesTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);
            RequireTypesTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);
            GenOptTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            ListsTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            XRefSystemTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            PropertyTypesTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);
            ObjectTestsTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);
            UsysTableReader.ResolveIdToGuidReferencesUsingCache(tableCache, this);

            // Runs last, after the merge and every resolve pass have worked on the cache.
            AddVirtualObjects(tableCache);
        }

        /// <summary>
        /// The first caller does the whole read while holding _initLock; later or concurrent
        /// callers return only once that read has ended, and do nothing more after a success.
        /// </summary>
        public override void PrepareReading(ReadOptions options)
        {
            lock (_initLock)
            {
                if (!_isInitialized)
                {
                    ReadFromEaDb(options);

                    _isInitialized = true;
                }
            }
        }

        /// <summary>
        /// Computed on first access and then cached for the life of the instance, even if some
        /// tables could not be counted.
        /// </summary>
        public override long ApproximateElementCount
        {
            get
            {
                lock (_approxElementLock)
                {
                    if (!_isCountInitialized)
                    {
                        CalculateApproxElementCount();

                        _isCountInitialized = true;
                    }
                }

                // Read outside the lock, but the value was written inside it before
                // _isCountInitialized was set.
                return _elementCount;
            }
        }

        /// <summary>
        /// Sums row counts over every EaTable name except None, running one SELECT COUNT(*) per
        /// table on the shared connection.
        /// </summary>
        private void CalculateApproxElementCount()
        {
            long elementCount = 0;

            // Enum member names are used directly as table names, so a member without a matching
            // table simply adds nothing.
            var tableNames = System.Enum.GetNames(typeof(EaTable)).ToList();
           
            // no count of ignored
            tableNames.Remove(EaTable.None.ToString());


            foreach (var tableName in tableNames)
            {
                try
                {
                    var cmd = SqlFactory.DbConnection.CreateCommand();
                    cmd.CommandText = $@"SELECT COUNT(*) FROM "+ tableName;
                    cmd.CommandType = System.Data.CommandType.Text;

                    // ExecuteScalar's result type depends on the provider, so it is converted to
                    // long rather than cast.
                    var tableElementCount = (long)System.Convert.ChangeType(cmd.ExecuteScalar(), typeof(long));

                    elementCount += tableElementCount;
                }
                catch (System.Exception ex)
                {
                    // A failing count is logged at Debug and adds nothing, which is why the total
                    // is only approximate.
                    _logger.Debug(ex, $"Cannot retrieve element count of table: {tableName}, because: ");
                }
            }

            // Assigned once after the loop, so the field never holds a partial sum.
            _elementCount = elementCount;
        }
    }
}
