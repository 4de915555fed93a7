/*
 * Maps rows of the package table, keyed by the entity's guid. Besides its columns, it registers
 * one initial value in MappingTableInitialValues, and it takes its numeric id from the base max-id
 * mechanism. ApplyMappings writes the guid unless initial values are skipped. It then requires
 * every owner-column value to resolve to a database id in the object table and throws if one does
 * not.
 */
using System.Collections.Generic;
using App.DataUtilities;
using App.Text;
 using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions;
 using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
 using CYRIVEL.DataAccess.UniqueMint.Contracts;
 using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
 using CYRIVEL.DataModels.EaDb;

namespace EaDbMapping
{
    internal class RootMap : TableWriterBase, IEaDbCache
    {
        public RootMap(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_package.ToInvariantString())
        {
            Setup();
            // Initial values go into MappingTableInitialValues, a separate list from the columns
            // registered by Setup.
            SetupInitialValues();
        }

        private void Setup()
        {
            AddColumn(StringDecoder.gc(), EaDbDataType.String, true);
            AddColumn(StringDecoder.GetString315(), EaDbDataType.String, true);
            AddColumn(StringDecoder.Hy(), EaDbDataType.String, true);
            AddColumnWithReference(StringDecoder.HP(), EaDbDataType.Integer, StringDecoder.GetString171(), false);
        }

        private void SetupInitialValues()
        {
            MappingTableInitialValues.Add(StringDecoder.Hz(), EaDbDataType.String, StringDecoder.HU(), false);
        }

        protected override List<EaDbCondition> BuildConditions(TableWriterContext entity, string dataTableName)
        {
            return new List<EaDbCondition>
                {
                    new EaDbCondition
                        {
                            // The guid condition uses the same column that AddGuidMapping fills in
                            // ApplyMappings.
                            Column = StringDecoder.GetString2(),
                            Columntype = EaDbDataType.String,
                            TableName = EaTable.t_package.ToInvariantString(),
                            Value = entity.Guids.Guid
                        }
                };
        }

        protected override void ApplyMappings(TableWriterContext entity, ColumnMapList columnMapList, bool skipInitialPackageValues)
        {
            if (!skipInitialPackageValues)
            {
                // When initial values are skipped, no guid is mapped, but the owner conversion
                // below still runs.
                AddGuidMapping(entity, columnMapList, EaTable.t_package.ToInvariantString(), StringDecoder.GetString2());
            }

            // We finally need to know the id
            foreach (ColumnMapItem item in columnMapList)
            {
                // Each owner-column item is resolved without the prefix check or the empty
                // fallback that the attribute and operation maps use. Whatever value the item
                // holds is treated as an owner guid.
                if (item.ColumnName.Equals(StringDecoder.HP()))
                {
                    ResolveValue ownerId = SqlFactory.ResolveDbIdsForOwnerGuid(item.Value, EaTable.t_object);
                    string parentId = ownerId.GetId(null);
                    // A null or empty id stops the write with DatabaseIdNotResolvedException,
                    // which names the object table and the unresolved value. Only a non-empty id
                    // replaces the item's value.
                    if (string.IsNullOrEmpty(parentId))
                    {
                        throw new DatabaseIdNotResolvedException(EaTable.t_object, Identifier.Create(item.Value));
                    }
                    item.Value = parentId;
                }
            }
        }

        protected override void InitializeMaxId()
        {
            // The maximum comes from an id column that Setup does not register; PrepareMappings is
            // what adds that column to the map list.
            MaxId = SqlFactory.GetMaxValue(NameOfDataTable, StringDecoder.hA());
            IsMaxIdInitialized = true;
        }

        protected override void PrepareMappings(TableWriterContext entity, ColumnMapList columnMapList)
        {
            // An id already present in the map list is kept; a generated id is added only when it
            // is missing.
            if (!columnMapList.ContainsMapItem(StringDecoder.hA()))
            {
                AddOracleMaxId(columnMapList, NameOfDataTable, StringDecoder.hA());
            }
        }
    }
}
