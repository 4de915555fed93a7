/*
 * Writes usys_system rows, registering column mappings only and no initial values. An existing row
 * is found by Guid1Id equal to the context GUID. For a new row, the GUID is mapped into Guid1Id of
 * NameOfDataTable, the table passed to the base constructor.
 */
using System.Collections.Generic;
using App.DataUtilities;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace EaDbMapping
{
    internal class ModuleTableWriter : TableWriterBase, IEaDbCache
    {
        public ModuleTableWriter(ISqlFactory sqlFactory)
            : base(sqlFactory, EaTable.usys_system.ToInvariantString())
        {
            InitMappingColumns();
        }

        private void InitMappingColumns()
        {
            AddColumn(TableReferenceConstants.Key, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.Object_GUID_True, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.Value, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.Submitter, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.Guid1, EaDbDataType.String, true);
            // Guid1Id carries GuidTypeItem as its reference name and stays as given when empty
            // instead of becoming DBNull.
            AddColumnWithReference(TableReferenceConstants.Guid1Id, EaDbDataType.String, TableReferenceConstants.GuidTypeItem, false);
        }

        protected override void ApplyMappings(TableWriterContext properties, ColumnMapList map, bool existsElement)
        {
            // The GUID is added only for a new row; an existing row already matched on Guid1Id, so
            // its key is left as it is.
            if (!existsElement)
            {
                AddGuidMapping(properties, map, NameOfDataTable, TableReferenceConstants.Guid1Id.ToInvariantString());
            }
        }
        /// <summary>
        /// The tableName argument is not used; the condition always names usys_system.
        /// </summary>
        protected override List<EaDbCondition> BuildConditions(TableWriterContext properties, string tableName)
        {
            return new List<EaDbCondition>
            {
                new EaDbCondition
                {
                    Column = TableReferenceConstants.Guid1Id,
                    Columntype = EaDbDataType.String,
                    TableName = EaTable.usys_system.ToInvariantString(),
                    Value = properties.Guids.Guid
                }
            };
        }
    }
}
