/*
 * Writes t_objectproperties rows keyed by the numeric GpId. BuildConditions may swap the context's
 * GUID container for one that carries a Guid1Id looked up from the GUID, and that Guid1Id is then
 * compared with GpId. If no GpId was mapped, PrepareMappings adds one based on the table's maximum
 * GpId, which InitializeMaxId reads once.
 */
using System.Collections.Generic;
using App.DataUtilities;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace EaDbMapping
{
    internal class SequencedTableWriter : TableWriterBase, IEaDbCache
    {
        public SequencedTableWriter(ISqlFactory sqlFactory)
            : base(sqlFactory, EaTable.t_objectproperties.ToInvariantString())
        {
            InitMappingColumns();
        }

        private void InitMappingColumns()
        {
            AddColumn(TableReferenceConstants.Value, EaDbDataType.String, true);
            // GpId is mapped as Double here, while the condition below compares it as Integer.
            AddColumn(TableReferenceConstants.GpId, EaDbDataType.Double, true);
            AddColumn(TableReferenceConstants.Object_GUID_True, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.Submitter, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.Guid1, EaDbDataType.String, true);

        }
        protected override void ApplyMappings(TableWriterContext properties, ColumnMapList map, bool existsElement)
        {
        }
        protected override List<EaDbCondition> BuildConditions(TableWriterContext properties, string tableName)
        {
            // When the lookup returns nothing, Guids is left unchanged and its existing Guid1Id is
            // used in the condition.
            var guid = GetTrxType(properties.Guids.Guid);
            if (!string.IsNullOrEmpty(guid))
            {
                // The new container replaces the one in the context, so later users of the same
                // context see it. Only the GUID and the looked-up Guid1Id are passed in.
                properties.Guids = new GuidIdContainer(properties.Guids.Guid) { Guid1Id = guid };
            }

            return new List<EaDbCondition>
            {
                new EaDbCondition
                {
                    Column = TableReferenceConstants.GpId,
                    Columntype = EaDbDataType.Integer,
                    TableName = EaTable.t_objectproperties.ToInvariantString(),
                    Value = properties.Guids.Guid1Id
                }
            };
        }

        protected override void InitializeMaxId()
        {
            // IsMaxIdInitialized is set only after the read succeeds, so a failed read leaves it
            // false.
            MaxId = SqlFactory.GetMaxValue(NameOfDataTable, TableReferenceConstants.GpId);
            IsMaxIdInitialized = true;
        }

        protected override void PrepareMappings(TableWriterContext properties, ColumnMapList map)
        {
            // A GpId supplied by the caller takes precedence; a generated one is used only when
            // the column is absent.
            if (!map.ContainsMapItem(TableReferenceConstants.GpId))
            {
                AddOracleMaxId(map, NameOfDataTable, TableReferenceConstants.GpId);
            }
        }
    }
}
