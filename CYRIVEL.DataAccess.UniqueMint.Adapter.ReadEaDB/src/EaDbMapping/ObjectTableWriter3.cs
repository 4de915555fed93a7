/*
 * Writes one row of t_diagram, matched by the write task's own guid in the GetString2 column. On
 * insert, ApplyMappings first adds that guid mapping. It then turns guids in reference columns
 * into database ids: the owner (tried in t_package, then t_object), an optional t_object reference
 * that falls back to the GetString80 value, and guid patterns inside one text column. Two compiled
 * regexes replace those patterns with t_object and t_connector ids. The GetString839 column is the
 * primary key, added by PrepareMappings through AddOracleMaxId when the caller did not map it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using App.DataUtilities;
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;
using NLog;
using System;

namespace EaDbMapping
{
    internal class ObjectTableWriter3 : TableWriterBase, IEaDbCache
    {
        /// <summary>
        /// Declared with new so this class logs through its own class-named NLog logger instead of
        /// the base one.
        /// </summary>
        private new static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Both patterns are compiled once, shared by all instances, and applied in ApplyMappings
        /// with objects first and connectors second.
        /// </summary>
        private static readonly Regex ObjectIdRegex = new Regex(StringDecoder.GetString864(), RegexOptions.Compiled);

        private static readonly Regex ConnectorIdRegex = new Regex(StringDecoder.GetString865(), RegexOptions.Compiled);

        public ObjectTableWriter3(ISqlFactory sqlFactory) : base(sqlFactory,
            EaTable.t_diagram.ToInvariantString())
        {
            Initialize();
        }

        /// <summary>
        /// initialisiert die Spalten und ihren Typ
        /// </summary>
        private void Initialize()
        {
            AddColumnWithReference(StringDecoder.GetString846(), EaDbDataType.Integer, StringDecoder.GetString171(), false);

            // The default is the GetString80 value, which ApplyMappings also writes when this
            // column's mapping is empty.
            AddColumnFull(StringDecoder.GetString847(), EaDbDataType.Integer, StringDecoder.GetString332(), false,
                StringDecoder.GetString80());
            AddColumn(StringDecoder.GetString255(), EaDbDataType.String, false);
            AddColumnWithDefault(StringDecoder.GetString848(), EaDbDataType.String, false, StringDecoder.GetString27());
            AddColumnWithReference(StringDecoder.GetString766(), EaDbDataType.Integer, StringDecoder.GetString849(), true);
            AddColumn(StringDecoder.GetString850(), EaDbDataType.Integer, true);
            AddColumn(StringDecoder.GetString851(), EaDbDataType.Integer, true);
            AddColumnWithReference(StringDecoder.GetString852(), EaDbDataType.Integer, StringDecoder.GetString27(), true);

            AddColumnWithReference(StringDecoder.GetString853(), EaDbDataType.Integer, StringDecoder.GetString756(), false);
            AddColumnWithReference(StringDecoder.GetString854(), EaDbDataType.Integer, StringDecoder.GetString756(), false);
            AddColumnWithReference(StringDecoder.GetString855(), EaDbDataType.Integer, StringDecoder.GetString756(), false);
            AddColumnWithReference(StringDecoder.GetString856(), EaDbDataType.Integer, StringDecoder.GetString756(), false);
            AddColumnWithReference(StringDecoder.GetString857(), EaDbDataType.Integer, StringDecoder.GetString756(), false);
            AddColumnWithReference(StringDecoder.GetString858(), EaDbDataType.Integer, StringDecoder.GetString80(), false);
            AddColumnWithReference(StringDecoder.GetString859(), EaDbDataType.Integer, StringDecoder.GetString80(), false);

            // Both date columns default to GetString378, and ApplyMappings writes the same value
            // for an empty mapping.
            AddColumnWithDefault(StringDecoder.GetString860(), EaDbDataType.DateTime, false, StringDecoder.GetString378());
            AddColumnWithDefault(StringDecoder.GetString861(), EaDbDataType.DateTime, false, StringDecoder.GetString378());
        }

        /// <summary>
        /// Requires props.Guids to be set. Matching uses only the object guid in the GetString2
        /// string column; nameOfEaTable is not used.
        /// </summary>
        protected override List<EaDbCondition> BuildConditions(TableWriterContext props, string nameOfEaTable)
        {
            return new List<EaDbCondition>
            {
                new EaDbCondition
                {
                    Column = StringDecoder.GetString2(), Columntype = EaDbDataType.String,
                    TableName = EaTable.t_diagram.ToInvariantString(), Value = props.Guids.Guid
                }
            };
        }

        /// <summary>
        /// ermittelt bestehende Datenbank Ids 
        /// </summary>
        /// <param name="props"></param>
        /// <param name="columnMappings"></param>
        /// <param name="update">ist es ein update Vorgang, wenn nein wird die Guid gemappt</param>
        protected override void ApplyMappings(TableWriterContext props, ColumnMapList columnMappings,
            bool update)
        {
            // The guid column is mapped only for inserts; on update the same guid is already the
            // match condition.
            if (!update)
            {
                AddGuidMapping(props, columnMappings, EaTable.t_diagram.ToInvariantString(), StringDecoder.GetString2());
            }

            foreach (var columnMapping in columnMappings)
            {
                // This column is resolved through t_diagram only when its value starts with
                // GetString134; any other value passes through unchanged.
                if (columnMapping.ColumnName.Equals(StringDecoder.GetString839()) &&
                    columnMapping.Value.StartsWith(StringDecoder.GetString134(), StringComparison.Ordinal))
                {
                    var dbIds = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapping.Value, EaTable.t_diagram);
                    columnMapping.Value = dbIds.GetId();
                }
                else if (columnMapping.ColumnName.Equals(StringDecoder.GetString846()))
                {
                    // The catch has no filter, so any failure of the t_package attempt, including
                    // from GetPackageId, leads to the t_object attempt, whose failure propagates.
                    // Both paths store GetPackageId rather than GetId.
                    ResolveValue dbIds = null;
                    try
                    {
                        dbIds = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapping.Value,
                            EaTable.t_package);
                        columnMapping.Value = dbIds.GetPackageId();
                    }
                    catch
                    {
                        dbIds = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapping.Value,
                            EaTable.t_object);

                        columnMapping.Value = dbIds.GetPackageId();
                    }
                }
                else if (columnMapping.ColumnName.Equals(StringDecoder.GetString847()))
                {
                    // An empty reference is not looked up and becomes the GetString80 value.
                    if (!string.IsNullOrEmpty(columnMapping.Value))
                    {
                        var dbIds = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapping.Value,
                            EaTable.t_object);
                        columnMapping.Value = dbIds.GetId();
                    }
                    else
                        columnMapping.Value = StringDecoder.GetString80();
                }
                else if (!columnMapping.ColumnName.Equals(StringDecoder.GetString255()))
                {
                    if (columnMapping.ColumnName.Equals(StringDecoder.GetString860()) ||
                        columnMapping.ColumnName.Equals(StringDecoder.GetString861()))
                    {
                        if (string.IsNullOrEmpty(columnMapping.Value))
                        {
                            columnMapping.Value = StringDecoder.GetString378();
                        }
                    }
                    else if (columnMapping.ColumnName.Equals(StringDecoder.GetString283()) &&
                             !string.IsNullOrEmpty(columnMapping.Value) && columnMapping.Value.Contains(StringDecoder.GetString862()))
                    {
                        // Each object-pattern match is replaced by its t_object id. The connector
                        // pass then scans this already rewritten text, so it must run second.
                        var objectIdsChanged = ObjectIdRegex.Replace(columnMapping.Value,
                            (Match m) => ResolveIdOrNull(m.Value, EaTable.t_object, props));

                        var connectorIdsChanged = ConnectorIdRegex.Replace(objectIdsChanged,
                            (Match m) => ResolveIdOrNull(m.Value, EaTable.t_connector, props));

                        columnMapping.Value = connectorIdsChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Resolves one regex match for the evaluators above. An unresolved guid is logged as a
        /// warning with the table, the guid and the written object's guid, and null is returned so
        /// the rest of the text is still processed. Other exception types propagate.
        /// </summary>
        private string ResolveIdOrNull(string guid, EaTable table, TableWriterContext props)
        {
            try
            {
                var dbIds = SqlFactory.ResolveDbIdsForOwnerGuid(guid, table);

                var dbId = dbIds.GetId();
                return dbId;
            }
            catch (DatabaseIdNotResolvedException ex)
            {
                _logger.Warn(ex,
                    String.Format(StringDecoder.GetString863(), table, guid,
                        props.WriteTask.IntermediateObjectGuid));
                return null;
            }
        }


        /// <summary>
        /// liest den Primary Key aus der DB
        /// </summary>
        protected override void InitializeMaxId()
        {
            // MaxId comes from the GetString839 column, the same column that PrepareMappings
            // fills.
            MaxId = SqlFactory.GetMaxValue(NameOfDataTable, StringDecoder.GetString839());
            IsMaxIdInitialized = true;
        }


        /// <summary>
        /// A mapped key is kept; only when GetString839 is absent does AddOracleMaxId add one.
        /// </summary>
        protected override void PrepareMappings(TableWriterContext props, ColumnMapList columnMappings)
        {
            if (!columnMappings.ContainsMapItem(StringDecoder.GetString839()))
            {
                AddOracleMaxId(columnMappings, NameOfDataTable, StringDecoder.GetString839());
            }

        }
    }
}
