using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using App.Text;
using EaDbMapping;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Adapters;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace App.DataUtilities
{
    /// <summary>
    /// implements the general logic to write intermediate data to the Enterprise Architect database.
    /// </summary>
    internal abstract class TableWriterBase
    {
        /// <summary>
        /// These query texts are built once in the constructor, and each one feeds exactly one Get
        /// lookup method and its CreateGuidFor callback.
        /// </summary>
        private readonly string _constrainttypesQuery;

        private readonly string _requiretypesQuery;

        private readonly string _scenariotypesQuery;

        private readonly string _genoptQuery;

        private readonly string _trxtypesQuery;

        private readonly string _imageQuery;

        private readonly string _statustypesQuery;

        private readonly string _scriptsQuery;

        /// <summary>
        /// The logger is static, so all writer instances share it; Trace output is only produced
        /// when trace level is enabled, while failures always log at Error.
        /// </summary>
        protected static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// AddOracleMaxId calls InitializeMaxId while this is false. The base InitializeMaxId sets
        /// it, so an override that does not call the base version would run again on every call.
        /// </summary>
        protected bool IsMaxIdInitialized;

        /// <summary>
        /// Guards MaxId, MaxObjectId and IsMaxIdInitialized. C# locks are re-entrant for the same
        /// thread, so InitializeMaxId taking this lock again inside AddOracleMaxId's lock does not
        /// block.
        /// </summary>
        private readonly object _maxIdLock = new object();
        /// <summary>
        /// The separator used by SplitKeyParts; ParseOwnerKey tests for the same GetString294 value
        /// with Contains before it splits.
        /// </summary>
        private static readonly string[] RegexSplit = new[] {StringDecoder.GetString294()};

        /// <summary>
        /// Both mapping bags start empty. Derived classes fill MappingTable through the AddColumn
        /// methods, and every column added that way targets NameOfDataTable, the same table name
        /// passed to BuildConditions.
        /// </summary>
        internal TableWriterBase(ISqlFactory sqlFactory, string nameOfDataTable)
        {
            SqlFactory = sqlFactory;
            NameOfDataTable = nameOfDataTable;
            MappingTable = new ColumnMapBag();
            MappingTableInitialValues = new ColumnMapBag();

            // The escaped column name comes from GetString298, and CreateGuidForConntype reads
            // that same column from each row, so the two must stay in step; likewise GetString300,
            // GetString302 and GetString307 in the next lines match their readers.
            _constrainttypesQuery = StringDecoder.GetString297() + sqlFactory.EscapeReservedKeyWord(StringDecoder.GetString298(), StringDecoder.GetString27()) + StringDecoder.GetString299();
            _requiretypesQuery = StringDecoder.GetString297() + sqlFactory.EscapeReservedKeyWord(StringDecoder.GetString300(), StringDecoder.GetString27()) + StringDecoder.GetString301();
            _scenariotypesQuery = StringDecoder.GetString297() + sqlFactory.EscapeReservedKeyWord(StringDecoder.GetString302(), StringDecoder.GetString27()) + StringDecoder.GetString303();
            // The genopt, trx, image and scripts queries are fixed text with no escaping through
            // the factory, unlike the type queries above.
            _genoptQuery = StringDecoder.GetString304();
            _trxtypesQuery = StringDecoder.GetString305();
            _imageQuery = StringDecoder.GetString306();
            _statustypesQuery = StringDecoder.GetString297() + sqlFactory.EscapeReservedKeyWord(StringDecoder.GetString307(), StringDecoder.GetString27()) + StringDecoder.GetString308();
            _scriptsQuery = StringDecoder.GetString309();
        }

        /// <summary>
        /// Assigned only in the constructor; every insert, update, delete, commit and lookup query
        /// in this class goes through this factory.
        /// </summary>
        public ISqlFactory SqlFactory { get; private set; }

        /// <summary>
        /// Catalogue of every column this writer can fill, each with a table, type, optional
        /// default and optional ReferenceName. MapWriteProperties and MapReferences copy matching
        /// entries into a per-call list, while AddMissingMappingItems appends new columns here
        /// during writes, so the bag grows across tasks.
        /// </summary>
        protected ColumnMapBag MappingTable { get; private set; }

        /// <summary>
        /// Defaults merged into a mapping range by AddMissingInitialValues; nothing in this base
        /// class adds entries to it.
        /// </summary>
        protected ColumnMapBag MappingTableInitialValues { get; private set; }

        protected string NameOfDataTable { get; private set; }

        /// <summary>
        /// Last id handed out by AddOracleMaxId. A negative value makes AddOracleMaxId skip adding
        /// an id column for writers whose table differs from the GetString218 name.
        /// </summary>
        public int MaxId { get; set; }

        /// <summary>
        /// Last value taken from the GetString217 sequence, set only when the GetString218 writer
        /// adds an id for another table.
        /// </summary>
        public int MaxObjectId { get; set; }

        /// <summary>
        /// Package, object, diagram and connector caches map an intermediate object guid to a
        /// database id. InsertRows fills them after an autoincrement readback, and ResolveDbIds
        /// reads them and adds entries from query results.
        /// </summary>
        public ConcurrentDictionary<string, string> PackageCache { get; set; }

        public ConcurrentDictionary<string, string> ObjectCache { get; set; }

        public ConcurrentDictionary<string, string> DiagramCache { get; set; }

        /// <summary>
        /// The lookup caches from here on are keyed by a guid computed from row values in the
        /// matching CreateGuidFor callback, and are filled lazily by the Get methods.
        /// </summary>
        public ConcurrentDictionary<string, string> TrxTypesCache { get; set; }

        public ConcurrentDictionary<string, Tuple<string, string>> GenoptCache { get; set; }

        public ConcurrentDictionary<string, string> ScenarioTypesCache { get; set; }

        public ConcurrentDictionary<string, string> RequireTypesCache { get; set; }

        public ConcurrentDictionary<string, string> ConstraintTypesCache { get; set; }

        public ConcurrentDictionary<string, string> StatusTypesCache { get; set; }

        public ConcurrentDictionary<string, string> ScriptsCache { get; set; }

        public ConcurrentDictionary<string, string> ImageCache { get; set; }

        public ConcurrentDictionary<string, string> ReqCache { get; set; }

        public ConcurrentDictionary<string, string> ConnectorCache { get; set; }

        /// <summary>
        /// applies the resolved values to the mapping range, implemented by inherited classes
        /// </summary>
        protected abstract void ApplyMappings(TableWriterContext args, ColumnMapList mappingRange, bool isReferenceUpdate);

        /// <summary>
        /// provides the conditions that select the rows to write, implemented by inherited classes
        /// </summary>
        protected abstract List<EaDbCondition> BuildConditions(TableWriterContext args, string tableName);

        /// <summary>
        /// The base version only marks the ids as initialized. It is reached from AddOracleMaxId
        /// while _maxIdLock is already held.
        /// </summary>
        protected virtual void InitializeMaxId()
        {
            lock (_maxIdLock)
            {
                IsMaxIdInitialized = true;
            }
        }

        /// <summary>
        /// can be implemented by inherited classes to do some preparations before the data will be written 
        /// </summary>
        protected virtual void PrepareMappings(TableWriterContext args, ColumnMapList mappingRange)
        {
        }

        /// <summary>
        /// can be implemented by inherited classes to prepare the initial values of a mapping range
        /// </summary>
        protected virtual void PrepareInitialValues(TableWriterContext args, ColumnMapList resolvedMappingRange)
        {
        }

        /// <summary>
        /// writes the property and reference bag of an intermediate object
        /// </summary>
        public void SaveProperties(IWriteTask task)
        {
            // One context per call holds the guids, the owner guid and the list of executed
            // commands, so nothing from a previous task leaks into this one.
            var writerArgs = new TableWriterContext(task);

            try
            {
                // Guids must exist before the references are mapped, because GetWritePropertyNames
                // keeps only references whose Source matches args.Guids.Guid.
                InitializeGuids(writerArgs);

                var pTask = task as IPropertyWriteTask;
                // && binds tighter than ||, so this returns when the task is not a property task,
                // or when both its properties and its references are empty.
                if (pTask == null || pTask.IntermediateProperties.Any() == false &&
                    pTask.IntermediateReferences.Any() == false)
                {
                    return;
                }

                // Unknown columns are appended to MappingTable first so that MapWriteProperties
                // can match them below.
                AddMissingMappingItems(writerArgs);

                var props = pTask.IntermediateProperties.ToList();
                var refs = pTask.IntermediateReferences.ToList();

                // Properties go in first; MapReferences then removes any entry with the same table
                // and column before adding its own, so a reference value overrides a property
                // value.
                var mappingRange = new ColumnMapList();
                MapWriteProperties(mappingRange, props);

                MapReferences(writerArgs, mappingRange, refs);

                // Passing true tells ApplyMappings that this is a reference update rather than an
                // insert.
                ApplyMappings(writerArgs, mappingRange, true);

                List<EaDbCondition> conditions = BuildConditions(writerArgs, NameOfDataTable);

                // This overload issues one UPDATE per table in the range, each filtered by that
                // table's conditions.
                MapReferences(writerArgs, mappingRange, conditions);

                TraceExecutedCommands(writerArgs);
            }
            catch (Exception)
            {
                // Commands recorded before the failure are logged as errors, and throw; rethrows
                // the original exception with its stack trace unchanged.
                LogExecutedCommands(writerArgs);
                throw;
            }
        }

        /// <summary>
        /// Shared by the three element entry points. Guids are initialized even when the task is
        /// not an IElementWriteTask; callers treat a null result as nothing to write.
        /// </summary>
        private IElementWriteTask PrepareUpdate(TableWriterContext args)
        {
            InitializeGuids(args);

            var task = args.WriteTask as IElementWriteTask;
            if (task == null)
            {
                return null;
            }

            AddMissingMappingItems(args);

            return task;
        }

        /// <summary>
        /// writes an intermediate object with its property and reference bag
        /// </summary>
        public void SaveElement(IWriteTask task)
        {
            var writerArgs = new TableWriterContext(task);

            try
            {
                var elmtask = PrepareUpdate(writerArgs);
                if (elmtask == null)
                {
                    return;
                }

                var mappingRange = new ColumnMapList();
                // SaveElement maps the object's own property bag and then its references, and
                // finally inserts rows through MapOwnedItems rather than updating existing ones.
                MapWriteProperties(mappingRange, elmtask.IntermediateObject.PropertyBag);

                MapReferences(writerArgs, mappingRange, elmtask.IntermediateReferences.ToList());

                // This hook runs before MapOwnedItems merges defaults and inserts, so a derived
                // class can add or change items while the range is still open.
                PrepareMappings(writerArgs, mappingRange);

                MapOwnedItems(writerArgs, mappingRange);

                TraceExecutedCommands(writerArgs);
            }
            catch (Exception)
            {
                LogExecutedCommands(writerArgs);
                throw;
            }
        }

        /// <summary>
        /// writes an intermediate object with its property bag (reference bag will be ignored)
        /// </summary>
        public void SaveElementWithoutReferences(IWriteTask task)
        {
            var writerArgs = new TableWriterContext(task);

            try
            {
                // SaveElementWithoutReferences never calls MapReferences, so args.OwnerGuid stays
                // unset and GetOwnerGuid falls back to the task's owner identifier.
                IElementWriteTask elmTask = PrepareUpdate(writerArgs);

                var mappingRange = new ColumnMapList();
                if (elmTask == null)
                {
                    return;
                }

                MapWriteProperties(mappingRange, elmTask.IntermediateObject.PropertyBag);

                PrepareMappings(writerArgs, mappingRange);

                MapOwnedItems(writerArgs, mappingRange);

                TraceExecutedCommands(writerArgs);
            }
            catch (Exception)
            {
                LogExecutedCommands(writerArgs);
                throw;
            }
        }

        /// <summary>
        /// update an existing dababase row based on an intermediate object and its reference bag (property bag will be ignored)
        /// </summary>
        public void SaveReferences(IWriteTask task)
        {
            var writerArgs = new TableWriterContext(task);

            try
            {
                IElementWriteTask elmTask = PrepareUpdate(writerArgs);
                if (elmTask == null)
                {
                    return;
                }

                var mappingRange = new ColumnMapList();

                // Only references are mapped here; the property bag is ignored.
                MapReferences(writerArgs, mappingRange, elmTask.IntermediateReferences.ToList());

                ApplyMappings(writerArgs, mappingRange, true);

                // When no reference matched any column there is nothing to update, so conditions
                // are not even built.
                if (mappingRange.Any())
                {
                    List<EaDbCondition> conditions = BuildConditions(writerArgs, NameOfDataTable);

                    MapReferences(writerArgs, mappingRange, conditions);
                }

                TraceExecutedCommands(writerArgs);
            }
            catch (Exception)
            {
                LogExecutedCommands(writerArgs);
                throw;
            }
        }

        /// <summary>
        /// completes the mapping range and inserts its rows; can be overridden by inherited classes
        /// </summary>
        protected virtual void MapOwnedItems(TableWriterContext args, ColumnMapList resolvedMappingRange)
        {
            // A direct cast: the Save entry points only reach this after PrepareUpdate returned a
            // non-null IElementWriteTask. Any other caller passing a different task type gets an
            // InvalidCastException.
            IElementWriteTask elementWriteTask = (IElementWriteTask)args.WriteTask;

            // Defaults are merged before ApplyMappings(false), so the derived insert logic sees
            // the final values.
            AddMissingInitialValues(resolvedMappingRange);

            ApplyMappings(args, resolvedMappingRange, false);

            // A package writer whose task has an owner splits the range by table. It inserts the
            // package rows first, and only then prepares initial values for the object rows and
            // inserts them, so the object step runs after the package insert has been committed.
            if (NameOfDataTable.Equals(
                    EaTable.t_package.ToInvariantString(), StringComparison.OrdinalIgnoreCase) &&
                string.IsNullOrEmpty(GetOwnerGuid(args)) == false)
            {
                ColumnMapList resolvedMappingRangeTable =
                    resolvedMappingRange.GetByTableName2(EaTable.t_package.ToInvariantString());
                ColumnMapList resolvedMappingRangeObject =
                    resolvedMappingRange.GetByTableName2(EaTable.t_object.ToInvariantString());

                InsertRows(args, resolvedMappingRangeTable, elementWriteTask.IntermediateObjectGuid.Id);
                PrepareInitialValues(args, resolvedMappingRangeObject);
                InsertRows(args, resolvedMappingRangeObject, elementWriteTask.IntermediateObjectGuid.Id);
            }
            else
            {
                // Any other case inserts every table in the range in a single InsertRows call, in
                // TableNames order.
                InsertRows(args, resolvedMappingRange, elementWriteTask.IntermediateObjectGuid.Id);
            }
        }

        /// <summary>
        /// Deletes use BuildConditions for NameOfDataTable, and DeleteRows then removes rows from
        /// every table known to MappingTable.
        /// </summary>
        public void DeleteElement(IWriteTask task)
        {
            var writerArgs = new TableWriterContext(task);

            try
            {
                InitializeGuids(writerArgs);

                List<EaDbCondition> conditions = BuildConditions(writerArgs, NameOfDataTable);

                DeleteRows(writerArgs, conditions);

                TraceExecutedCommands(writerArgs);
            }
            catch (Exception)
            {
                LogExecutedCommands(writerArgs);
                throw;
            }
        }

        /// <summary>
        /// applies updates to the data store
        /// <param name="writerArgs">execution context for the current writing task</param>
        /// <param name="conditions">specifies where to apply the udpate, as list of EaDbCondition</param>
        /// <param name="mappingRange">data to apply</param>
        /// </summary>
        protected void MapReferences(TableWriterContext writerArgs, ColumnMapList mappingRange,
            List<EaDbCondition> conditions)
        {
            // One update per table in the range. Each update gets only the conditions whose
            // TableName exactly equals that table; Equals is ordinal and case-sensitive here.
            List<string> tableNames = mappingRange.TableNames;
            foreach (string tableName in tableNames)
            {
                string tableName1 = tableName;
                var mappings = new ColumnMapList();

                mappings.AddRange(mappingRange.GetByTableName(tableName1));

                EaDbCommand command = SqlFactory.Update(mappings,
                    tableName1, conditions.FindAll(c => c.TableName.Equals(tableName1)));

                // Counts the mapping items whose column and value already appear as conditions of
                // the built command. Example: a range with A='1' and B='2' and a condition A='1'
                // gives 1, which differs from 2, so the update runs; with only A='1' the count
                // equals 1 and nothing is committed.
                var nonEmptyMappings = 0;
                foreach (ColumnMapItem column in mappings)
                {
                    var col = column;
                    EaDbCondition entry = command.Conditions.FirstOrDefault(c => c.Column == col.ColumnName && c.Value == col.Value);
                    if (entry != null)
                    {
                        nonEmptyMappings++;
                    }
                }

                if (command != null && nonEmptyMappings != mappings.Count)
                {
                    // The command is recorded before Commit, so a commit that throws is still
                    // listed by LogExecutedCommands.
                    writerArgs.ExecutedCommands.Add(command);
                    SqlFactory.Commit(command);

                    // Checking IsTraceEnabled first avoids building DebugInfoShort when trace
                    // output is off.
                    if (Logger.IsTraceEnabled)
                    {
                        Logger.Trace(StringDecoder.GetString310(), command.DebugInfoShort);
                    }
                }
            }
        }

        /// <summary>
        /// Inserts one command per table in the range. A null command from SqlFactory.Insert is
        /// skipped without being recorded.
        /// </summary>
        protected void InsertRows(TableWriterContext writerArgs, ColumnMapList mappingRange, string intermediateObjectId)
        {
            List<string> tableNames = mappingRange.TableNames;

            foreach (string tableName in tableNames)
            {
                var mappings = new ColumnMapList();
                mappings.AddRange(mappingRange.GetByTableName(tableName));

                var command = SqlFactory.Insert(mappings,
                    tableName);

                if (command != null)
                {
                    writerArgs.ExecutedCommands.Add(command);
                    SqlFactory.Commit(command);
                    if (Logger.IsTraceEnabled)
                    {
                        Logger.Trace(
                            StringDecoder.GetString311() + command.DebugInfoShort);
                    }

                    // Picks the id cache by an exact, case-sensitive match of the table name
                    // against four GetString names; any other table gets no cache update.
                    ConcurrentDictionary<string, string> cache = null;
                    if (tableName == StringDecoder.GetString222())
                    {
                        cache = ConnectorCache;
                    }
                    else if (tableName == StringDecoder.GetString217())
                    {
                        cache = ObjectCache;
                    }
                    else if (tableName == StringDecoder.GetString218())
                    {
                        cache = PackageCache;
                    }
                    else if (tableName == StringDecoder.GetString227())
                    {
                        cache = DiagramCache;
                    }

                    // ReadAutoincrement takes no table or command argument, so it is called
                    // straight after this table's Commit and before the next table's insert. A
                    // null id leaves the cache unchanged.
                    if (cache != null && SqlFactory.SupportsAutoincrementReadback)
                    {
                        string id = SqlFactory.ReadAutoincrement();
                        if (id != null)
                        {
                            // AddOrUpdate overwrites any earlier id stored for the same
                            // intermediate object.
                            cache.AddOrUpdate(intermediateObjectId, id, (a, b) => id);
                        }
                    }
                }
            }

            // resolve the id of an inserted image record
            if (tableNames.Contains(EaTable.t_image.ToString()))
            {
                // The GetString249 and GetString170 column value is hashed the same way
                // CreateGuidForImageEntries hashes each row, so after the forced reload the new
                // image's key is present. If it is not found, an empty string is stored and
                // becomes ItemId.
                ColumnMapItem parentIdEntry = mappingRange.GetColumn(StringDecoder.GetString249(), StringDecoder.GetString170());
                if (parentIdEntry != null)
                {
                    string guidImg = GuidGenerator.GetGuid(StringDecoder.GetString249(), parentIdEntry.Value);
                    // forceReload re-runs the image query on every image insert. Existing keys are
                    // never replaced, so the reload only adds rows that were not yet cached.
                    string imageId = GetImageId(guidImg, true);
                    // The image id is also stored under the task's own guid, so later GetImageId
                    // calls with that guid find it without a query.
                    ImageCache[writerArgs.Guids.Guid] = imageId;
                    writerArgs.ItemId = imageId;
                }
            }

            if (tableNames.Contains(EaTable.t_script.ToString()))
            {
                // All four columns must be present. The guid is built from them in the same order
                // and with the same fifth argument as CreateGuidForScriptEntries, which is what
                // lets GetScriptId find the freshly inserted row.
                ColumnMapItem parentTypeEntry = mappingRange.GetColumn(StringDecoder.GetString242(), StringDecoder.GetString312());
                ColumnMapItem parentIdEntry = mappingRange.GetColumn(StringDecoder.GetString242(), StringDecoder.GetString313());

                ColumnMapItem dialectEntry = mappingRange.GetColumn(StringDecoder.GetString242(), StringDecoder.GetString314());
                ColumnMapItem nameEntry = mappingRange.GetColumn(StringDecoder.GetString242(), StringDecoder.GetString315());
                if (parentTypeEntry != null && parentIdEntry != null && dialectEntry != null && nameEntry !=
                    null)
                {
                    string guidScr = GuidGenerator.GetGuid(parentTypeEntry.Value, parentIdEntry.Value,
                        dialectEntry.Value, nameEntry.Value, StringDecoder.GetString242());
                    // The value returned is whatever CreateGuidForScriptEntries cached for that
                    // key, namely the GetString342 column of the row.
                    string scriptId = GetScriptId(guidScr, true);
                    ScriptsCache[writerArgs.Guids.Guid] = scriptId;
                    writerArgs.ItemId = scriptId;
                }
            }
        }

        /// <summary>
        /// Deletes data from the data store
        /// </summary>
        protected void DeleteRows(TableWriterContext writerArgs, List<EaDbCondition> conditions)
        {
            // Uses MappingTable rather than a per-call range, so every table this writer knows
            // gets a delete filtered by its own conditions.
            List<string> tableNames = MappingTable.TableNames;

            foreach (string tableName in tableNames)
            {
                string tableName1 = tableName;

                var command = SqlFactory.Delete(tableName1, conditions.FindAll(c => c.TableName.Equals(tableName1)));

                writerArgs.ExecutedCommands.Add(command);
                SqlFactory.Commit(command);
                if (Logger.IsTraceEnabled)
                {
                    Logger.Trace(
                        StringDecoder.GetString316() + command.DebugInfoShort);
                }

                // remove resolved tables with the same condition
                var newCondition = new EaDbCondition
                    {Column = StringDecoder.GetString296(), Columntype = EaDbDataType.String, Value = writerArgs.Guids.Guid};

                command = SqlFactory.Delete(EaTable.t_diagramlinks.ToInvariantString(),
                    new List<EaDbCondition> {newCondition});

                writerArgs.ExecutedCommands.Add(command);
                SqlFactory.Commit(command);
                if (Logger.IsTraceEnabled)
                {
                    Logger.Trace(
                        StringDecoder.GetString316() + command.DebugInfoShort);
                }
            }
        }

        /// <summary>
        /// Called after a successful write; it prints the full DebugInfo of each recorded command,
        /// in execution order, only at trace level.
        /// </summary>
        protected void TraceExecutedCommands(TableWriterContext writerArgs)
        {
            if (writerArgs.ExecutedCommands != null && Logger.IsTraceEnabled)
            {
                foreach (EaDbCommand command in writerArgs.ExecutedCommands)
                {
                    Logger.Trace(command.DebugInfo);
                }
            }
        }

        /// <summary>
        /// Called from every catch block before the rethrow, so the commands that ran before a
        /// failure always appear at Error level.
        /// </summary>
        protected void LogExecutedCommands(TableWriterContext writerArgs)
        {
            if (writerArgs.ExecutedCommands != null)
            {
                foreach (EaDbCommand command in writerArgs.ExecutedCommands)
                {
                    Logger.Error(command.DebugInfo);
                }
            }
        }

        /// <summary>
        /// Single quotes in the guid are doubled before it is formatted into the statement, so a
        /// quote stays inside the literal: a'b becomes a''b. A null guid formats as empty text.
        /// </summary>
        public string GetObjectIdByPackageGuid(string intermediateObjectGuid)
        {
            string objectId;

            string parameterizedWhereClause = string.Format(
                SqlFactory.ProvideSqlStatement(SqlStatements.GetObjectIdByPackageGuid, true), intermediateObjectGuid?.Replace("'", "''"));

            objectId = string.Empty;
            // The callback assigns on every row, so with several rows the last one wins; with no
            // rows the result stays an empty string.
            SqlFactory.ExecuteQueryReadingFunc(
                parameterizedWhereClause,
                r => objectId = r[StringDecoder.HP()].ToInvariantString());
            return objectId;
        }

        public string GetStatusType(string statusName)
        {
            // The query only runs while the cache is empty. If the table has no rows, the cache
            // stays empty and the query runs again on every call.
            if (StatusTypesCache.Count == 0)
            {
                SqlFactory.ExecuteQueryReadingFunc(
                    _statustypesQuery, CreateGuidForTypeEntries);
            }

            // The argument is matched against the guid keys that CreateGuidForTypeEntries computes
            // from each name, and the stored name is returned, or an empty string when the key is
            // missing.
            if (StatusTypesCache.ContainsKey(statusName))
            {
                return StatusTypesCache[statusName];
            }

            return string.Empty;
        }

        public string GetScriptId(string scriptGuid, bool forceReload = false)
        {
            // | on two bools evaluates both sides and gives the same result as ||. A forced reload
            // re-runs the query, but existing keys keep their first value, so changed rows are not
            // refreshed.
            if (ScriptsCache.Count == 0 | forceReload)
            {
                SqlFactory.ExecuteQueryReadingFunc(
                    _scriptsQuery,
                    CreateGuidForScriptEntries);
            }
            if (ScriptsCache.ContainsKey(scriptGuid))
            {
                return ScriptsCache[scriptGuid];
            }
            return string.Empty;
        }

        public string GetConstraintType(string modelName)
        {
            if (ConstraintTypesCache.Count == 0)
            {
                SqlFactory.ExecuteQueryReadingFunc(
                    _constrainttypesQuery, CreateGuidForConntype);
            }

            if (ConstraintTypesCache.ContainsKey(modelName))
            {
                return ConstraintTypesCache[modelName];
            }

            // Unlike GetStatusType and GetScriptId, the constraint, require, scenario and genopt
            // lookups return null for an unknown key, so callers must handle both forms.
            return null;
        }

        public string GetRequiredType(string modelName)
        {
            if (RequireTypesCache.Count == 0)
            {
                SqlFactory.ExecuteQueryReadingFunc(
                    _requiretypesQuery, CreateGuidForReqtype);
            }

            if (RequireTypesCache.ContainsKey(modelName))
            {
                return RequireTypesCache[modelName];
            }

            return null;
        }

        public string GetScenarioType(string modelName)
        {
            if (ScenarioTypesCache.Count == 0)
            {
                SqlFactory.ExecuteQueryReadingFunc(
                    _scenariotypesQuery, CreateGuidForScentype);
            }

            if (ScenarioTypesCache.ContainsKey(modelName))
            {
                return ScenarioTypesCache[modelName];
            }

            return null;
        }

        public Tuple<string, string> GetGenoptEntry(string OptionValue)
        {
            if (GenoptCache.Count == 0)
            {
                SqlFactory.ExecuteQueryReadingFunc(
                    _genoptQuery, CreateGuidForGenoptEntries);
            }
            if (GenoptCache.ContainsKey(OptionValue))
            {
                return GenoptCache[OptionValue];
            }
            return null;
        }

        public string GetTrxType(string name)
        {
            // The key is the GetString240 guid of each row's model name, and the value is the
            // row's description column.
            if (TrxTypesCache.Count == 0)
            {
                SqlFactory.ExecuteQueryReadingFunc(
                    _trxtypesQuery, CreateGuidForXrefTypesEntries);
            }

            if (TrxTypesCache.ContainsKey(name))
            {
                return TrxTypesCache[name];
            }

            return string.Empty;
        }

        public string GetImageId(string diagramGuid, bool forceReload = false)
        {
            // Same reload rule as GetScriptId: a forced reload adds new rows but never replaces an
            // existing key's id.
            if (ImageCache.Count == 0 | forceReload)
            {
                SqlFactory.ExecuteQueryReadingFunc(
                    _imageQuery, CreateGuidForImageEntries);
            }

            if (ImageCache.ContainsKey(diagramGuid))
            {
                return ImageCache[diagramGuid];
            }

            return string.Empty;
        }

        public string GetRequirement(string diagramGuid)
        {
            if (ReqCache.Count == 0)
            {
                // The query text is requested from the factory each time the cache is empty rather
                // than being stored in a field.
                SqlFactory.ExecuteQueryReadingFunc(
                    SqlFactory.ProvideSqlStatement(SqlStatements.ObjectRequiresTableReader, true), CreateGuidForReqEntries);
            }

            if (ReqCache.ContainsKey(diagramGuid))
            {
                return ReqCache[diagramGuid];
            }

            return string.Empty;
        }

        /// <summary>
        /// resolves EA database 'pkey', i.e. a database row can be defind by its own guid - or - 
        /// its guid plus the guid of its owner. This method resolves the owner guid.
        /// </summary>
        protected ResolveValue ResolveDbIds(string ownerGuid, EaTable pkeyOwnerTable)
        {
            // Only the object, package, diagram and connector tables have a cache; any other table
            // returns ResolveValue.Empty without querying the database.
            ResolveValue value;

            ConcurrentDictionary<string, string> cache = null;
            switch (pkeyOwnerTable)
            {
                case EaTable.t_object:
                    cache = ObjectCache;
                    break;

                case EaTable.t_package:
                    cache = PackageCache;
                    break;

                case EaTable.t_diagram:
                    cache = DiagramCache;
                    break;

                case EaTable.t_connector:
                    cache = ConnectorCache;
                    break;
            }

            if (cache != null)
            {
                string id;
                if (cache.TryGetValue(ownerGuid, out id))
                {
                    // A cached package id goes into the second constructor argument with a null
                    // first argument, while other tables use the first. Example: t_package with
                    // cached 42 gives (null, 42); t_object with 42 gives (42, null).
                    string objectId = pkeyOwnerTable == EaTable.t_package ? id : null;
                    id = pkeyOwnerTable == EaTable.t_package ? null : id;

                    value = new ResolveValue(id, objectId);
                }
                else
                {
                    // On a cache miss the factory resolves the owner. Only a non-empty result is
                    // cached, so an unresolved owner is queried again next time, and TryAdd keeps
                    // the first id if another thread cached one meanwhile.
                    value = SqlFactory.ResolveDbIdsForOwnerGuid(ownerGuid, pkeyOwnerTable);
                    if (pkeyOwnerTable == EaTable.t_package)
                    {
                        string packageId = value.GetPackageId();
                        if (!string.IsNullOrEmpty(packageId))
                        {
                            cache.TryAdd(ownerGuid, packageId);
                        }
                    }
                    else
                    {
                        string id1 = value.GetId();
                        if (!string.IsNullOrEmpty(id1))
                        {
                            cache.TryAdd(ownerGuid, id1);
                        }
                    }
                }
            }
            else
            {
                value = ResolveValue.Empty;
            }

            return value;
        }

        /// <summary>
        /// internal: builds the guid container of the current writing task
        /// </summary>
        protected virtual void InitializeGuids(TableWriterContext args)
        {
            // Virtual so derived writers can build a different container. The base version wraps
            // the task's current guid id, which AddGuidMapping may later replace on the task
            // without rebuilding this container.
            args.Guids = new GuidIdContainer(args.WriteTask.IntermediateObjectGuid.Id);
        }

        /// <summary>
        /// internal: extracts the model part from a composed key
        /// </summary>
        protected string ParseOwnerKey(string guid)
        {
            // Only the text before the first comma is used. If it contains the separator, the
            // model part is returned; for example, N<sep>M,X yields M, and a key without a
            // separator is returned up to its first comma.
            string[] values = guid.Split(new[] {','});
            if (values[0].Contains(StringDecoder.GetString294()))
            {
                string modelPart;
                SplitKeyParts(values[0], out _, out modelPart);
                return modelPart;
            }

            return values[0];
        }

        /// <summary>
        /// internal: splits a composed key into its name and model part
        /// </summary>
        internal void SplitKeyParts(string guid, out string name, out string modelPart)
        {
            // Empty tokens are dropped, so a leading separator leaves a single token, which
            // becomes the model part with the name set to GetString27. An empty input, or one made
            // only of separators, yields no tokens and tokens[0] throws IndexOutOfRangeException.
            string[] tokens = guid.Split(RegexSplit, StringSplitOptions.RemoveEmptyEntries);
            if (tokens.Length > 1)
            {
                name = tokens[0];
                modelPart = tokens[1];
            }
            else
            {
                name = StringDecoder.GetString27();
                modelPart = tokens[0];
            }
        }

        protected string GetOwnerGuid(TableWriterContext args)
        {
            // An owner guid set on the context by MapReferences takes precedence over the task's
            // owner identifier; null is returned when neither has a value.
            if (!string.IsNullOrEmpty(args.OwnerGuid))
            {
                return args.OwnerGuid;
            }

            if (args.WriteTask != null &&
                args.WriteTask.IntermediateObjectOwnerGuid != null &&
                !string.IsNullOrEmpty(args.WriteTask.IntermediateObjectOwnerGuid.Id))
            {
                return args.WriteTask.IntermediateObjectOwnerGuid.Id;
            }

            return null;
        }

        /// <summary>
        /// returns the value of the named property of the current writing task
        /// </summary>
        protected string FindPropertyValue(TableWriterContext args, string propertyName)
        {
            IEnumerable<IntermediateProperty> inProps;
            var props = args.WriteTask as IPropertyWriteTask;
            if (props != null)
            {
                IPropertyWriteTask p = props;
                inProps = p.IntermediateProperties;
            }
            else
            {
                // A task that is neither a property task nor an element task throws
                // InvalidCastException here.
                var elmntWriteTask = (IElementWriteTask)args.WriteTask;
                inProps = elmntWriteTask.IntermediateObject.PropertyBag;
            }

            // The namespace must equal GetString286 exactly and case-sensitively, while the name
            // comparison ignores case. The first match wins, and null is returned when there is
            // none.
            return inProps
                .Where(p => p.Namespace.Equals(StringDecoder.GetString286()) &&
                            p.Name.Equals(propertyName, StringComparison.OrdinalIgnoreCase))
                .Select(p => p.Value)
                .FirstOrDefault();
        }

        protected void AddMissingInitialValues(ColumnMapList mappingRange)
        {
            // Iterates MappingTable's tables, but only the five listed tables receive defaults
            // from MappingTableInitialValues.
            List<string> tableNames = MappingTable.TableNames;

            foreach (string tableName in tableNames)
            {
                if (tableName.Equals(EaTable.t_attribute.ToInvariantString()) || tableName.Equals(EaTable.t_connector.ToInvariantString()) ||
                    tableName.Equals(EaTable.t_object.ToInvariantString()) ||
                    tableName.Equals(EaTable.t_package.ToInvariantString()) ||
                    tableName.Equals(EaTable.t_operation.ToInvariantString()))
                {
                    List<ColumnMapItem> columnsBag = MappingTableInitialValues
                        .Where(d => d.TableName.Equals(tableName, StringComparison.OrdinalIgnoreCase))
                        .ToList();

                    foreach (ColumnMapItem column in columnsBag)
                    {
                        // Presence is tested by column name alone. A missing column is added with
                        // its default, while an existing one only has its value filled when it is
                        // empty.
                        if (!mappingRange.ContainsMapItem(column.ColumnName))
                        {
                            mappingRange.Add(new ColumnMapItem
                            {
                                TableName = column.TableName,
                                ColumnName = column.ColumnName,
                                ColumnType = column.ColumnType,
                                UseDbNullIfEmpty = column.UseDbNullIfEmpty,
                                Value = column.DefaultValue
                            });
                        }
                        else
                        {
                            mappingRange.UpdateItemValueIfEmpty(column.TableName, column.ColumnName, column.DefaultValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// internal: adds the unique guid of the intermediate object to the mapping range,
        /// a new guid is created if the object has none.
        /// </summary>
        protected void AddGuidMapping(TableWriterContext writerArgs, ColumnMapList mappingRange, string tableName, string columnName = "ea_guid")
        {
            string guid;
            // An empty id gets a new guid formatted with the GetString317 format string; otherwise
            // the task's own id is kept.
            if (string.IsNullOrEmpty(writerArgs.WriteTask.IntermediateObjectGuid.Id))
            {
                guid = Guid.NewGuid().ToString(StringDecoder.GetString317());
            }
            else
            {
                guid = writerArgs.WriteTask.IntermediateObjectGuid.Id;
            }

            mappingRange.Add(new ColumnMapItem
            {
                TableName = tableName,
                ColumnName = columnName,
                ColumnType = EaDbDataType.String,
                Value = guid
            });

            // The guid is written back to the task, so later steps and the caller see the same
            // value; args.Guids, built earlier by InitializeGuids, is not rebuilt here.
            writerArgs.WriteTask.IntermediateObjectGuid = Identifier.Create(guid);
        }

        /// <summary>
        /// adds unknown attributes to the mapping bag
        /// </summary>
        private void AddMissingMappingItems(TableWriterContext args)
        {
            var propmeta = new PropertyNameParts();
            var nonResolvedFixupTags = new List<string>
                {StringDecoder.GetString171(), StringDecoder.GetString318(), StringDecoder.GetString319()};

            string reftype = args.WriteTask.MetaInfo.GetInfoTag(StringDecoder.GetString320());
            string parenttype = args.WriteTask.MetaInfo.GetInfoTag(StringDecoder.GetString191());

            // Tasks with the GetString218 parent type, or either of the two listed reference
            // types, get no automatic columns.
            if (parenttype == StringDecoder.GetString218() ||
                reftype == StringDecoder.GetString321() || reftype == StringDecoder.GetString322())
            {
                return;
            }

            IEnumerable<IntermediateProperty> inProps;
            var props = args.WriteTask as IPropertyWriteTask;
            if (props != null)
            {
                IPropertyWriteTask p = props;
                inProps = p.IntermediateProperties;
            }
            else
            {
                var elmntWriteTask = (IElementWriteTask)args.WriteTask;
                inProps = elmntWriteTask.IntermediateObject.PropertyBag;
            }

            foreach (IntermediateProperty prop in inProps)
            {
                // One PropertyNameParts instance is reused, and Populate overwrites its parts for
                // each property.
                propmeta.Populate(prop);

                if (propmeta.Namespace.Equals(StringDecoder.GetString286(), StringComparison.OrdinalIgnoreCase))
                {
                    if (string.IsNullOrEmpty(propmeta.TableName))
                    {
                        propmeta.TableName = args.WriteTask.MetaInfo.GetInfoTag(StringDecoder.GetString191());
                    }

                    // With a Part present, the column name is ColumnName, the GetString323 text
                    // and Part joined together; otherwise it is the plain ColumnName.
                    string columnName = string.IsNullOrEmpty(propmeta.Part)
                        ? propmeta.ColumnName
                        : propmeta.ColumnName + StringDecoder.GetString323() + propmeta.Part;

                    // The three fixup tags are never added as columns. The existence check runs
                    // against NameOfDataTable, which is also the table AddColumn uses, so repeated
                    // tasks add each column only once.
                    if (!nonResolvedFixupTags.Contains(propmeta.ColumnName) &&
                        !MappingTable.ContainsMapItem(NameOfDataTable, columnName))
                    {
                        AddColumn(columnName, EaDbDataType.String, false);
                    }
                }
            }
        }

        protected void MapWriteProperties(ColumnMapList mappingRange,
            IEnumerable<IntermediateProperty> intermediateProps)
        {
            // Properties are selected by an ordinal namespace prefix. MappingTable entries match
            // by an exact, case-sensitive column name, and a column registered for two tables
            // receives the value for both.
            var props = intermediateProps.Where(p => p.Namespace.StartsWith(StringDecoder.GetString286(), StringComparison.Ordinal)).ToList();
            var writePropertyNames = props.Select(p => p.Name).ToList();
            List<ColumnMapItem> columnsBag = MappingTable.Where(t => writePropertyNames.Any(tt => tt == t.ColumnName)).ToList();

            foreach (ColumnMapItem item in columnsBag)
            {
                // SingleOrDefault throws InvalidOperationException if two selected properties
                // share a name. A null value leaves the column out of the range.
                var resolvedValue = props.Where(p => p.Name == item.ColumnName)
                    .Select(p => p.Value).SingleOrDefault();
                if (resolvedValue != null)
                {
                    mappingRange.Add(new ColumnMapItem
                    {
                        TableName = item.TableName,
                        ColumnName = item.ColumnName,
                        ColumnType = item.ColumnType,
                        DefaultValue = item.DefaultValue,
                        HasDefaultValue=item.HasDefaultValue,
                        UseDbNullIfEmpty = item.UseDbNullIfEmpty,
                        Value = resolvedValue
                    });
                }
            }
        }

        protected void MapReferences(TableWriterContext args, ColumnMapList mappingRange,
            List<IntermediateReference> intermediateReferences)
        {
            // GetWritePropertyNames turns the task's reference group names into MappingTable
            // reference names. The chain below reverses that mapping to find the group each value
            // comes from, so any change to one chain must be mirrored in the other.
            List<string> writePropertyNames = GetWritePropertyNames(intermediateReferences, args);
            List<ColumnMapItem> columnsBag = MappingTable.Where(t => writePropertyNames.Any(tt => tt.Equals(t.ReferenceName))).ToList();

            foreach (ColumnMapItem item in columnsBag)
            {
                string value = null;
                string gn = item.ReferenceName;
                if (gn == StringDecoder.GetString171())
                {
                    // Besides supplying the column value, the owner group sets args.OwnerGuid,
                    // which GetOwnerGuid prefers and which decides the package branch in
                    // MapOwnedItems.
                    args.OwnerGuid = value = GetValueFromScalarReferenceGroup(intermediateReferences, StringDecoder.GetString171());
                }
                else if (gn == StringDecoder.GetString324())
                {
                    value = GetValueFromScalarReferenceGroup(intermediateReferences, StringDecoder.GetString333());
                }
                else if (gn == StringDecoder.GetString318())
                {
                    value = GetValueFromScalarReferenceGroup(intermediateReferences, StringDecoder.GetString334());
                }
                else if (gn == StringDecoder.GetString319())
                {
                    value = GetValueFromScalarReferenceGroup(intermediateReferences, StringDecoder.GetString335());
                }
                else if (gn == StringDecoder.GetString325())
                {
                    value = GetValueFromScalarReferenceGroup(intermediateReferences, StringDecoder.GetString289());
                }
                else if (gn == StringDecoder.GetString326())
                {
                    value = GetValueFromCollectionReferenceGroup(intermediateReferences, StringDecoder.GetString336());
                }
                else if (gn == StringDecoder.GetString327())
                {
                    value = GetValueFromCollectionReferenceGroup(intermediateReferences, StringDecoder.GetString337());
                }
                else if (gn == StringDecoder.GetString328())
                {
                    value = GetValueFromScalarReferenceGroup(intermediateReferences, StringDecoder.GetString338());
                }
                else if (gn == StringDecoder.GetString329())
                {
                    value = GetValueFromScalarReferenceGroup(intermediateReferences, StringDecoder.GetString284());
                }
                else if (gn == StringDecoder.GetString330())
                {
                    value = GetValueFromCollectionReferenceGroup(intermediateReferences,
                        StringDecoder.GetString339());
                }
                else if (gn == StringDecoder.GetString331())
                {
                    value = GetValueFromScalarReferenceGroup(intermediateReferences, StringDecoder.GetString340());
                }
                else if (gn == StringDecoder.GetString282())
                {
                    value = GetValueFromScalarReferenceGroup(intermediateReferences, StringDecoder.GetString282());
                }
                else if (gn == StringDecoder.GetString332())
                {
                    value = GetValueFromScalarReferenceGroup(intermediateReferences, StringDecoder.GetString332());
                }

                // value stays null only when no branch matched, because the scalar helper falls
                // back to GetString27 and the collection helper returns joined text; any matched
                // item therefore replaces an earlier entry for the same table and column.
                if (value != null)
                {
                    mappingRange.RemoveAll(c => c.TableName == item.TableName && c.ColumnName == item.ColumnName);
                    mappingRange.Add(new ColumnMapItem
                    {
                        TableName = item.TableName,
                        ColumnName = item.ColumnName,
                        ColumnType = item.ColumnType,
                        ReferenceName=item.ReferenceName,
                        DefaultValue = item.DefaultValue,
                        HasDefaultValue=item.HasDefaultValue,
                        UseDbNullIfEmpty = item.UseDbNullIfEmpty,
                        Value = value
                    });
                }
            }
        }

        private static List<string> GetWritePropertyNames(List<IntermediateReference> intermediateReferences,
            TableWriterContext props)
        {
            var writePropertyNames = new List<string>();

            // Only references whose Source equals the context guid count here, while the value
            // helpers later scan every reference in the list regardless of source.
            foreach (IntermediateReference v in intermediateReferences.Where(r => r.Source.Id == props.Guids.Guid))
            {
                string gn = v.GroupName;
                if (gn == StringDecoder.GetString171())
                {
                    writePropertyNames.Add(StringDecoder.GetString171());
                }
                else if (gn == StringDecoder.GetString333())
                {
                    writePropertyNames.Add(StringDecoder.GetString324());
                }
                else if (gn == StringDecoder.GetString334())
                {
                    writePropertyNames.Add(StringDecoder.GetString318());
                }
                else if (gn == StringDecoder.GetString335())
                {
                    writePropertyNames.Add(StringDecoder.GetString319());
                }
                else if (gn == StringDecoder.GetString289())
                {
                    writePropertyNames.Add(StringDecoder.GetString325());
                }
                else if (gn == StringDecoder.GetString336())
                {
                    writePropertyNames.Add(StringDecoder.GetString326());
                }
                else if (gn == StringDecoder.GetString337())
                {
                    writePropertyNames.Add(StringDecoder.GetString327());
                }
                else if (gn == StringDecoder.GetString338())
                {
                    writePropertyNames.Add(StringDecoder.GetString328());
                }
                else if (gn == StringDecoder.GetString284())
                {
                    writePropertyNames.Add(StringDecoder.GetString329());
                }
                else if (gn == StringDecoder.GetString282())
                {
                    writePropertyNames.Add(StringDecoder.GetString282());
                }
                else if (gn == StringDecoder.GetString339())
                {
                    writePropertyNames.Add(StringDecoder.GetString330());
                }
                else if (gn == StringDecoder.GetString340())
                {
                    writePropertyNames.Add(StringDecoder.GetString331());
                }
                else if (gn == StringDecoder.GetString332())
                {
                    writePropertyNames.Add(StringDecoder.GetString332());
                }
            }

            return writePropertyNames;
        }

        /// <summary>
        /// The last non-empty target of the group wins. For example, targets A, Empty and B give B,
        /// and a group with no usable target gives GetString27.
        /// </summary>
        private static string GetValueFromScalarReferenceGroup(List<IntermediateReference> intermediateReferences, string groupName)
        {
            return intermediateReferences.Where(j => j.GroupName == groupName)
                       .Where(j => j.Target != Identifier.Empty)
                       .Select(j => j.Target.Id)
                       .LastOrDefault() ?? StringDecoder.GetString27();
        }

        /// <summary>
        /// Joins every non-empty target of the group with the GetString341 separator: A and B give
        /// A&lt;sep&gt;B, and no targets give an empty string.
        /// </summary>
        private static string GetValueFromCollectionReferenceGroup(List<IntermediateReference> intermediateReferences, string groupName)
        {
            return string.Join(StringDecoder.GetString341(),
                intermediateReferences.Where(j => j.GroupName == groupName)
                    .Where(j => j.Target != Identifier.Empty)
                    .Select(j => j.Target.Id));
        }

        /// <summary>
        /// add a value to the mapping bag used in inherited classes
        /// </summary>
        protected void AddColumn(string column, EaDbDataType type, bool mandatory)
        {
            // The mandatory flag is stored as UseDbNullIfEmpty, and no duplicate check is made;
            // AddMissingMappingItems does its own check before calling this.
            MappingTable.Add(new ColumnMapItem
            {
                TableName = NameOfDataTable,
                ColumnName = column,
                ColumnType = type,
                UseDbNullIfEmpty = mandatory,
                ReferenceName = StringDecoder.GetString27()
            });
        }

        /// <summary>
        /// add a value to the mapping bag used in inherited classes
        /// </summary>
        protected void AddColumnWithReference(string column, EaDbDataType type, string referenceName, bool bUseDbNullIfEmpty)
        {
            // Sets a ReferenceName so that MapReferences can match this column to a translated
            // reference group.
            MappingTable.Add(new ColumnMapItem
            {
                TableName = NameOfDataTable,
                ColumnName = column,
                ColumnType = type,
                UseDbNullIfEmpty = bUseDbNullIfEmpty,
                ReferenceName = referenceName
            });
        }

        /// <summary>
        /// add a value to the mapping bag used in inherited classes
        /// </summary>
        protected void AddColumnWithDefault(string column, EaDbDataType type, bool mandatory, string defaultValue)
        {
            // The default is copied onto mapped items by MapWriteProperties and MapReferences for
            // use further along.
            MappingTable.Add(new ColumnMapItem
            {
                TableName = NameOfDataTable,
                ColumnName = column,
                ColumnType = type,
                DefaultValue = defaultValue,
                UseDbNullIfEmpty = mandatory,
                ReferenceName = StringDecoder.GetString27()
            });
        }

        /// <summary>
        /// add a value to the mapping bag used in inherited classes
        /// </summary>
        protected void AddColumnFull(string column, EaDbDataType type, string referenceName, bool bUseDbNullIfEmpty, string defaultValue)
        {
            MappingTable.Add(new ColumnMapItem
            {
                TableName = NameOfDataTable,
                ColumnName = column,
                ColumnType = type,
                DefaultValue = defaultValue,
                UseDbNullIfEmpty = bUseDbNullIfEmpty,
                ReferenceName = referenceName
            });
        }

        protected void AddOracleMaxId(ColumnMapList mapping, string tableName, string colName)
        {
            // Only SqlOracleFactory gets explicit ids, and the whole sequence step runs under
            // _maxIdLock so concurrent writers sharing this instance draw distinct values.
            if (SqlFactory is SqlOracleFactory)
            {
                lock (_maxIdLock)
                {
                    if (!IsMaxIdInitialized)
                    {
                        InitializeMaxId();
                    }

                    var oraFactory = SqlFactory as SqlOracleFactory;

                    // The GetString218 writer draws from the GetString218 sequence for its own
                    // table and from the GetString217 sequence for any other table, keeping the
                    // two counters in MaxId and MaxObjectId.
                    if (NameOfDataTable.Equals(StringDecoder.GetString218()))
                    {
                        int id;
                        if (tableName.Equals(StringDecoder.GetString218()))
                        {
                            MaxId = oraFactory.GetNextSequenceValue(StringDecoder.GetString218());
                            id = MaxId;
                        }
                        else
                        {
                            MaxObjectId = oraFactory.GetNextSequenceValue(StringDecoder.GetString217());
                            id = MaxObjectId;
                        }

                        mapping.Add(new ColumnMapItem
                        {
                            TableName = tableName,
                            ColumnName = colName,
                            ColumnType = EaDbDataType.Integer,
                            UseDbNullIfEmpty = false,
                            Value = id.ToInvariantString()
                        });
                    }
                    else
                    {
                        if (MaxId < 0)
                        {
                            return;
                        }

                        int id = oraFactory.GetNextSequenceValue(NameOfDataTable);
                        // A sequence result of -1 falls back to counting up from the last id: with
                        // MaxId at 10 and -1 returned, MaxId becomes 11 and the column gets 11.
                        MaxId = id == -1 ? (MaxId + 1) : id;

                        mapping.Add(new ColumnMapItem
                        {
                            TableName = tableName,
                            ColumnName = colName,
                            ColumnType = EaDbDataType.Integer,
                            UseDbNullIfEmpty = false,
                            Value = MaxId.ToInvariantString()
                        });
                    }
                }
            }
        }

        /// <summary>
        /// The CreateGuidFor callbacks run once per row of their query. ContainsKey followed by
        /// TryAdd keeps the first row for a repeated key, so later duplicates are ignored.
        /// </summary>
        private void CreateGuidForTypeEntries(IDataReader r)
        {
            string name = r[StringDecoder.GetString307()].ToInvariantString();
            // The guid is computed case-insensitively, so names that differ only in case share one
            // key, and the first such name is the one cached.
            string guid =
                GuidGenerator.GetCaseInsensitiveGuid(name,
                    StringDecoder.GetString241());
            if (!StatusTypesCache.ContainsKey(guid))
            {
                StatusTypesCache.TryAdd(guid, name);
            }
        }

        private void CreateGuidForScriptEntries(IDataReader r)
        {
            string itemObjectType =
                r[StringDecoder.GetString312()].ToInvariantString();
            string itemObjectId =
                r[StringDecoder.GetString313()].ToInvariantString();
            string itemDialect =
                r[StringDecoder.GetString314()].ToInvariantString();
            string itemName =
                r[StringDecoder.GetString315()].ToInvariantString();
            string itemScript =
                r[StringDecoder.GetString342()].ToInvariantString();

            // The argument order and the GetString242 suffix must match the guid built in
            // InsertRows for new script rows, or lookups after an insert miss.
            string scriptGuid = GuidGenerator.GetGuid(itemObjectType, itemObjectId, itemDialect,
                itemName, StringDecoder.GetString242());
            if (!ScriptsCache.ContainsKey(scriptGuid))
            {
                ScriptsCache.TryAdd(scriptGuid, itemScript);
            }
        }

        private void CreateGuidForConntype(IDataReader r)
        {
            // Reads the column by ordinal lookup; this gives the same value as indexing by name as
            // the other callbacks do.
            string name = r[r.GetOrdinal(StringDecoder.GetString298())].ToInvariantString();
            string guid =
                GuidNameHelper.GuidForTertiaryKey(name);

            if (!ConstraintTypesCache.ContainsKey(guid))
            {
                ConstraintTypesCache.TryAdd(guid, name);
            }
        }

        private void CreateGuidForReqtype(IDataReader r)
        {
            string name = r[StringDecoder.GetString300()].ToInvariantString();
            string guid =
                GuidNameHelper.GuidForSecondaryKey(name);

            if (!RequireTypesCache.ContainsKey(guid))
            {
                RequireTypesCache.TryAdd(guid, name);
            }
        }

        private void CreateGuidForScentype(IDataReader r)
        {
            string name = r[StringDecoder.GetString302()].ToInvariantString();
            string guid =
                GuidNameHelper.GuidForPrimaryKey(name);

            if (!ScenarioTypesCache.ContainsKey(guid))
            {
                ScenarioTypesCache.TryAdd(guid, name);
            }
        }

        private void CreateGuidForGenoptEntries(IDataReader r)
        {
            string name = r[StringDecoder.GetString343()].ToInvariantString();
            string description = r[StringDecoder.GetString344()].ToInvariantString();

            // The key comes from the prefixed name combined with the description, and the value
            // keeps both raw fields as a tuple.
            string guidNv = GuidNameHelper.ResolvePrefixedName(name, description);
            string guid = GuidNameHelper.ComputeGuid(guidNv);

            if (!GenoptCache.ContainsKey(guid))
            {
                GenoptCache.TryAdd(guid, Tuple.Create(name, description));
            }
        }

        private void CreateGuidForXrefTypesEntries(IDataReader r)
        {
            string modelName =
                r[StringDecoder.GetString345()].ToInvariantString();
            string description =
                r[StringDecoder.GetString346()].ToInvariantString();

            string id = GuidGenerator.GetGuid(modelName, StringDecoder.GetString240());
            if (!TrxTypesCache.ContainsKey(id))
            {
                TrxTypesCache.TryAdd(id, description);
            }
        }

        private void CreateGuidForImageEntries(IDataReader r)
        {
            string imageId =
                r[StringDecoder.GetString347()].ToInvariantString();
            string name =
                r[StringDecoder.GetString170()].ToInvariantString();

            // Each image is cached under two keys, one derived from its id and one from its name,
            // both pointing to the image id, so GetImageId accepts either form.
            string id1 = GuidGenerator.GetGuid(StringDecoder.GetString249(), imageId);
            string id2 = GuidGenerator.GetGuid(StringDecoder.GetString249(),
                name);
            if (!ImageCache.ContainsKey(id1))
            {
                ImageCache.TryAdd(id1, imageId);
            }

            if (!ImageCache.ContainsKey(id2))
            {
                ImageCache.TryAdd(id2, imageId);
            }
        }

        private void CreateGuidForReqEntries(IDataReader r)
        {
            string itemObjectType = r[StringDecoder.GetString348()].ToInvariantString();
            string itemObjectId = r[StringDecoder.GetString349()].ToInvariantString();
            string itemName = r[StringDecoder.GetString2()].ToInvariantString();
            string itemMetatypes = r[StringDecoder.GetString300()].ToInvariantString();

            // The key combines name, metatype and object id in that order, and the value is the
            // row's GetString348 column.
            string id = GuidGenerator.GetGuid(itemName, itemMetatypes, itemObjectId);
            if (!ReqCache.ContainsKey(id))
            {
                ReqCache.TryAdd(id, itemObjectType);
            }
        }
    }
}
