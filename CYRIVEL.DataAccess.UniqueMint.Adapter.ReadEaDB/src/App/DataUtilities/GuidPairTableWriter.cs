/*
 * Writes one row of t_diagramlinks, keyed by a t_diagram id and a t_connector id. These come from
 * the write task's owner guid and the target of its GetString333 reference. InitializeGuids
 * resolves both ids but leaves an id unset when its lookup finds nothing, instead of failing.
 * ApplyMappings then retries from the column's own value and throws DatabaseIdNotResolvedException
 * only there. BuildConditions matches existing rows on both ids, and InitializeMaxId with
 * PrepareMappings provide a key in the GetString838 column when none is mapped.
 */
using System.Collections.Generic;
using System.Linq;
using App.Text;
using EaDbMapping;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace App.DataUtilities
{
    internal class GuidPairTableWriter : TableWriterBase, IEaDbCache
    {
        /// <summary>
        /// Konstruktor, initialisiert die Tabelle mit ihren Spalten
        /// </summary>
        public GuidPairTableWriter(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_diagramlinks.ToInvariantString())
        {
            // The column set is fixed per instance, before any mapping runs.
            Initialize();
        }

        /// <summary>
        /// initialisiert die Columns und ihren Typ
        /// </summary>
        private void Initialize()
        {
            // These first two reference columns are the pair that BuildConditions filters on and
            // ApplyMappings fills from Guid1Id and Guid2Id.
            AddColumnWithReference(StringDecoder.GetString783(), EaDbDataType.Integer, StringDecoder.GetString171(),
            false);

            AddColumnWithReference(StringDecoder.GetString782(), EaDbDataType.Integer, StringDecoder.GetString324(), false);
            AddColumn(StringDecoder.GetString835(), EaDbDataType.String, false);
            AddColumn(StringDecoder.GetString770(), EaDbDataType.String, false);
            AddColumnWithReference(StringDecoder.GetString836(), EaDbDataType.Integer, StringDecoder.GetString80(), false);
            AddColumn(StringDecoder.GetString837(), EaDbDataType.String, false);
            // GetString838 is the key column that InitializeMaxId reads and PrepareMappings fills.
            AddColumn(StringDecoder.GetString838(), EaDbDataType.Integer, false);

        }

        /// <summary>
        /// Conditions für das Update bzw. was soll mit UpdateTask.Find gefunden werden
        /// </summary>
        /// <param name="props"></param>
        /// <param name="nameOfEaTable"></param>
        /// <returns></returns>
        protected override List<EaDbCondition> BuildConditions(TableWriterContext props, string nameOfEaTable)
        {
            // Both values come directly from props.Guids, and the table name is fixed, so
            // nameOfEaTable is not used.
            return new List<EaDbCondition>
            {
                new EaDbCondition
                {
                    Column = StringDecoder.GetString783(), Columntype = EaDbDataType.Integer,
                    TableName = EaTable.t_diagramlinks.ToInvariantString(), Value = props.Guids.Guid1Id
                }
                , new EaDbCondition
                {
                    Column = StringDecoder.GetString782(), Columntype = EaDbDataType.Integer,
                    TableName = EaTable.t_diagramlinks.ToInvariantString(), Value = props.Guids.Guid2Id
                }
            };
        }


        /// <summary>
        /// ermittelt anhand der Objektbeziehungen DB Ids und passt die Mapping Items an
        /// </summary>
        /// <param name="props"></param>
        /// <param name="columnMappings"></param>
        /// <param name="update"></param>
        protected override void ApplyMappings(TableWriterContext props, ColumnMapList columnMappings,
            bool update)
        {
            foreach (var columnMapping in columnMappings)
            {
                if (columnMapping.ColumnName.Equals(StringDecoder.GetString783()))
                {
                    // A cached id wins over the column value, so each lookup runs at most once per
                    // write task and column.
                    if (!string.IsNullOrEmpty(props.Guids.Guid1Id))
                    {
                        columnMapping.Value = props.Guids.Guid1Id;
                        continue;
                    }

                    // The column value is treated as a t_diagram guid and wrapped with
                    // Identifier.Create for the exception if it cannot be resolved.
                    var dbIds = ResolveDbIds(columnMapping.Value, EaTable.t_diagram);
                    var sourceObjectId = dbIds.GetId();
                    if (IsUnresolved(sourceObjectId))
                        throw new DatabaseIdNotResolvedException(EaTable.t_diagram,
                            Identifier.Create(columnMapping.Value));

                    columnMapping.Value = sourceObjectId;
                    props.Guids.Guid1Id = sourceObjectId;
                }

                else if (columnMapping.ColumnName.Equals(StringDecoder.GetString782()))
                {
                    if (!string.IsNullOrEmpty(props.Guids.Guid2Id))
                    {
                        columnMapping.Value = props.Guids.Guid2Id;
                    }
                    else
                    {               
                        // This id is resolved against t_connector, not t_object, unlike the
                        // diagram column above.
                        var dbIds = ResolveDbIds(columnMapping.Value, EaTable.t_connector);

                        var targetObjectId = dbIds.GetId();

                        if (IsUnresolved(targetObjectId))
                            throw new DatabaseIdNotResolvedException(EaTable.t_connector,
                                Identifier.Create(columnMapping.Value));

                        columnMapping.Value = targetObjectId;
                        props.Guids.Guid2Id = targetObjectId;
                    }
                }
            }
        }


        /// <summary>
        /// liest den Primary Key aus der DB
        /// </summary>
        protected override void InitializeMaxId()
        {
            MaxId = SqlFactory.GetMaxValue(NameOfDataTable, StringDecoder.GetString838());
            IsMaxIdInitialized = true;
        }


        /// <summary>
        /// Keeps a caller-supplied key; otherwise AddOracleMaxId adds one for the GetString838
        /// column.
        /// </summary>
        protected override void PrepareMappings(TableWriterContext props, ColumnMapList columnMappings)
        {
            if (!columnMappings.ContainsMapItem(StringDecoder.GetString838()))
            {
                AddOracleMaxId(columnMappings, NameOfDataTable, StringDecoder.GetString838());
            }
        }


        /// <summary>
        /// Holt die Source und Target Guids aus den Intermediate References und ermittelt ihre DB Ids
        /// </summary>
        /// <param name="props"></param>
        protected override void InitializeGuids(TableWriterContext props)
        {
            // A fresh container per call keeps ids from an earlier write task out of this one.
            props.Guids = new GuidIdContainer();
            props.Guids.Guid = props.WriteTask.IntermediateObjectGuid.Id;

            if (props.WriteTask.IntermediateObjectOwnerGuid != null)
                props.Guids.Guid1 = props.WriteTask.IntermediateObjectOwnerGuid.Id;

            // SingleOrDefault throws when more than one reference is in the GetString333 group.
            // None leaves Guid2 unset.
            var targetRef = props.WriteTask.IntermediateReferences.SingleOrDefault(r =>
                r.GroupName == StringDecoder.GetString333());

            if (targetRef != null)
            {
                props.Guids.Guid2 = targetRef.Target.Id;
            }

            // An unresolved diagram is not fatal here. Guid1Id stays empty, so ApplyMappings
            // resolves the column value instead and raises the error there if that fails too.
            var sourceIds = ResolveDbIds(props.Guids.Guid1, EaTable.t_diagram);
            if (!IsUnresolved(sourceIds.GetId()))
            {
                props.Guids.Guid1Id = sourceIds.GetId();
            }

            // The connector id follows the same rule: left unset when unresolved, so it is retried
            // in ApplyMappings.
            var targetIds = ResolveDbIds(props.Guids.Guid2, EaTable.t_connector);
            if (!IsUnresolved(targetIds.GetId()))
            {
                props.Guids.Guid2Id = targetIds.GetId();
            }
        }

        /// <summary>
        /// A missing id and the reserved value from GetString80 both mean the lookup found nothing.
        /// </summary>
        private static bool IsUnresolved(string id) => string.IsNullOrEmpty(id) || id == StringDecoder.GetString80();
    }
}
