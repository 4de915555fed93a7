/*
 * Writes t_connector rows. An existing row is found by Object_GUID_True equal to the context GUID,
 * and a new row gets the GUID mapped into that column. RoleTypeGuid arrives holding a GUID.
 * ApplyMappings resolves it to a database id, places that id in RoleType and then drops
 * RoleTypeGuid from the map.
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
    internal class ElementTableWriter2 : TableWriterBase, IEaDbCache
    {
        public ElementTableWriter2(ISqlFactory sqlFactory)
            : base(sqlFactory, EaTable.t_connector.ToInvariantString())
        {
            InitMappingColumns();
            InitInitialValues();
        }

        private void InitMappingColumns()
        {
            AddColumn(TableReferenceConstants.Object_GUID_True, EaDbDataType.String, false);
            AddColumn(TableReferenceConstants.RoleName, EaDbDataType.String, false);
            AddColumnWithDefault(TableReferenceConstants.VisibilityString, EaDbDataType.String, false, TableReferenceConstants.EmptyGuid);
            AddColumn(TableReferenceConstants.MultiplicityString, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.Qualifier, EaDbDataType.String, true);
            AddColumnWithDefault(TableReferenceConstants.Style, EaDbDataType.String, true, TableReferenceConstants.Reference);
            AddColumnWithDefault(TableReferenceConstants.Container, EaDbDataType.String, true, TableReferenceConstants.Reference);
            AddColumnWithDefault(TableReferenceConstants.IsOrdered, EaDbDataType.String, false, TableReferenceConstants.GuidTypeItemNr);
            AddColumn(TableReferenceConstants.RoleType, EaDbDataType.String, false);
            AddColumnWithDefault(TableReferenceConstants.Constraint, EaDbDataType.String, false, TableReferenceConstants.Reference);
            AddColumn(TableReferenceConstants.Navigable, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.Aggregation, EaDbDataType.String, true);
            // RoleTypeGuid uses its own name as reference name and holds the GUID that
            // ApplyMappings resolves.
            AddColumnWithReference(TableReferenceConstants.RoleTypeGuid, EaDbDataType.String, TableReferenceConstants.RoleTypeGuid, false);
        }

        private void InitInitialValues()
        {
            // This initial value is added without a table name, so its TableName stays empty.
            MappingTableInitialValues.Add(TableReferenceConstants.VisibilityString, EaDbDataType.String, TableReferenceConstants.EmptyGuid, false);
        }

        protected override List<EaDbCondition> BuildConditions(TableWriterContext properties, string tableName)
        {
            return new List<EaDbCondition>
            {
                new EaDbCondition
                {
                    Column = TableReferenceConstants.Object_GUID_True,
                    Columntype = EaDbDataType.String,
                    TableName = EaTable.t_connector.ToInvariantString(),
                    Value = properties.Guids.Guid
                }
            };
        }



        protected override void ApplyMappings(TableWriterContext properties, ColumnMapList map, bool existsElement)
        {
            if (!existsElement)
            {
                AddGuidMapping(properties, map, EaTable.t_connector.ToInvariantString(), TableReferenceConstants.Object_GUID_True);
            }
            // ContainsMapItem matches the column in any table, but GetColumn looks only in
            // NameOfDataTable. That is why mapItem can still be null here.
            if (map.ContainsMapItem(TableReferenceConstants.RoleTypeGuid))
            {
                var mapItem = map.GetColumn(NameOfDataTable, TableReferenceConstants.RoleTypeGuid);
                if (mapItem != null && !string.IsNullOrEmpty(mapItem.Value))
                {
                    // The GUID is resolved against t_connector; GetId(null) picks the id from the
                    // result.
                    var resolve = SqlFactory.ResolveDbIdsForOwnerGuid(mapItem.Value, EaTable.t_connector);
                    var id = resolve.GetId(null);

                    // When no id is found, the write stops with an exception that carries the
                    // table and the unresolved GUID.
                    if (string.IsNullOrEmpty(id))
                        throw new DatabaseIdNotResolvedException(EaTable.t_connector, Identifier.Create(mapItem.Value));

                    // The resolved id replaces the GUID in the helper item, but the item is
                    // removed below either way.
                    mapItem.Value = id;

                    if (map.ContainsMapItem(TableReferenceConstants.RoleType))
                    {
                        var mapItemTypeRef = map.GetColumn(NameOfDataTable, TableReferenceConstants.RoleType);
                        // Every occurrence of the Object_ID token in RoleType's value is replaced
                        // by UMLReference formatted with the id. A value without the token stays
                        // the same.
                        mapItemTypeRef.Value = mapItemTypeRef.Value.Replace(TableReferenceConstants.Object_ID, string.Format(TableReferenceConstants.UMLReference, id));
                    }
                }
                // Runs even when the value was empty and nothing was resolved, so RoleTypeGuid
                // never stays in the map after this method.
                if (mapItem != null) map.Remove(mapItem);
            }
        }
    }
}
