/*
 * Writes t_stereotypes rows with two mapped columns and changes no mappings. The match uses the
 * TypeRef value found in the context rather than the GUID.
 */
using System.Collections.Generic;
using App.DataUtilities;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace EaDbMapping
{
    internal class OwnerLinkTableWriter : TableWriterBase, IEaDbCache
    {
        public OwnerLinkTableWriter(ISqlFactory sqlFactory)
            : base(sqlFactory, EaTable.t_stereotypes.ToInvariantString())
        {
            InitMappingColumns();
        }

        private void InitMappingColumns()
        {
            // TypeRef is both written and used to find an existing row; it stays as given when
            // empty instead of becoming DBNull.
            AddColumn(TableReferenceConstants.TypeRef, EaDbDataType.String, false);
            AddColumn(TableReferenceConstants.Value, EaDbDataType.String, true);
        }

        /// <summary>
        /// Left empty on purpose: no GUID mapping is added here, even for new rows.
        /// </summary>
        protected override void ApplyMappings(TableWriterContext properties, ColumnMapList map, bool existsElement)
        {
        }

        protected override List<EaDbCondition> BuildConditions(TableWriterContext properties, string tableName)
        {
            // A stereotype row is identified by its type reference, so the value comes from the
            // context's properties.
            var typeReference = FindPropertyValue(properties, TableReferenceConstants.TypeRef);

            return new List<EaDbCondition>
            {
                new EaDbCondition
                {
                    Column = TableReferenceConstants.TypeRef,
                    Columntype = EaDbDataType.String,
                    TableName = EaTable.t_stereotypes.ToInvariantString(),
                    Value = typeReference
                }
            };
        }
    }
}
