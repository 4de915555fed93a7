/*
 * Writes a set of change tasks into a relational database through an SQL factory, sending each
 * task to a table writer chosen by a tag in its metadata. Save diffs two repository states and
 * passes the changed identifiers to a transaction coordinator built around this writer.
 * ExecuteTask splits tasks into deferred and main create, update and delete groups, and lets
 * rewriters turn tasks that match existing rows into updates or deletes of those rows. It then
 * runs deletes, a dependency-ordered create/update pass, a reference pass for what is left, and
 * finally the deferred tasks. All table writers share one set of concurrent caches and the
 * factory's optional database transaction, which is committed only when no error was collected.
 */
using System;
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Adapters;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using NLog;
using System.Collections.Concurrent;
using System.Data;
using System.Linq;
using System.Threading;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TransactionBuilder;
using CYRIVEL.DataAccess.UniqueMint.Adapters;
using CYRIVEL.DataAccess.UniqueMint.ModelViews;
using CYRIVEL.DataModels.EaDb;
using App.DataUtilities;
using App.Text;
using EaDbMapping;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB {
    /// <summary>
    /// Write adapter whose protected per-task overrides each pick a table writer through
    /// SaveTaskOrSelect, while ExecuteTask decides the order in which they run.
    /// </summary>
    public class EaDbWriter : AbstractWriteAdapter<EaDbTaskTransaction>
    {
        /// <summary>
        /// Kept only so it can be passed, after SanitizeConnectionString, to the save-progress
        /// callback.
        /// </summary>
        private readonly string _connectionString;
        private readonly ISqlFactory _sqlFactory;
        /// <summary>
        /// Applied in Save to both repository views before they reach the transaction coordinator.
        /// </summary>
        private readonly Func<IModelReader, IModelReader> _converterFactory;
        /// <summary>
        /// Receives the update, create and delete tasks of a run, in that order; returning false
        /// makes ExecuteTask roll back and return without writing anything.
        /// </summary>
        public delegate bool ConfirmChangesHandler(IEnumerable<IWriteTask> updateTasks, IEnumerable<IWriteTask> createTasks, IEnumerable<IWriteTask> deleteTasks);
        /// <summary>
        /// Stays null when the three-argument constructor is used, and then ExecuteTask asks for no
        /// confirmation.
        /// </summary>
        private readonly ConfirmChangesHandler _confirmChangesHandler;

        /// <summary>
        /// Chains to the other constructor, so the factory, table writers and caches are all set up
        /// before the handler is stored.
        /// </summary>
        public EaDbWriter(string providerString, System.Data.Common.DbConnection dbConnection, Func<IModelReader, IModelReader> converterFactory,
            ConfirmChangesHandler confirmChangesHandler)
            : this(providerString, dbConnection, converterFactory)
        {
            _confirmChangesHandler = confirmChangesHandler;
        }

        /// <summary>
        /// Maps a tag value from a task's metadata to the writer for that table; filled once by
        /// InitTableWriters, and since Dictionary.Add throws on a repeated key, every tag value
        /// must be distinct.
        /// </summary>
        private readonly Dictionary<string, IEaDbCache> _tableWriters = new Dictionary<string, IEaDbCache>();
        /// <summary>
        /// The order here matters: the factory comes first because every writer is built from it,
        /// and InitCaches must follow InitTableWriters because it walks the writers already
        /// registered.
        /// </summary>
        public EaDbWriter(string providerString, System.Data.Common.DbConnection dbConnection, Func<IModelReader, IModelReader> converterFactory) {
            // get a new instance of the sql factory
            _sqlFactory = SqlFactoryProvider.InitializeFactory(providerString, dbConnection);
            // ExecuteTask creates its own commands from _sqlFactory.DbConnection, so the
            // connection is also set on the factory here.
            _sqlFactory.DbConnection = dbConnection;
            _converterFactory = converterFactory;
            _connectionString = dbConnection.ConnectionString;
            var fastMode = false;
            // Fast mode is on only when the setting equals the GetString176 value, ignoring case;
            // a missing or empty setting leaves it off.
            var fastModeSetting = UniqueMintSettingsManager.GetSetting(StringDecoder.GetString175());
            if (!string.IsNullOrEmpty(fastModeSetting) && fastModeSetting.Equals(StringDecoder.GetString176(), StringComparison.InvariantCultureIgnoreCase)) {
                Logger.Debug(StringDecoder.GetString177());
                fastMode = true;
            }
            // In fast mode InitWriteTransaction is skipped; StartTransaction, CloseTransaction and
            // RollbackTransaction all reach the transaction through ?., so they do nothing when
            // the factory's Transaction is null.
            if (!fastMode) {
                _sqlFactory.InitWriteTransaction(dbConnection);
            }

            InitTableWriters();
            InitCaches();
        }

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// CreateOrUpdate tasks write nothing in this step; every other task has its element saved
        /// without references, which HandleNewElementReferences adds later.
        /// </summary>
        protected override void StoreNewElementWithoutReferences(EaDbTaskTransaction taskTransaction, IWriteTask task) {

            SaveTaskOrSelect(task, tableWriter => {
                try {
                    if (task.CommandType == TaskType.CreateOrUpdate) {
                        return;
                    }
                    tableWriter.SaveElementWithoutReferences(task);
                }
                catch (ColumnOverflowException) {
                    throw;
                }
                catch (Exception e) {
                    throw new ReadEaDbElementException(StringDecoder.GetString748(), task.IntermediateObjectGuid, task.MetaInfo, e);
                }
            });
        }

        /// <summary>
        /// A CreateOrUpdate task only gets its references saved, since its row is treated as
        /// present; any other task has the whole element saved with its references.
        /// </summary>
        protected override void StoreNewElementWithReferences(EaDbTaskTransaction taskTransaction, IWriteTask task) {
            SaveTaskOrSelect(task, tableWriter => {
                try {
                    if (task.CommandType == TaskType.CreateOrUpdate) {
                        tableWriter.SaveReferences(task);
                    }
                    else {
                        tableWriter.SaveElement(task);
                    }
                }
                catch (ColumnOverflowException) {
                    throw;
                }
                catch (Exception e) {
                    throw new ReadEaDbElementException(StringDecoder.GetString748(), task.IntermediateObjectGuid, task.MetaInfo, e);
                }
            });
        }

        /// <summary>
        /// Second half of the two-step store: saves the references of an element whose row was
        /// written earlier by StoreNewElementWithoutReferences.
        /// </summary>
        protected override void HandleNewElementReferences(EaDbTaskTransaction taskTransaction, IWriteTask task) {
            SaveTaskOrSelect(task, tableWriter => {
                try {
                    tableWriter.SaveReferences(task);
                }
                catch (ColumnOverflowException) {
                    throw;
                }
                catch (Exception e) {
                    throw new ReadEaDbElementException(StringDecoder.GetString749(), task.IntermediateObjectGuid, task.MetaInfo, e);
                }
            });
        }

        /// <summary>
        /// An update writes only the task's properties, through the table writer's SaveProperties.
        /// </summary>
        protected override void UpdateElement(
            EaDbTaskTransaction taskTransaction,
            IWriteTask task) {

            SaveTaskOrSelect(task, tableWriter => {
                try {
                    tableWriter.SaveProperties(task);
                }
                catch (ColumnOverflowException) {
                    throw;
                }
                catch (Exception e) {
                    throw new ReadEaDbElementException(StringDecoder.GetString750(), task.IntermediateObjectGuid, task.MetaInfo, e);
                }
            });
        }

        /// <summary>
        /// Removes the task's element through its table writer; failures other than a column
        /// overflow are wrapped with a GetString751 message.
        /// </summary>
        protected override void DeleteElement(
            EaDbTaskTransaction taskTransaction,
            IWriteTask task) {

            SaveTaskOrSelect(task, tableWriter => {
                try {
                    tableWriter.DeleteElement(task);
                }
                catch (ColumnOverflowException) {
                    throw;
                }
                catch (Exception e) {
                    throw new ReadEaDbElementException(StringDecoder.GetString751(), task.IntermediateObjectGuid, task.MetaInfo, e);
                }
            });
        }

        /// <summary>
        /// OrderBy on a bool puts false before true and is stable, so each listed tag pushes its
        /// tasks later. Tasks whose tag matches none of the values come first, and the rest follow
        /// in reverse of the listing. For example, tags X (unlisted), the GetString249 value and
        /// the GetString226 value sort as X, 249, 226. Delete order is the reverse of this.
        /// </summary>
        private IEnumerable<IWriteTask> SetupWriteTasks(IEnumerable<IWriteTask> taskTransactionWriteTasks) {

            return taskTransactionWriteTasks.OrderBy(x => x.MetaInfo.GetInfoTag(StringDecoder.GetString191()) == StringDecoder.GetString226())
                .ThenBy(x => x.MetaInfo.GetInfoTag(StringDecoder.GetString191()) == StringDecoder.GetString225())
                .ThenBy(x => x.MetaInfo.GetInfoTag(StringDecoder.GetString191()) == StringDecoder.GetString195())
                .ThenBy(x => x.MetaInfo.GetInfoTag(StringDecoder.GetString191()) == StringDecoder.GetString252())
                .ThenBy(x => x.MetaInfo.GetInfoTag(StringDecoder.GetString191()) == StringDecoder.GetString228())
                .ThenBy(x => x.MetaInfo.GetInfoTag(StringDecoder.GetString191()) == StringDecoder.GetString224())
                .ThenBy(x => x.MetaInfo.GetInfoTag(StringDecoder.GetString191()) == StringDecoder.GetString221())
                .ThenBy(x => x.MetaInfo.GetInfoTag(StringDecoder.GetString191()) == StringDecoder.GetString234())
                .ThenBy(x => x.MetaInfo.GetInfoTag(StringDecoder.GetString191()) == StringDecoder.GetString229())
                .ThenBy(x => x.MetaInfo.GetInfoTag(StringDecoder.GetString191()) == StringDecoder.GetString230())
                .ThenBy(x => x.MetaInfo.GetInfoTag(StringDecoder.GetString191()) == StringDecoder.GetString232())
                .ThenBy(x => x.MetaInfo.GetInfoTag(StringDecoder.GetString191()) == StringDecoder.GetString249());
        }

        public override void ExecuteTask(ITaskTransaction taskTransaction, SaveOptions options) {
            // Caches are cleared and switched on again at the start of every run, so nothing
            // cached by an earlier run is used.
            _sqlFactory.ClearCaches();
            _sqlFactory.EnableCaches();
            Logger.Info(StringDecoder.GetString178(), taskTransaction.WriteTasks.Count());

            // Runs the scalar query from GetString179; if it returns a positive count, it runs the
            // non-query from GetString181. Convert.ToInt32 turns a null result into 0 and throws
            // on DBNull, and any failure here is only logged, so the run goes on.
            try {
                var deleteTransactionLogCommand = _sqlFactory.DbConnection.CreateCommand();
                deleteTransactionLogCommand.CommandText =
                    StringDecoder.GetString179();
                var result = deleteTransactionLogCommand.ExecuteScalar();
                var rowCount = Convert.ToInt32(result);
                if (rowCount > 0) {
                    Logger.Info(StringDecoder.GetString180(), rowCount);
                    var clearTransactionLogCommand = _sqlFactory.DbConnection.CreateCommand();
                    clearTransactionLogCommand.CommandText =
                        StringDecoder.GetString181();
                    clearTransactionLogCommand.ExecuteNonQuery();
                }
            }
            catch (Exception ex) {
                Logger.Warn(ex, StringDecoder.GetString182());
            }

            Logger.Debug(StringDecoder.GetString183());

            // These schema changes run before StartTransaction, so they are outside the
            // transaction that a later rollback reverts.
            SchemaMigrations.AddColumnIfMissing(_sqlFactory, EaTable.t_object.ToString());
            SchemaMigrations.AddColumnIfMissing(_sqlFactory, EaTable.t_attribute.ToString());
            SchemaMigrations.AddColumnIfMissing(_sqlFactory, EaTable.t_operation.ToString());
            SchemaMigrations.AddColumnIfMissing(_sqlFactory, EaTable.t_operationparams.ToString());
            SchemaMigrations.AddColumnIfMissing(_sqlFactory, EaTable.t_connector.ToString());
            SchemaMigrations.AddColumnIfMissing(_sqlFactory, EaTable.t_secuser.ToString());

            // Set only when a GenericTransactionException was caught, so the rollback further down
            // is skipped for that case.
            var transactionAborted = false;
            // Starts below any possible promille value, so the first progress call always reports.
            var lastProgress = -1;

            var errors = new List<Exception>();
            // Stays null if StartTransaction throws; RollbackFullTransaction then rolls back
            // through the original task transaction.
            EaDbTaskTransaction dbtx = null;
            try {
                dbtx = StartTransaction(taskTransaction);

                // These two filters are exact complements, so each task lands in exactly one of
                // deferredTasks and mainTasks.
                List<IWriteTask> deferredTasks = taskTransaction.WriteTasks.Where(x => x.MetaInfo.GetInfoTag(StringDecoder.GetString191()) == StringDecoder.GetString233()).ToList();
                List<IWriteTask> mainTasks = taskTransaction.WriteTasks.Where(x => x.MetaInfo.GetInfoTag(StringDecoder.GetString191()) != StringDecoder.GetString233()).ToList();

                // Deferred tasks with any other command type, such as CreateOrUpdate, are in none
                // of these three lists and are not run.
                List<IWriteTask> deferredCreateTasks = deferredTasks.Where(x => x.CommandType == TaskType.Create).ToList();
                List<IWriteTask> deferredUpdateTasks = deferredTasks.Where(x => x.CommandType == TaskType.Update).ToList();
                List<IWriteTask> deferredDeleteTasks = deferredTasks.Where(x => x.CommandType == TaskType.Delete).ToList();

                // CreateOrUpdate tasks join the create set; hash sets let the rewriting step below
                // add and remove tasks.
                var createTasks = new HashSet<IWriteTask>(mainTasks.Where(x => x.CommandType == TaskType.Create || x.CommandType == TaskType.CreateOrUpdate));
                var updateTasks = new HashSet<IWriteTask>(mainTasks.Where(x => x.CommandType == TaskType.Update));
                var deleteTasks = new HashSet<IWriteTask>(mainTasks.Where(x => x.CommandType == TaskType.Delete));

                // The rewriting step can turn creates into updates and swap deletes for deletes of
                // existing ids, so all counts are taken only after it.
                FixWriteTasks(createTasks, updateTasks, deleteTasks);

                // Total used as the denominator for progress; it counts rewritten tasks, so it can
                // differ from the number of incoming tasks.
                long maxElements = createTasks.Count + deferredCreateTasks.Count
                                   + updateTasks.Count + deferredUpdateTasks.Count
                                   + deleteTasks.Count + deferredDeleteTasks.Count;

                // The handler sees lists built from the original WriteTasks, not the rewritten
                // sets, and CreateOrUpdate tasks are in none of them. On rejection the run is
                // rolled back and ends normally, with no exception and no commit.
                if (_confirmChangesHandler != null) {
                    if (!_confirmChangesHandler(taskTransaction.WriteTasks.Where(x => x.CommandType == TaskType.Update).ToList(),
                        taskTransaction.WriteTasks.Where(x => x.CommandType == TaskType.Create).ToList(),
                        taskTransaction.WriteTasks.Where(x => x.CommandType == TaskType.Delete).ToList())) {
                        RollbackFullTransaction(taskTransaction, dbtx);
                        Logger.Info(StringDecoder.GetString184());
                        return;
                    }
                }

                long currentElements = 0;
                // Reports in promille and only when that value has risen, which limits callback
                // calls. The counter goes up after the check, so each report carries the number of
                // tasks finished before this call. With maxElements 4000, the call at count 0
                // reports (0 > -1), the calls at 1 to 3 report nothing, and the call at 4 reports
                // promille 1.
                Action progress = () => {
                    // we report in promille
                    var percent = (int)Math.Floor((double)(currentElements * 1000L) / maxElements);
                    if (percent > lastProgress) {
                        options.OnSaveProgress.Invoke(EaDbConnectionProvider.SanitizeConnectionString(_connectionString), currentElements, maxElements);
                        lastProgress = percent;
                    }
                    Interlocked.Increment(ref currentElements);
                };
                int halfProgressCounter = 0;
                // Forwards to progress on every second call only. It is used for Create tasks
                // stored in two steps (without references, then references), so that such a task
                // counts once in total.
                Action halfProgress = () => {
                    if (Interlocked.Increment(ref halfProgressCounter) % 2 == 0) {
                        progress();
                    }
                };

                // Deletes run in reverse of SetupWriteTasks order, so tasks with the GetString226
                // tag are deleted first and unlisted tags last; deferred deletes follow all of
                // them.
                var orderedDeleteTasks = SetupWriteTasks(deleteTasks).Reverse();

                Logger.Info(StringDecoder.GetString185(), deleteTasks.Count);
                foreach (var task in CancellationExtensions.WithCancellation(orderedDeleteTasks.Concat(deferredDeleteTasks), taskTransaction.CancellationToken)) {
                    DeleteElement(dbtx, task, errors, progress);
                }
                // Caches are reset between the delete phase and the write phase, so values cached
                // while deleting are not used for writes.
                _sqlFactory.DisableCaches();
                _sqlFactory.ClearCaches();
                _sqlFactory.EnableCaches();

                // From here updateTasks also holds the creates, and createOrUpdateElements is the
                // same set object, not a copy, so removals below shrink it.
                updateTasks.UnionWith(createTasks);
                var createOrUpdateElements = updateTasks;

                // Guids of tasks still pending, split by whether the task is CreateOrUpdate; a
                // task is written only once none of its reference targets is in either set.
                var createOrUpdateTaskGuids = new HashSet<Identifier>(createOrUpdateElements.Where(x => x.CommandType != TaskType.CreateOrUpdate).Select(x => x.IntermediateObjectGuid));
                var forceUpdateTaskGuids = new HashSet<Identifier>(createOrUpdateElements.Where(x => x.CommandType == TaskType.CreateOrUpdate).Select(x => x.IntermediateObjectGuid));

                Logger.Info(StringDecoder.GetString186(), createOrUpdateElements.Count);
                // Each round writes every task whose references all point outside the pending
                // sets. With A referring to B and B referring to nothing, round 1 writes B and
                // removes its guid, and round 2 writes A. If A and B refer to each other, no task
                // qualifies, a warning lists up to 20 pending ids and the loop stops; those tasks
                // stay in the set for the reference pass below.
                while (createOrUpdateElements.Any()) {
                    // ToList takes a snapshot, so tasks removed from the set during the foreach do
                    // not change what is enumerated.
                    var newTasksWithAllReferencesAvailable = createOrUpdateElements.Where(x => x.IntermediateReferences.Select(y => y.Target).All(y => !createOrUpdateTaskGuids.Contains(y) && !forceUpdateTaskGuids.Contains(y))).ToList();
                    Logger.Debug(StringDecoder.GetString187(), newTasksWithAllReferencesAvailable.Count);
                    bool anyWrite = false;

                    foreach (var createOrUpdateElem in CancellationExtensions.WithCancellation(newTasksWithAllReferencesAvailable, taskTransaction.CancellationToken)) {
                        anyWrite = true;
                        Logger.Trace(StringDecoder.GetString188(), createOrUpdateElem.CommandType, createOrUpdateElem.IntermediateObjectGuid);

                        if (createOrUpdateElem.CommandType == TaskType.Create || createOrUpdateElem.CommandType == TaskType.CreateOrUpdate) {
                            StoreNewElementWithReferences(dbtx, createOrUpdateElem, errors, progress);
                        }
                        else if (createOrUpdateElem.CommandType == TaskType.Update) {
                            UpdateElement(dbtx, createOrUpdateElem, errors, progress);
                        }

                        // The task leaves both the pending set and its guid set, so tasks
                        // referring to it qualify in the next round.
                        lock (createOrUpdateElements) {
                            createOrUpdateElements.Remove(createOrUpdateElem);
                            if (createOrUpdateElem.CommandType != TaskType.CreateOrUpdate) {
                                createOrUpdateTaskGuids.Remove(createOrUpdateElem.IntermediateObjectGuid);
                            }
                            else {
                                forceUpdateTaskGuids.Remove(createOrUpdateElem.IntermediateObjectGuid);
                            }
                        }
                    }

                    if (!anyWrite) {
                        Logger.Warn(StringDecoder.GetString189(), string.Join(StringDecoder.GetString112(), createOrUpdateTaskGuids.Concat(forceUpdateTaskGuids).Take(20).Select(x => x.Id)));
                        break;
                    }
                }

                // Caches stay disabled for the rest of the run.
                _sqlFactory.DisableCaches();
                // Same set again, now holding only the tasks the dependency loop could not write.
                var referenceUpdateElements = createOrUpdateElements;

                // Guids of tasks still waiting; the next loop holds back any task whose owner guid
                // is still in this set.
                var reUpdateTaskGuids = new HashSet<Identifier>(referenceUpdateElements.Select(x => x.IntermediateObjectGuid));

                Logger.Info(StringDecoder.GetString190(), referenceUpdateElements.Count);
                // Only Create tasks are handled here, in SetupWriteTasks order; ToList
                // materialises the ordered list first, because matching tasks are removed from
                // referenceUpdateElements inside the loop.
                foreach (var task in CancellationExtensions.WithCancellation(SetupWriteTasks(referenceUpdateElements.Where(x => x.CommandType == TaskType.Create)), taskTransaction.CancellationToken).ToList()) {
                    var owner = task.MetaInfo.GetInfoTag(StringDecoder.GetString169());
                    var itemType = task.MetaInfo.GetInfoTag(StringDecoder.GetString191());
                    Logger.Trace(StringDecoder.GetString188(), task.CommandType, task.IntermediateObjectGuid);
                    // Tasks with one of these three owner values, or with the GetString195 tag,
                    // are stored with references at once and leave the later pass. All others get
                    // only their row now, counted as half a step, and stay for the reference pass.
                    if (owner == StringDecoder.GetString192() || owner == StringDecoder.GetString193() || owner == StringDecoder.GetString194() || itemType == StringDecoder.GetString195()) {
                        StoreNewElementWithReferences(dbtx, task, errors, progress);
                        reUpdateTaskGuids.Remove(task.IntermediateObjectGuid);
                        referenceUpdateElements.Remove(task);
                    }
                    else {
                        StoreNewElementWithoutReferences(dbtx, task, errors, halfProgress);
                    }
                }

                Logger.Debug(StringDecoder.GetString196(), referenceUpdateElements.Count);
                Logger.Debug(StringDecoder.GetString197() + reUpdateTaskGuids.Count.ToString());
                Logger.Debug(StringDecoder.GetString198() + referenceUpdateElements.Count.ToString());

                var reCreatedTaskGuids = new HashSet<Identifier>();

                // A task qualifies when it has not been handled yet and its owner guid is no
                // longer waiting. If package P owns element E and both are left over, round 1
                // handles P and clears its guid, and round 2 handles E. If no task qualifies, an
                // error is recorded and the loop stops, which leads to a rollback below.
                while (referenceUpdateElements.Any()) {
                    var newTasksWithAllReferencesAvailable = referenceUpdateElements.Where(x => !reCreatedTaskGuids.Contains(x.IntermediateObjectGuid) && !reUpdateTaskGuids.Contains(x.IntermediateObjectOwnerGuid)).ToList();
                    Logger.Debug(StringDecoder.GetString199() + newTasksWithAllReferencesAvailable.Count.ToString());
                    bool anyWrite = false;

                    foreach (var createOrUpdateElem in CancellationExtensions.WithCancellation(newTasksWithAllReferencesAvailable, taskTransaction.CancellationToken)) {
                        Logger.Trace(StringDecoder.GetString188(), createOrUpdateElem.CommandType, createOrUpdateElem.IntermediateObjectGuid);
                        anyWrite = true;
                        if (createOrUpdateElem.CommandType == TaskType.Create) {
                            // Plain Create tasks here already had their row written above, so this
                            // is their second half-step; CreateOrUpdate tasks take a full step.
                            HandleNewElementReferences(dbtx, createOrUpdateElem, errors, halfProgress);
                        }
                        else if (createOrUpdateElem.CommandType == TaskType.CreateOrUpdate) {
                            HandleNewElementReferences(dbtx, createOrUpdateElem, errors, progress);
                        }
                        else if (createOrUpdateElem.CommandType == TaskType.Update) {
                            UpdateElement(dbtx, createOrUpdateElem, errors, progress);
                        }

                        // Clearing the guid releases tasks owned by this one, and adding it to
                        // reCreatedTaskGuids keeps it from being picked again.
                        reUpdateTaskGuids.Remove(createOrUpdateElem.IntermediateObjectGuid);
                        reCreatedTaskGuids.Add(createOrUpdateElem.IntermediateObjectGuid);
                        referenceUpdateElements.Remove(createOrUpdateElem);
                    }
                    // The ApplicationException added here makes errors non-empty, so the whole run
                    // is rolled back and this error is part of the thrown AggregateException.
                    if (!anyWrite) {
                        Logger.Error(StringDecoder.GetString200(), string.Join(StringDecoder.GetString112(), reUpdateTaskGuids.Select(x => x.Id)));
                        errors.Add(new ApplicationException(string.Format(StringDecoder.GetString201(),
                            string.Join(StringDecoder.GetString112(), reUpdateTaskGuids.Select(x => x.Id)))));
                        break;
                    }
                }

                // Deferred updates run before deferred creates, and both run after every main
                // task; each counts as a half step.
                Logger.Info(StringDecoder.GetString202(), deferredUpdateTasks.Count);
                foreach (var task in CancellationExtensions.WithCancellation(deferredUpdateTasks, taskTransaction.CancellationToken)) {
                    UpdateElement(dbtx, task, errors, halfProgress);
                }

                Logger.Info(StringDecoder.GetString203(), deferredCreateTasks.Count);
                foreach (var task in CancellationExtensions.WithCancellation(deferredCreateTasks, taskTransaction.CancellationToken)) {
                    StoreNewElementWithReferences(dbtx, task, errors, halfProgress);
                }

                // A cancelled run skips the final 100% report but is not treated as an error, so
                // with no collected errors it still commits what was written.
                if (taskTransaction.CancellationToken.IsCancellationRequested) {
                    Logger.Info(StringDecoder.GetString204());
                }
                else {
                    options.OnSaveProgress.Invoke(EaDbConnectionProvider.SanitizeConnectionString(_connectionString), maxElements, maxElements);
                    Logger.Info(StringDecoder.GetString205());
                }
            }
            catch (ColumnOverflowException ex) {
                Logger.Error(ex, StringDecoder.GetString206());
                // Reject all changes
                RollbackFullTransaction(taskTransaction, dbtx);
                throw;
            }
            catch (GenericTransactionException ex) {
                errors.Add(ex);
                transactionAborted = true;
                Logger.Debug(StringDecoder.GetString207());
                Logger.Error(ex, StringDecoder.GetString207());
            }
            catch (Exception firstError) {
                errors.Add(firstError);

                Logger.Debug(StringDecoder.GetString208());
                Logger.Error(firstError, StringDecoder.GetString209());
            }

            // Any collected error rolls the run back (unless already aborted) and is thrown as one
            // flattened AggregateException, so CloseTransaction is never reached and nothing is
            // committed.
            if (errors.Any()) {
                Logger.Error(StringDecoder.GetString210());
                if (!transactionAborted) {
                    // Reject all changes
                    RollbackFullTransaction(taskTransaction, dbtx);
                }

                var result = new AggregateException(errors);
                throw result.Flatten();
            }

            Logger.Info(StringDecoder.GetString211());
            // Commit happens only on this path, where no error was collected.
            CloseTransaction(dbtx);
        }

        /// <summary>
        /// Uses the adapter transaction when StartTransaction succeeded, and otherwise falls back
        /// to the incoming task transaction.
        /// </summary>
        private void RollbackFullTransaction(ITaskTransaction taskTransaction, EaDbTaskTransaction dbtx) {
            if (dbtx != null) {
                this.RollbackTransaction(dbtx);
            }
            else {
                this.RollbackTransaction(taskTransaction);
            }
        }

        /// <summary>
        /// Per-task wrapper used by ExecuteTask: a failure is stored in errors so the run goes on,
        /// a column overflow is rethrown, and the finally block reports progress in every case,
        /// even on overflow.
        /// </summary>
        private void DeleteElement(EaDbTaskTransaction dbtx, IWriteTask task, List<Exception> errors, Action progress) {
            try {
                DeleteElement(dbtx, task);
            }
            catch (ColumnOverflowException) {
                throw;
            }
            catch (Exception ex) {
                errors.Add(ex);
            }
            finally {
                progress();
            }
        }

        /// <summary>
        /// Same pattern as the delete wrapper: the error is collected, an overflow is rethrown, and
        /// progress always runs.
        /// </summary>
        private void StoreNewElementWithoutReferences(EaDbTaskTransaction dbtx, IWriteTask task, List<Exception> errors, Action progress) {
            try {
                StoreNewElementWithoutReferences(dbtx, task);
            }
            catch (ColumnOverflowException) {
                throw;
            }
            catch (Exception ex) {
                errors.Add(ex);
            }
            finally {
                progress();
            }
        }

        /// <summary>
        /// Same pattern: the error is collected, an overflow is rethrown, and progress always runs.
        /// </summary>
        private void StoreNewElementWithReferences(EaDbTaskTransaction dbtx, IWriteTask task, List<Exception> errors, Action progress) {
            try {
                StoreNewElementWithReferences(dbtx, task);
            }
            catch (ColumnOverflowException) {
                throw;
            }
            catch (Exception ex) {
                errors.Add(ex);
            }
            finally {
                progress();
            }
        }

        /// <summary>
        /// Same pattern: the error is collected, an overflow is rethrown, and progress always runs.
        /// </summary>
        private void HandleNewElementReferences(EaDbTaskTransaction dbtx, IWriteTask task, List<Exception> errors, Action progress) {
            try {
                HandleNewElementReferences(dbtx, task);
            }
            catch (ColumnOverflowException) {
                throw;
            }
            catch (Exception ex) {
                errors.Add(ex);
            }
            finally {
                progress();
            }
        }

        /// <summary>
        /// Same pattern: the error is collected, an overflow is rethrown, and progress always runs.
        /// </summary>
        private void UpdateElement(EaDbTaskTransaction dbtx, IWriteTask task, List<Exception> errors, Action progress) {
            try {
                UpdateElement(dbtx, task);
            }
            catch (ColumnOverflowException) {
                throw;
            }
            catch (Exception ex) {
                errors.Add(ex);
            }
            finally {
                progress();
            }
        }

        /// <summary>
        /// When both object ids are equal, the method returns an empty set without reading the
        /// repository or touching the database.
        /// </summary>
        public override ISet<Identifier> Save(IIntermediateRepository repository, ObjectId from, ObjectId to, SaveOptions options) {
            if (from == to) {
                return new HashSet<Identifier>();
            }

            ReadOnlySelectiveView fromView = new ReadOnlySelectiveView(repository, from, ReferenceConstraints.FromIntermediate);

            ReadOnlySelectiveView toView = new ReadOnlySelectiveView(repository, to, ReferenceConstraints.FromIntermediate);

            // The identifiers held by LostAndFound.Instance are added to the diff, so they are
            // written in every non-empty save.
            var changes = repository.Diff(fromView, toView, ReferenceConstraints.IsAddedTransaction, ReferenceConstraints.IsDeletedTransaction);
            changes.UnionWith(LostAndFound.Instance.Identifiers);

            var fromConverter = _converterFactory(fromView);
            var toConverter = _converterFactory(toView);

            // Both views are wrapped by the converter factory, and the coordinator's result is
            // returned as the set of saved identifiers.
            var writeTransaction = new EaDbTransactionCoordinator(fromConverter, toConverter, this);
            return writeTransaction.Write(changes, options);
        }

        /// <summary>
        /// The returned wrapper is created even when the factory has no database transaction to
        /// start.
        /// </summary>
        protected override EaDbTaskTransaction StartTransaction(ITaskTransaction taskTransaction) {
            var transaction = new EaDbTaskTransaction(taskTransaction);

            //Begin Transaction Block
            _sqlFactory.Transaction?.Start();

            return transaction;
        }

        /// <summary>
        /// Commits the factory's transaction if one exists; the task transaction argument is not
        /// used.
        /// </summary>
        protected override void CloseTransaction(EaDbTaskTransaction taskTransaction) {
            _sqlFactory.Transaction?.Commit();
        }

        /// <summary>
        /// Rolls back the factory's transaction if one exists; the argument is not used.
        /// </summary>
        protected override void RollbackTransaction(ITaskTransaction taskTransaction) {
            _sqlFactory.Transaction?.Rollback();
        }

        /// <summary>
        /// A null task, or a tag with no registered writer, is only logged at debug level and then
        /// skipped, so such a task writes nothing and raises no error. A failure inside saveAction
        /// is logged and rethrown unchanged.
        /// </summary>
        private void SaveTaskOrSelect(IWriteTask task, Action<IEaDbCache> saveAction) {
            if (task == null) {
                Logger.Error(StringDecoder.GetString212());
            }
            else if (Logger.IsTraceEnabled) {
                Logger.Trace(task.MetaInfo.ToInvariantString());
            }

            IEaDbCache saver = task != null ? getWriter(task) : null;
            if (saver == null) {
                if (task != null) {
                    Logger.Debug(StringDecoder.GetString213() + task.MetaInfo + StringDecoder.GetString214() + task.IntermediateObjectGuid);
                }
                else {
                    Logger.Debug(StringDecoder.GetString215());
                }
                return;
            }
            try {
                saveAction(saver);
            }
            catch (Exception e) {
                Logger.Error(e, StringDecoder.GetString216());
                throw;
            }
        }

        /// <summary>
        /// The rewriters are created once, on the first call, and each constructor runs its query
        /// at that moment; their stores then persist and grow across later runs. They run in this
        /// order: attribute, stereotype, id, term.
        /// </summary>
        protected override void FixWriteTasks(
            HashSet<IWriteTask> createNewTasks, HashSet<IWriteTask> updateTasks, HashSet<IWriteTask> deleteTasks) {

            if (_rewriters == null) {
                _rewriters = new List<IRewriter>() {
                    new AttributeRewriter(_sqlFactory),
                    new StereotypeRewriter(_sqlFactory),
                    new IdRewriter(_sqlFactory),
                    new TermRewriter(_sqlFactory)
                };
            }

            foreach (var rewriter in _rewriters) {
                FixWriteTasks(createNewTasks, updateTasks, deleteTasks, rewriter);
            }
        }

        private void FixWriteTasks(
            HashSet<IWriteTask> createNewTasks, HashSet<IWriteTask> updateTasks, HashSet<IWriteTask> deleteTasks, IRewriter rewriter) {

            // A rewriter only looks at tasks whose tag equals its TableName, the same tag that
            // getWriter uses to pick a table writer.
            Func<IWriteTask, bool> tableFilter = x => x.MetaInfo.GetInfoTag(StringDecoder.GetString191()) == rewriter.TableName;
            // Returns true unless the rewriter's table is the GetString238 one and the type
            // property is GetString752 or GetString753; an empty type always needs rewriting.
            Func<IElementWriteTask, bool> needsRewrite = x => {
                var type = x.IntermediateObject.GetPropertyValue(StringDecoder.GetString289(), StringDecoder.GetString286(), string.Empty);
                return string.IsNullOrEmpty(type)
                       || rewriter.TableName != StringDecoder.GetString238()
                       || type != StringDecoder.GetString752() && type != StringDecoder.GetString753();
            };

            // These queries are lazy; each loop below takes a ToList snapshot before it changes
            // the sets the queries read.
            var createCandidates = createNewTasks.Where(tableFilter).OfType<IElementWriteTask>().Where(needsRewrite);
            var updateCandidates = updateTasks.Where(tableFilter).OfType<IPropertyWriteTask>();
            var deleteCandidates = deleteTasks.Where(tableFilter).OfType<IElementWriteTask>().Where(needsRewrite);

            // A create whose key matches an existing record becomes an Update of that record's id,
            // carrying the create's properties, references and owner. Otherwise its record is
            // added to the store, so a later create in this loop with the same key can become an
            // update of this new record's id.
            foreach (var createTask in createCandidates.ToList()) {
                var key = rewriter.KeyOf(createTask);

                Identifier existingId;
                if (rewriter.TryGetIdentifier(key, out existingId)) {
                    var newTask = new PropertyWriteTask(TaskType.Update, existingId, createTask.MetaInfo,
                      createTask.IntermediateObject.PropertyBag, createTask.IntermediateReferences,
                      createTask.IntermediateObjectOwnerGuid);
                    updateTasks.Add(newTask);
                    createNewTasks.Remove(createTask);
                }
                else {
                    rewriter.Store[key].Add(rewriter.RecordOf(createTask));
                }
            }

            // Only rewriters that override PropertyKeyOf can match here; the base NullKey matches
            // no record, so updates for the other tables stay as they are. A rewritten update
            // carries an empty owner guid.
            foreach (var updateTask in updateCandidates.ToList()) {
                var key = rewriter.PropertyKeyOf(updateTask);

                Identifier existingId;
                if (rewriter.TryGetIdentifier(key, out existingId)) {
                    var newTask = new PropertyWriteTask(TaskType.Update, existingId, updateTask.MetaInfo,
                      updateTask.IntermediateProperties, updateTask.IntermediateReferences, Identifier.Empty);
                    updateTasks.Add(newTask);
                    updateTasks.Remove(updateTask);
                }
            }

            // Each stored record under the delete's key produces a Delete of that record's id, and
            // the original delete is dropped. A record that some update already targets is skipped
            // and stays in the store. With records r1 and r2 where r2 is being updated, only r1 is
            // deleted. When the key has no records, the original delete is kept.
            foreach (var deleteTask in deleteCandidates.ToList()) {
                var key = rewriter.KeyOf(deleteTask);
                var handledRecords = new List<IRecord>();

                foreach (var record in rewriter.RecordsFor(key)) {
                    var existingId = Identifier.Create(record.Id);
                    var newTask = new ElementWriteTask(TaskType.Delete, existingId, deleteTask.MetaInfo,
                      deleteTask.IntermediateObject, deleteTask.IntermediateReferences, deleteTask.IntermediateObjectOwnerGuid);
                    deleteTasks.Remove(deleteTask);

                    if (!updateTasks.Any(x => x.IntermediateObjectGuid == newTask.IntermediateObjectGuid)) {
                        deleteTasks.Add(newTask);
                        handledRecords.Add(record);
                    }
                }

                // Handled records are removed after the inner loop, which reads a copy from
                // RecordsFor. List.Remove on these struct records matches by field values.
                foreach (var record in handledRecords) {
                    rewriter.Store[key].Remove(record);
                }
            }
        }

        /// <summary>
        /// For the GetString217 and GetString218 tags, the two writers' highest ids are aligned
        /// before the writer is returned; an unknown tag returns null.
        /// </summary>
        private IEaDbCache getWriter(IWriteTask task) {

            var taskType = task.MetaInfo.GetInfoTag(StringDecoder.GetString191());

            if (taskType.Equals(StringDecoder.GetString217()) || taskType.Equals(StringDecoder.GetString218())) {
                this.SetMaxIdMx();
            }
            if (_tableWriters.ContainsKey(taskType)) {
                return _tableWriters[taskType];
            }
            return null;
        }

        /// <summary>
        /// Each tag gets its own writer instance. The object and package writers are also kept in
        /// fields so SetMaxIdMx can align their id counters.
        /// </summary>
        private void InitTableWriters() {
            _tableWriters.Add(StringDecoder.GetString219(), new GuidResolvingTableWriter(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString220(), new SecondaryGuidTableWriter(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString221(), new ConstraintOwnerTableWriter(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString222(), new global::App.DataUtilities.ElementTableWriter(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString223(), new global::App.DataUtilities.PackageTableWriter(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString224(), new ForeignKeyTableWriter(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString225(), new GuidPairTableWriter(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString226(), new global::App.DataUtilities.ElementTableWriter2(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString227(), new ObjectTableWriter3(_sqlFactory));
            _objectWriter = new global::EaDbMapping.ElementTableWriter(_sqlFactory);
            _tableWriters.Add(StringDecoder.GetString217(), _objectWriter);
            _tableWriters.Add(StringDecoder.GetString228(), new OwnedItemMap(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString229(), new OwnedItemVariantMap(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString230(), new ObjectTableWriter(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString231(), new RootMap(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString232(), new AttributeTableWriter(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString233(), new PackageTableWriter2(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString234(), new ConnectorTableWriter(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString235(), new ObjectTableWriter2(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString195(), new DiagramTableWriter(_sqlFactory));
            _packageWriter = new EaDbMappingWriter(_sqlFactory);
            _tableWriters.Add(StringDecoder.GetString218(), _packageWriter);
            _tableWriters.Add(StringDecoder.GetString236(), new InitialValuesMapping(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString237(), new ConfigTableWriter(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString238(), new global::EaDbMapping.ElementTableWriter2(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString239(), new global::EaDbMapping.PackageTableWriter(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString240(), new SequencedTableWriter(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString241(), new GuidContainerMapping(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString242(), new NullableGuidMapping(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString243(), new GuidTwoResolvingMapping(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString244(), new GuidOneResolvingMapping(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString245(), new GuidMappingTableWriter(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString246(), new GuidPairMap(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString247(), new LinkMap(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString248(), new GuidRootMap(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString249(), new ReferenceMap(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString250(), new IdSequenceMap(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString251(), new ConstantStringColumnsMapping(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString252(), new AttributeTableWriter2(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString253(), new OwnerLinkTableWriter(_sqlFactory));
            _tableWriters.Add(StringDecoder.GetString254(), new ModuleTableWriter(_sqlFactory));
        }

        /// <summary>
        /// One instance of each cache is created and handed to every writer, so a value cached by
        /// one table writer is visible to all the others; concurrent dictionaries allow access from
        /// more than one thread.
        /// </summary>
        private void InitCaches() {
            var ConnectorCache = new ConcurrentDictionary<string, string>();
            var DiagramCache = new ConcurrentDictionary<string, string>();
            var ImageCache = new ConcurrentDictionary<string, string>();
            var TrxTypesCache = new ConcurrentDictionary<string, string>();
            var ReqCache = new ConcurrentDictionary<string, string>();
            var ObjectCache = new ConcurrentDictionary<string, string>();
            var PackageCache = new ConcurrentDictionary<string, string>();
            var StatusTypesCache = new ConcurrentDictionary<string, string>();
            var ScriptsCache = new ConcurrentDictionary<string, string>();
            var GenoptCache = new ConcurrentDictionary<string, Tuple<string, string>>();
            var ScenarioTypesCache = new ConcurrentDictionary<string, string>();
            var RequireTypesCache = new ConcurrentDictionary<string, string>();
            var ConstraintTypesCache = new ConcurrentDictionary<string, string>();

            foreach (var writer in _tableWriters.Values) {
                writer.ConnectorCache = ConnectorCache;
                writer.DiagramCache = DiagramCache;
                writer.ImageCache = ImageCache;
                writer.TrxTypesCache = TrxTypesCache;
                writer.ReqCache = ReqCache;
                writer.ObjectCache = ObjectCache;
                writer.PackageCache = PackageCache;
                writer.StatusTypesCache = StatusTypesCache;
                writer.ScriptsCache = ScriptsCache;
                writer.GenoptCache = GenoptCache;
                writer.ScenarioTypesCache = ScenarioTypesCache;
                writer.RequireTypesCache = RequireTypesCache;
                writer.ConstraintTypesCache = ConstraintTypesCache;
            }
        }

        /// <summary>
        /// Raises the lower of the two counters to the higher one, so both writers continue from
        /// the same maximum. Package 120 and object 95 set the object writer to 120; equal values
        /// change nothing, and if either writer is missing the method returns.
        /// </summary>
        private void SetMaxIdMx() {
            if (_packageWriter == null || _objectWriter == null) {
                return;
            }
            if (_packageWriter.MaxObjectId > _objectWriter.MaxId) {
                _objectWriter.MaxId = _packageWriter.MaxObjectId;
            }
            else if (_objectWriter.MaxId > _packageWriter.MaxObjectId) {
                _packageWriter.MaxObjectId = _objectWriter.MaxId;
            }
        }

        /// <summary>
        /// Null until the first rewriting call builds the list; reused afterwards.
        /// </summary>
        private IEnumerable<IRewriter> _rewriters;
        private IEaDbCache _packageWriter;
        private IEaDbCache _objectWriter;

        /// <summary>
        /// Groups records by key. The indexer creates an empty list for an unknown key, so reading
        /// through it also adds the key, while HasKey does not.
        /// </summary>
        private class RecordLookup {
            private readonly IDictionary<IKey, List<IRecord>> _lookups;

            public RecordLookup() {
                _lookups = new Dictionary<IKey, List<IRecord>>();
            }

            public bool HasKey(IKey key) {
                return _lookups.ContainsKey(key);
            }

            public List<IRecord> this[IKey key] {
                get {
                    if (!HasKey(key)) {
                        _lookups[key] = new List<IRecord>();
                    }
                    return _lookups[key];
                }
            }
        }

        /// <summary>
        /// Base for the rewriters: each subclass constructor fills the store from a database query,
        /// and this class looks up records by key.
        /// </summary>
        private abstract class RewriterBase : IRewriter {
            private readonly RecordLookup _store;

            public abstract string TableName {
                get;
            }

            public abstract IKey KeyOf(IElementWriteTask task);

            public abstract IRecord RecordOf(IElementWriteTask task);

            protected RewriterBase() {
                _store = new RecordLookup();
            }

            public RecordLookup Store {
                get {
                    return _store;
                }
            }

            /// <summary>
            /// The default key matches nothing, so rewriters that do not override this never
            /// rewrite update tasks.
            /// </summary>
            public virtual IKey PropertyKeyOf(IPropertyWriteTask task) {
                return new NullKey();
            }

            private bool HasKey(IKey key) {
                return Store.HasKey(key);
            }

            /// <summary>
            /// Returns a copy of the key's list without creating the key, so callers can change the
            /// store while they enumerate the result.
            /// </summary>
            public IEnumerable<IRecord> RecordsFor(IKey key) {
                var records = new List<IRecord>();
                if (HasKey(key)) {
                    foreach (var record in Store[key]) {
                        records.Add(record);
                    }
                }
                return records;
            }

            /// <summary>
            /// Returns the id of the first record in insertion order that the key matches; a record
            /// is in the bucket but still not used if Matches rejects it.
            /// </summary>
            public bool TryGetIdentifier(IKey key, out Identifier identifier) {
                foreach (var record in RecordsFor(key)) {
                    if (key.Matches(record)) {
                        identifier = Identifier.Create(record.Id);
                        return true;
                    }
                }
                identifier = null;
                return false;
            }

            /// <summary>
            /// Has reference equality only, so it never finds a bucket in the store and never
            /// matches a record.
            /// </summary>
            private class NullKey : IKey {
                public bool Matches(IRecord record) {
                    return false;
                }
            }
        }

        /// <summary>
        /// Keys terms by a guid built from the GetString250 tag and the row id. Element tasks are
        /// keyed by their object's identifier id and update tasks by their task guid.
        /// </summary>
        private class TermRewriter : RewriterBase {
            public TermRewriter(ISqlFactory sqlFactory) {
                sqlFactory.ExecuteQueryReadingFunc(StringDecoder.GetString1038(), new Action<IDataReader>(ReadRecord));
            }

            public override string TableName {
                get {
                    return StringDecoder.GetString250();
                }
            }

            private TermKey CreateKey(IElementWriteTask task) {
                return new TermKey() { TermId = task.IntermediateObject.Identifier.Id };
            }

            private TermKey CreatePropertyKey(IPropertyWriteTask task) {
                return new TermKey() { TermId = task.IntermediateObjectGuid.Id };
            }

            public override IKey KeyOf(IElementWriteTask task) {
                return CreateKey(task);
            }

            public override IKey PropertyKeyOf(IPropertyWriteTask task) {
                return CreatePropertyKey(task);
            }

            public override IRecord RecordOf(IElementWriteTask task) {
                var key = CreateKey(task);
                return new TermRecord() { Id = key.TermId };
            }

            /// <summary>
            /// Builds the key guid with the tag first and the id second; TermKey.Matches must use
            /// the same order to recognise the record.
            /// </summary>
            private void ReadRecord(IDataReader dataReader) {
                var id = dataReader[StringDecoder.GetString874()].ToInvariantString();
                var termGuid = GuidGenerator.GetGuid(new[] { StringDecoder.GetString250(), id });
                var record = new TermRecord() { Id = id };
                var key = new TermKey() { TermId = termGuid };
                Store[key].Add(record);
            }
        }

        /// <summary>
        /// Keys stereotypes by lowercased name and applies-to value, so rows and tasks that differ
        /// only in case count as the same stereotype.
        /// </summary>
        private class StereotypeRewriter : RewriterBase {
            public override string TableName {
                get {
                    return StringDecoder.GetString236();
                }
            }

            private StereotypeKey CreateKey(IElementWriteTask task) {
                string stereotype = task.IntermediateObject.GetPropertyValue(StringDecoder.GetString255(), StringDecoder.GetString286(), string.Empty).ToLowerInvariant();
                string appliesTo = task.IntermediateObject.GetPropertyValue(StringDecoder.GetString343(), StringDecoder.GetString286(), string.Empty).ToLowerInvariant();
                return new StereotypeKey() { Stereotype = stereotype, AppliesTo = appliesTo };
            }

            public override IKey KeyOf(IElementWriteTask task) {
                return CreateKey(task);
            }

            /// <summary>
            /// The record id is taken from the GetString2 property and falls back to the object's
            /// identifier id when that property is absent.
            /// </summary>
            public override IRecord RecordOf(IElementWriteTask task) {
                var key = CreateKey(task);
                return new StereotypeRecord() {
                    Id = task.IntermediateObject.GetPropertyValue(StringDecoder.GetString2(), StringDecoder.GetString286(), task.IntermediateObject.Identifier.Id),
                    Stereotype = key.Stereotype,
                    AppliesTo = key.AppliesTo
                };
            }

            public StereotypeRewriter(ISqlFactory sqlFactory) {
                sqlFactory.ExecuteQueryReadingFunc(StringDecoder.GetString1039(), new Action<IDataReader>(ReadRecord));
            }

            private void ReadRecord(IDataReader dataReader) {
                var record = new StereotypeRecord() {
                    Id = dataReader[StringDecoder.GetString2()].ToInvariantString(),
                    Stereotype = dataReader[StringDecoder.GetString255()].ToInvariantString().ToLowerInvariant(),
                    AppliesTo = dataReader[StringDecoder.GetString343()].ToInvariantString().ToLowerInvariant()
                };
                var key = new StereotypeKey() { Stereotype = record.Stereotype, AppliesTo = record.AppliesTo };
                Store[key].Add(record);
            }
        }

        /// <summary>
        /// Keys attributes by client id, name, type, behavior and supplier. A supplier equal to
        /// GetString1040 is stored as GetString27 on both the task side and the row side, so the
        /// two forms compare equal.
        /// </summary>
        private class AttributeRewriter : RewriterBase {
            public override string TableName {
                get {
                    return StringDecoder.GetString238();
                }
            }

            /// <summary>
            /// Name, client id and type default to null when missing, while behavior and supplier
            /// default to empty strings.
            /// </summary>
            private AttributeKey CreateKey(IElementWriteTask task) {
                string clientId = task.IntermediateObject.GetPropertyValue(StringDecoder.GetString296(), StringDecoder.GetString286(), null);
                string name = task.IntermediateObject.GetPropertyValue(StringDecoder.GetString170(), StringDecoder.GetString286(), null);
                string type = task.IntermediateObject.GetPropertyValue(StringDecoder.GetString289(), StringDecoder.GetString286(), null);
                string behavior = task.IntermediateObject.GetPropertyValue(StringDecoder.GetString973(), StringDecoder.GetString286(), string.Empty);
                string supplier = task.IntermediateObject.GetPropertyValue(StringDecoder.GetString975(), StringDecoder.GetString286(), string.Empty);
                return new AttributeKey() {
                    ClientId = clientId,
                    Name = name,
                    Type = type,
                    Behavior = behavior,
                    Supplier = supplier == StringDecoder.GetString1040() ? StringDecoder.GetString27() : supplier
                };
            }

            public override IKey KeyOf(IElementWriteTask task) {
                return CreateKey(task);
            }

            public override IRecord RecordOf(IElementWriteTask task) {
                var key = CreateKey(task);
                return new AttributeRecord() {
                    Id = task.IntermediateObject.Identifier.Id,
                    Name = key.Name,
                    Type = key.Type,
                    ClientId = key.ClientId,
                    Behavior = key.Behavior
                };
            }

            public AttributeRewriter(ISqlFactory sqlFactory) {
                sqlFactory.ExecuteQueryReadingFunc(StringDecoder.GetString1041(), new Action<IDataReader>(ReadRecord));
            }

            private void ReadRecord(IDataReader dataReader) {
                var record = new AttributeRecord() {
                    Id = dataReader[StringDecoder.GetString449()].ToInvariantString(),
                    Name = dataReader[StringDecoder.GetString170()].ToInvariantString(),
                    Type = dataReader[StringDecoder.GetString289()].ToInvariantString(),
                    ClientId = dataReader[StringDecoder.GetString296()].ToInvariantString(),
                    Behavior = dataReader[StringDecoder.GetString973()].ToInvariantString(),
                    Supplier = dataReader[StringDecoder.GetString975()].ToInvariantString()
                };
                var key = new AttributeKey() {
                    ClientId = record.ClientId,
                    Name = record.Name,
                    Type = record.Type,
                    Behavior = record.Behavior,
                    Supplier = record.Supplier == StringDecoder.GetString1040() ? StringDecoder.GetString27() : record.Supplier
                };
                Store[key].Add(record);
            }
        }

        /// <summary>
        /// Element and update tasks are both keyed by their task guid; stored rows are keyed by a
        /// guid built from the row id and the GetString248 tag, in that order.
        /// </summary>
        private class IdRewriter : RewriterBase {
            public override string TableName {
                get {
                    return StringDecoder.GetString248();
                }
            }

            private IdKey CreateKey(IElementWriteTask task) {
                string id = task.IntermediateObjectGuid.Id;
                return new IdKey() { Id = id };
            }

            private IdKey CreatePropertyKey(IPropertyWriteTask task) {
                string id = task.IntermediateObjectGuid.Id;
                return new IdKey() { Id = id };
            }

            public override IKey PropertyKeyOf(IPropertyWriteTask task) {
                return CreatePropertyKey(task);
            }

            public override IKey KeyOf(IElementWriteTask task) {
                return CreateKey(task);
            }

            public override IRecord RecordOf(IElementWriteTask task) {
                var key = CreateKey(task);
                return new IdRecord() { Id = key.Id };
            }

            public IdRewriter(ISqlFactory sqlFactory) {
                sqlFactory.ExecuteQueryReadingFunc(StringDecoder.GetString1042(), new Action<IDataReader>(ReadRecord));
            }

            private void ReadRecord(IDataReader dataReader) {
                var record = new IdRecord() { Id = dataReader[StringDecoder.GetString866()].ToInvariantString() };
                var recordGuid = GuidGenerator.GetGuid(new[] { record.Id, StringDecoder.GetString248() });
                var key = new IdKey() { Id = recordGuid };
                Store[key].Add(record);
            }
        }

        /// <summary>
        /// Bucket equality covers all five fields, while Matches compares only the other four with
        /// the record. Records in one bucket already share the supplier, since it is part of the
        /// key.
        /// </summary>
        private struct AttributeKey : IKey {
            public string ClientId {
                get;
                set;
            }

            public string Name {
                get;
                set;
            }

            public string Type {
                get;
                set;
            }

            public string Behavior {
                get;
                set;
            }

            /// <summary>
            /// The getter is private because only this struct's equality and hash code read the
            /// supplier.
            /// </summary>
            public string Supplier {
                private get;
                set;
            }

            public override bool Equals(object obj) {
                return obj is AttributeKey && this == (AttributeKey)obj;
            }

            /// <summary>
            /// Combines the field hashes with XOR, which is consistent with the == operator on the
            /// same five fields.
            /// </summary>
            public override int GetHashCode() {
                return ClientId.GetHashCode() ^ Name.GetHashCode() ^ Type.GetHashCode() ^ Behavior.GetHashCode() ^ Supplier.GetHashCode();
            }

            public static bool operator ==(AttributeKey p1, AttributeKey p2) {
                return p1.ClientId == p2.ClientId
                       && p1.Name == p2.Name
                       && p1.Type == p2.Type
                       && p1.Behavior == p2.Behavior
                       && p1.Supplier == p2.Supplier;
            }

            public static bool operator !=(AttributeKey p1, AttributeKey p2) {
                return !(p1 == p2);
            }

            public bool Matches(IRecord record) {
                if (!(record is AttributeRecord)) {
                    return false;
                }
                var attribute = (AttributeRecord)record;
                return attribute.ClientId == ClientId && attribute.Name == Name && attribute.Type == Type && attribute.Behavior == Behavior;
            }
        }

        /// <summary>
        /// Equality compares the stored guid. Matches rebuilds the guid from the record's raw id
        /// the same way IdRewriter.ReadRecord does.
        /// </summary>
        private struct IdKey : IKey {
            public string Id {
                get;
                set;
            }

            public override bool Equals(object obj) {
                return obj is IdKey && this == (IdKey)obj;
            }

            public override int GetHashCode() {
                return Id.GetHashCode();
            }

            public static bool operator ==(IdKey p1, IdKey p2) {
                return p1.Id == p2.Id;
            }

            public static bool operator !=(IdKey p1, IdKey p2) {
                return !(p1 == p2);
            }

            public bool Matches(IRecord record) {
                if (!(record is IdRecord)) {
                    return false;
                }
                var idRecord = (IdRecord)record;
                var recordGuid = GuidGenerator.GetGuid(new[] { idRecord.Id, StringDecoder.GetString248() });
                return recordGuid == Id;
            }
        }

        /// <summary>
        /// Equality compares the term guid; Matches rebuilds it from the record id, with the
        /// GetString250 tag first.
        /// </summary>
        private struct TermKey : IKey {
            public string TermId {
                get;
                set;
            }

            public override bool Equals(object obj) {
                return obj is TermKey && this == (TermKey)obj;
            }

            public override int GetHashCode() {
                return TermId.GetHashCode();
            }

            public static bool operator ==(TermKey p1, TermKey p2) {
                return p1.TermId == p2.TermId;
            }

            public static bool operator !=(TermKey p1, TermKey p2) {
                return !(p1 == p2);
            }

            public bool Matches(IRecord record) {
                if (!(record is TermRecord)) {
                    return false;
                }
                var term = (TermRecord)record;
                var termGuid = GuidGenerator.GetGuid(new[] { StringDecoder.GetString250(), term.Id });
                return termGuid == TermId;
            }
        }

        /// <summary>
        /// Both parts are compared with ordinal string equality; the rewriter lowercases them
        /// beforehand.
        /// </summary>
        private struct StereotypeKey : IKey {
            public string Stereotype {
                get;
                set;
            }

            public string AppliesTo {
                get;
                set;
            }

            public override bool Equals(object obj) {
                return obj is StereotypeKey && this == (StereotypeKey)obj;
            }

            public override int GetHashCode() {
                return Stereotype.GetHashCode() ^ AppliesTo.GetHashCode();
            }

            public static bool operator ==(StereotypeKey p1, StereotypeKey p2) {
                return p1.Stereotype == p2.Stereotype && p1.AppliesTo == p2.AppliesTo;
            }

            public static bool operator !=(StereotypeKey p1, StereotypeKey p2) {
                return !(p1 == p2);
            }

            public bool Matches(IRecord record) {
                if (!(record is StereotypeRecord)) {
                    return false;
                }
                var stereotype = (StereotypeRecord)record;
                return stereotype.Stereotype == Stereotype && stereotype.AppliesTo == AppliesTo;
            }
        }

        /// <summary>
        /// Value type: a copy is stored in the lookup list, and List.Remove finds it again by
        /// comparing field values.
        /// </summary>
        private struct AttributeRecord : IRecord {
            private string _id;
            public string Name;
            public string Type;
            public string ClientId;
            public string Behavior;
            public string Supplier;

            public string Id {
                get {
                    return _id;
                }
                set {
                    _id = value;
                }
            }
        }

        /// <summary>
        /// Holds the raw row id; IdKey.Matches turns it into a guid before comparing.
        /// </summary>
        private struct IdRecord : IRecord {
            public string Id {
                get;
                set;
            }
        }

        /// <summary>
        /// Holds the raw row id, which TermKey.Matches turns into a term guid.
        /// </summary>
        private struct TermRecord : IRecord {
            public string Id {
                get;
                set;
            }
        }

        /// <summary>
        /// Value type like the other records, compared field by field when removed from a list.
        /// </summary>
        private struct StereotypeRecord : IRecord {
            private string _id;
            public string Stereotype;
            public string AppliesTo;

            public string Id {
                get {
                    return _id;
                }
                set {
                    _id = value;
                }
            }
        }

        /// <summary>
        /// Contract used by the rewriting step: find a table's tasks by TableName, build keys, and
        /// look up or add records in Store.
        /// </summary>
        private interface IRewriter {
            RecordLookup Store {
                get;
            }

            string TableName {
                get;
            }

            IKey KeyOf(IElementWriteTask task);

            IKey PropertyKeyOf(IPropertyWriteTask task);

            IRecord RecordOf(IElementWriteTask task);

            IEnumerable<IRecord> RecordsFor(IKey key);

            bool TryGetIdentifier(IKey key, out Identifier identifier);
        }

        /// <summary>
        /// Id is the value that becomes the Identifier of a rewritten update or delete task.
        /// </summary>
        private interface IRecord {
            string Id {
                get;
            }
        }

        /// <summary>
        /// A key both selects a bucket through its equality and decides, through Matches, which
        /// records in that bucket count.
        /// </summary>
        private interface IKey {
            bool Matches(IRecord record);
        }
    }
}
