/*
 * Registers the element table's columns and initial mapping values with TableWriterBase, then
 * turns incoming GUID-based column values into database ids before a row is written. Columns and
 * mapping values are set up once, in the constructor. The overrides then do separate jobs:
 * BuildConditions matches a row by the context GUID, PrepareMappings adds an id column when the
 * caller gave none, InitializeMaxId reads that column's current maximum, and ApplyMappings
 * rewrites reference columns in place. Most failed owner lookups throw
 * DatabaseIdNotResolvedException, but one column is resolved only for a given meta-info tag and
 * only logs a warning when that fails.
 */
using System.Collections.Generic;
using App.Text;
using EaDbMapping;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;
using NLog;

namespace App.DataUtilities
{
    /// <summary>
    ///     Manages write operations for the element table.
    /// </summary>
    internal class ElementTableWriter : TableWriterBase, IEaDbCache
    {
        /// <summary>
        /// ElementTable names this writer's table and the table used in its row condition.
        /// OwnerTable is the lookup target for owner GUIDs. FallbackTable appears only in the
        /// exception thrown when both owner lookups fail. ReferenceTable is the lookup target for
        /// the GetString328 reference column.
        /// </summary>
        private const EaTable ElementTable   = (EaTable)18;
        private const EaTable OwnerTable     = (EaTable)1;
        private const EaTable FallbackTable  = (EaTable)5;
        private const EaTable ReferenceTable = (EaTable)6;

        /// <summary>
        /// Static, so every instance shares it. It is used only to warn when the meta-tag-dependent
        /// GetString573 column cannot be resolved.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///     Initializes a new instance of the <see cref="ElementTableWriter" /> class.
        /// </summary>
        /// <param name="sqlFactory">The SQL factory.</param>
        public ElementTableWriter(ISqlFactory sqlFactory)
            : base(sqlFactory, ElementTable.ToInvariantString())
        {
            // Both setup steps run in the constructor, after the base has been given the table
            // name. The instance is therefore fully described before any override can run.
            InitializeTableColumns();
            InitMappingTables();
        }

        private void InitializeTableColumns()
        {
            // These first three integer columns carry the reference names GetString328,
            // GetString318 and GetString319. ApplyMappings matches on those names to replace GUID
            // values with resolved ids, so renaming a reference here stops that conversion.
            AddColumnFull(StringDecoder.GetString783()          , EaDbDataType.Integer, StringDecoder.GetString328(), false, StringDecoder.GetString27());
            AddColumnFull(StringDecoder.GetString784()          , EaDbDataType.Integer, StringDecoder.GetString318(), false, StringDecoder.GetString27());
            AddColumnFull(StringDecoder.GetString785()          , EaDbDataType.Integer, StringDecoder.GetString319(), false, StringDecoder.GetString27());
            AddColumnWithDefault(StringDecoder.GetString786()   , EaDbDataType.String , false, StringDecoder.GetString27());
            AddColumnWithDefault(StringDecoder.GetString257()   , EaDbDataType.String , false, StringDecoder.GetString27());
            AddColumn(StringDecoder.GetString349()              , EaDbDataType.Integer, true);
            AddColumn(StringDecoder.GetString787()              , EaDbDataType.Integer, true);
            AddColumn(StringDecoder.GetString788()              , EaDbDataType.Integer, true);
            AddColumn(StringDecoder.GetString789()              , EaDbDataType.Integer, false);
            AddColumn(StringDecoder.GetString790()              , EaDbDataType.Integer, false);
            AddColumn(StringDecoder.GetString791()              , EaDbDataType.Integer, false);
            AddColumn(StringDecoder.GetString283()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString792()              , EaDbDataType.String , true);
            AddColumnWithDefault(StringDecoder.GetString315()   , EaDbDataType.String , true, StringDecoder.GetString27());
            AddColumn(StringDecoder.GetString793()              , EaDbDataType.String , true);
            AddColumnWithDefault(StringDecoder.GetString794()   , EaDbDataType.String , true, StringDecoder.GetString768());
            AddColumn(StringDecoder.GetString795()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString796()              , EaDbDataType.String , true);
            AddColumnWithDefault(StringDecoder.GetString797()   , EaDbDataType.String , true, StringDecoder.GetString768());
            AddColumn(StringDecoder.GetString798()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString799()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString800()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString801()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString802()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString803()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString804()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString805()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString806()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString807()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString808()              , EaDbDataType.String , true);
            // ApplyMappings recognises this column by its column name, not its reference name, and
            // passes its value through ParseOwnerKey.
            AddColumn(StringDecoder.GetString255()              , EaDbDataType.String , true);
            AddColumnWithDefault(StringDecoder.GetString809()   , EaDbDataType.String , true, StringDecoder.GetString27());
            AddColumn(StringDecoder.GetString810()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString811()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString812()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString813()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString814()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString815()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString816()              , EaDbDataType.String , true);
            AddColumnWithDefault(StringDecoder.GetString817()   , EaDbDataType.String , true, StringDecoder.GetString27());
            AddColumn(StringDecoder.GetString818()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString819()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString820()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString821()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString822()              , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString823()              , EaDbDataType.String , true);
            AddColumnWithDefault(StringDecoder.GetString824()   , EaDbDataType.String , true, StringDecoder.GetString27());
            // The following integer columns default to GetString80. ApplyMappings writes the same
            // value into an empty GetString328 reference and treats it as unresolved for owner
            // ids.
            AddColumn(StringDecoder.GetString825()              , EaDbDataType.String , false);
            AddColumnWithDefault(StringDecoder.GetString826()   , EaDbDataType.Integer, false, StringDecoder.GetString80());
            AddColumnWithDefault(StringDecoder.GetString827()   , EaDbDataType.Integer, false, StringDecoder.GetString80());
            AddColumnWithDefault(StringDecoder.GetString828()   , EaDbDataType.Integer, false, StringDecoder.GetString80());
            AddColumnWithDefault(StringDecoder.GetString829()   , EaDbDataType.Integer, false, StringDecoder.GetString80());
            AddColumnWithDefault(StringDecoder.GetString830()   , EaDbDataType.Integer, false, StringDecoder.GetString80());
            // GetString573 is the column that ApplyMappings resolves against OwnerTable, and only
            // when the task's GetString256 info tag equals GetString832.
            AddColumnWithDefault(StringDecoder.GetString573()   , EaDbDataType.String , true, StringDecoder.GetString27());
            AddColumnFull(StringDecoder.GetString573()          , EaDbDataType.String , StringDecoder.GetString330(), true, StringDecoder.GetString27());
            AddColumnWithDefault(StringDecoder.GetString574()   , EaDbDataType.String , true, StringDecoder.GetString27());
            AddColumnWithDefault(StringDecoder.GetString575()   , EaDbDataType.String , true, StringDecoder.GetString27());
            AddColumnWithDefault(StringDecoder.GetString576()   , EaDbDataType.String , true, StringDecoder.GetString27());
            AddColumnWithDefault(StringDecoder.GetString577()   , EaDbDataType.String , true, StringDecoder.GetString27());
        }

        /// <summary>
        /// Each entry is keyed by the element table name and gives a column, a type and an initial
        /// value. GetString831 and GetString170 appear only here, not in InitializeTableColumns.
        /// </summary>
        private void InitMappingTables()
        {
            MappingTableInitialValues.Add(ElementTable.ToInvariantString(), StringDecoder.GetString831(), EaDbDataType.Integer, StringDecoder.GetString756(), false);
            MappingTableInitialValues.Add(ElementTable.ToInvariantString(), StringDecoder.GetString789(), EaDbDataType.Integer, StringDecoder.GetString82() , false);
            MappingTableInitialValues.Add(ElementTable.ToInvariantString(), StringDecoder.GetString786(), EaDbDataType.String , StringDecoder.GetString27() , false);
            MappingTableInitialValues.Add(ElementTable.ToInvariantString(), StringDecoder.GetString170(), EaDbDataType.String , StringDecoder.GetString27() , false);
            MappingTableInitialValues.Add(ElementTable.ToInvariantString(), StringDecoder.GetString794(), EaDbDataType.String , StringDecoder.GetString768(), false);
            MappingTableInitialValues.Add(ElementTable.ToInvariantString(), StringDecoder.GetString797(), EaDbDataType.String , StringDecoder.GetString768(), false);
            MappingTableInitialValues.Add(ElementTable.ToInvariantString(), StringDecoder.GetString826(), EaDbDataType.Integer, StringDecoder.GetString80() , false);
            MappingTableInitialValues.Add(ElementTable.ToInvariantString(), StringDecoder.GetString827(), EaDbDataType.Integer, StringDecoder.GetString80() , false);
            MappingTableInitialValues.Add(ElementTable.ToInvariantString(), StringDecoder.GetString828(), EaDbDataType.Integer, StringDecoder.GetString80() , false);
        }

        /// <summary>
        ///     Gets the primary key.
        /// </summary>
        /// <param name="context">The write context.</param>
        /// <param name="tableName">Table name.</param>
        /// <returns>List with EA DB condition objects</returns>
        protected override List<EaDbCondition> BuildConditions(TableWriterContext context, string tableName)
        {
            // The tableName argument is ignored. The single condition always matches the
            // GetString2 column of ElementTable against context.Guids.Guid, so a row is identified
            // by its GUID alone.
            return new List<EaDbCondition>
            {
                new EaDbCondition
                {
                    Column    = StringDecoder.GetString2(),
                    Columntype= EaDbDataType.String,
                    TableName = ElementTable.ToInvariantString(),
                    Value     = context.Guids.Guid
                }
            };
        }

        /// <summary>
        ///     Modifies the columns.
        /// </summary>
        /// <param name="context">The write context.</param>
        /// <param name="columns">The columns.</param>
        /// <param name="columnGuidExists">true when EaGuid already is in ColumnMap</param>
        protected override void ApplyMappings(
            TableWriterContext context,
            ColumnMapList columns,
            bool columnGuidExists
        )
        {
            // columnGuidExists comes from the caller. When it is false, the GUID is added under
            // the GetString2 column so the written row carries the same GUID that BuildConditions
            // matches on.
            if (!columnGuidExists)
            {
                AddGuidMapping(context, columns, ElementTable.ToInvariantString(), StringDecoder.GetString2());
            }

            // Columns are changed in place. The branches are tested in order and only the first
            // match applies: the first two test ReferenceName, the last two test ColumnName.
            foreach (var columnItem in columns)
            {
                // Owner references must resolve. The code first looks them up in OwnerTable; if
                // that throws, it falls back to GetObjectIdByPackageGuid.
                if (columnItem.ReferenceName == StringDecoder.GetString318() ||
                    columnItem.ReferenceName == StringDecoder.GetString319()   )
                {
                    ResolveValue   resolveValue;
                    string         resolvedIds;
                    try
                    {
                        resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(columnItem.Value, OwnerTable);
                    }
                    catch (DatabaseIdNotResolvedException)
                    {
                        // The fallback id is wrapped in a ResolveValue with a null second
                        // argument, so the same GetId path below handles both outcomes.
                        var objectId = GetObjectIdByPackageGuid(columnItem.Value);
                        if (!string.IsNullOrEmpty(objectId))
                        {
                            resolveValue = new ResolveValue(objectId, null);
                        }
                        else
                        {
                            // This is thrown only when both the OwnerTable lookup and the
                            // package-GUID fallback fail. It reports FallbackTable with the
                            // original GUID value.
                            throw new DatabaseIdNotResolvedException(FallbackTable, (Identifier)columnItem.Value);
                        }
                    }
                    resolvedIds = resolveValue.GetId(null);
                    // A lookup that succeeds can still be rejected. For example, if GetId returns
                    // the GetString80 value, this throws with OwnerTable even though no exception
                    // came from SqlFactory.
                    if (string.IsNullOrEmpty(resolvedIds) || resolvedIds == StringDecoder.GetString80())
                    {
                        throw new DatabaseIdNotResolvedException(OwnerTable, (Identifier)columnItem.Value);
                    }
                    columnItem.Value = resolvedIds;
                }
                else if (columnItem.ReferenceName.Equals(StringDecoder.GetString328()))
                {
                    // An empty reference is not an error and becomes GetString80. A non-empty
                    // reference must resolve in ReferenceTable; any exception from the lookup
                    // itself is not caught here and propagates.
                    if (!string.IsNullOrEmpty(columnItem.Value))
                    {
                        var resolveValue  = SqlFactory.ResolveDbIdsForOwnerGuid(columnItem.Value, ReferenceTable);
                        var resolvedIds   = resolveValue.GetId(null);
                        if (string.IsNullOrEmpty(resolvedIds))
                        {
                            throw new DatabaseIdNotResolvedException(ReferenceTable, (Identifier)columnItem.Value);
                        }
                        columnItem.Value = resolvedIds;
                    }
                    else
                    {
                        columnItem.Value = StringDecoder.GetString80();
                    }
                }
                else if (columnItem.ColumnName.Equals(StringDecoder.GetString255()))
                {
                    columnItem.Value = ParseOwnerKey(columnItem.Value);
                }
                else if (columnItem.ColumnName == StringDecoder.GetString573() &&
                         context.WriteTask.MetaInfo.GetInfoTag(StringDecoder.GetString256()) == StringDecoder.GetString832() &&
                         !string.IsNullOrEmpty(columnItem.Value))
                {
                    // This branch runs only when the column is GetString573, the task's
                    // GetString256 info tag equals GetString832, and the value is non-empty.
                    // Otherwise the value is written unchanged.
                    ResolveValue   resolveValue;
                    string         resolvedIds;
                    try
                    {
                        resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(columnItem.Value, OwnerTable);
                    }
                    catch (DatabaseIdNotResolvedException e)
                    {
                        _logger.Warn(e, string.Format(StringDecoder.GetString833(),
                                                      columnItem.Value, context.WriteTask.IntermediateObjectGuid));
                        // On a failed lookup the warning records the value and the task's
                        // IntermediateObjectGuid. The loop then moves on, leaving the original
                        // GUID in the column instead of aborting the write.
                        continue;
                    }
                    resolvedIds = resolveValue.GetId(null);
                    // Unlike the owner branch, an empty result here is tolerated: the column
                    // simply keeps its incoming value.
                    if (!string.IsNullOrEmpty(resolvedIds))
                    {
                        columnItem.Value = resolvedIds;
                    }
                }
            }
        }

        /// <summary>
        ///     Method to retrieve the existing MaxId of this type/table.
        /// </summary>
        protected override void InitializeMaxId()
        {
            // MaxId is the largest GetString834 value currently in NameOfDataTable, as read
            // through SqlFactory. The flag is set only after the read returns, so a failing read
            // leaves it false.
            MaxId = SqlFactory.GetMaxValue(NameOfDataTable, StringDecoder.GetString834());
            IsMaxIdInitialized = true;
        }

        /// <summary>
        ///     Adds the predetermined id to the column map.
        /// </summary>
        /// <param name="context">The write context.</param>
        /// <param name="columns">The columns.</param>
        protected override void PrepareMappings(TableWriterContext context, ColumnMapList columns)
        {
            // An id column that the caller already supplied is kept as is. AddOracleMaxId is used
            // only when GetString834 is missing from the map.
            if (!columns.ContainsMapItem(StringDecoder.GetString834()))
            {
                AddOracleMaxId(columns, NameOfDataTable, StringDecoder.GetString834());
            }
        }
    }
}
