/*
 * Maps rows of the connector-types table, found by the intermediate object's guid rather than by
 * entity.Guids. It needs no mapping setup. Its numeric id column comes from the base max-id
 * mechanism: InitializeMaxId reads the current maximum, and PrepareMappings adds a generated id
 * only when the caller has not supplied one.
 */
using System.Collections.Generic;
using App.DataUtilities;
using App.Text;
 using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
 using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
 using CYRIVEL.DataModels.EaDb;

namespace EaDbMapping
{
    internal class IdSequenceMap : TableWriterBase, IEaDbCache
    {
        public IdSequenceMap(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_connectortypes.ToInvariantString())
        {
            Setup();
        }

        private void Setup()
        {
            AddColumn(StringDecoder.IV(), EaDbDataType.String, false);
            AddColumn(StringDecoder.GetString289(), EaDbDataType.String, true);
            AddColumn(StringDecoder.Iv(), EaDbDataType.String, true);
        }

        protected override void ApplyMappings(TableWriterContext entity, ColumnMapList columnMapList, bool skipInitialConnectorTypeValues)
        {
            // No Setup Required
        }

        protected override List<EaDbCondition> BuildConditions(TableWriterContext entity, string dataTableName)
        {
            return new List<EaDbCondition>
               {
                    new EaDbCondition
                    {
                        // The value comes from WriteTask.IntermediateObjectGuid.Id, so this lookup
                        // does not depend on how entity.Guids was initialised.
                        Column = StringDecoder.IV(),
                        Columntype = EaDbDataType.String,
                        TableName = EaTable.t_connectortypes.ToInvariantString(),
                        Value = entity.WriteTask.IntermediateObjectGuid.Id
                    }
               };
        }

        protected override void InitializeMaxId()
        {
            // The maximum is read from an id column that Setup does not register; that column
            // enters the map list only through PrepareMappings. The flag is set after the query,
            // so a query that throws leaves the flag unset.
            MaxId = SqlFactory.GetMaxValue(NameOfDataTable, StringDecoder.IW());
            IsMaxIdInitialized = true;
        }

        protected override void PrepareMappings(TableWriterContext entity, ColumnMapList columnMapList)
        {
            if (!columnMapList.ContainsMapItem(StringDecoder.IW()))
            {
                // The id is added only when the caller has not already mapped the id column, so an
                // explicit id is never replaced by a generated one.
                AddOracleMaxId(columnMapList, NameOfDataTable, StringDecoder.IW());
            }
        }
    }
}
