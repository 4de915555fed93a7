/*
 * Writes rows of the t_xref table through the TableWriterBase hooks. The constructor registers the
 * columns, then one initial value for GuidType. Existing rows are found by matching Guid1 to the
 * GUID in the context. The GUID is mapped into Guid1 only when no such row exists.
 */
using System.Collections.Generic;
using App.DataUtilities;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace EaDbMapping
{
    internal class ConfigTableWriter : TableWriterBase, IEaDbCache
    {
        public ConfigTableWriter(ISqlFactory sqlFactory)
            : base(sqlFactory, EaTable.t_xref.ToInvariantString())
        {
            InitMappingColumns();
            InitInitialValues();
        }

        private void InitMappingColumns()
        {
            // The trailing true is passed as useDbNullIfEmpty when the item is built with
            // ColumnMapBag-style arguments.
            AddColumn(TableReferenceConstants.Guid1, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.Object_GUID_True, EaDbDataType.String, true);
            // When Guid2 has no value, it falls back to TableReferenceConstants.EmptyGuid.
            AddColumnWithDefault(TableReferenceConstants.Guid2, EaDbDataType.String, true, TableReferenceConstants.EmptyGuid);
            // This column takes an explicit default and reference name and is not turned into
            // DBNull when empty.
            AddColumnFull(TableReferenceConstants.GuidType, EaDbDataType.String, TableReferenceConstants.GuidTypeItem, false, TableReferenceConstants.Reference);
        }

        private void InitInitialValues()
        {
            // The initial value names its table, t_xref, explicitly and registers GuidType as
            // Integer with GuidTypeItemNr.
            MappingTableInitialValues.Add(EaTable.t_xref.ToInvariantString(), TableReferenceConstants.GuidType, EaDbDataType.Integer, TableReferenceConstants.GuidTypeItemNr, false);
        }

        protected override List<EaDbCondition> BuildConditions(TableWriterContext properties, string tableName)
        {

            // The only condition compares Guid1 as a string with the context GUID, so at most that
            // key decides whether a row exists.
            var conditions = new List<EaDbCondition>
            {
                new EaDbCondition
                {
                    Column = TableReferenceConstants.Guid1,
                    Columntype = EaDbDataType.String,
                    TableName = EaTable.t_xref.ToInvariantString(),
                    Value = properties.Guids.Guid
                }
            };
            return conditions;
        }

        protected override void ApplyMappings(TableWriterContext properties, ColumnMapList map, bool existsElement)
        {
            // A row that already exists keeps its Guid1; only a new row has the GUID added to the
            // map.
            if (!existsElement)
            {
                AddGuidMapping(properties, map, EaTable.t_xref.ToInvariantString(), TableReferenceConstants.Guid1);
            }
        }
    }
}
