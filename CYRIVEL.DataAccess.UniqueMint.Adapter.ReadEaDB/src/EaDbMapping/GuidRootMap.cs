/*
 * Maps rows of the connector table, identified by the entity's guid stored in one string key
 * column. Setup registers the writable columns: two of them get a default value and two get a
 * reference target. ApplyMappings and BuildConditions both use the same key column, so the guid
 * written into a new row is the value searched for later.
 */
using System;
using System.Collections.Generic;
using App.DataUtilities;
using App.Text;
 using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
 using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
 using CYRIVEL.DataModels.EaDb;

namespace EaDbMapping
{
    internal class GuidRootMap : TableWriterBase, IEaDbCache
    {
        public GuidRootMap(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_connector.ToInvariantString())
        {
            Setup();
        }

        private void Setup()
        {
            AddColumn(StringDecoder.IR(), EaDbDataType.String, false);
            // AddColumnWithDefault gives this column a fallback value. The same decoded default is
            // also used for the integer column below and as the reference target of the last
            // column.
            AddColumnWithDefault(StringDecoder.Ir(), EaDbDataType.String, false, StringDecoder.GetString25());
            AddColumn(StringDecoder.GetString315(), EaDbDataType.String, true);
            AddColumn(StringDecoder.HV(), EaDbDataType.String, true);
            AddColumn(StringDecoder.IS(), EaDbDataType.String, true);
            AddColumn(StringDecoder.fr(), EaDbDataType.String, true);
            AddColumn(StringDecoder.Is(), EaDbDataType.String, true);
            AddColumn(StringDecoder.IT(), EaDbDataType.Binary, true);
            AddColumnWithDefault(StringDecoder.It(), EaDbDataType.Integer, true, StringDecoder.GetString25());
            AddColumn(StringDecoder.Hn(), EaDbDataType.Integer, true);
            AddColumn(StringDecoder.IU(), EaDbDataType.DateTime, true);
            // Columns added with a reference name a target as the third argument. This map does no
            // id resolution of its own for these two columns.
            AddColumnWithReference(StringDecoder.HZ(), EaDbDataType.String, StringDecoder.GetString171(), false);
            AddColumnWithReference(StringDecoder.Iu(), EaDbDataType.String, StringDecoder.GetString25(), false);
        }

        protected override void ApplyMappings(TableWriterContext entity, ColumnMapList columnMapList, bool skipInitialConnectorValues)
        {
            // Add initial values
            if (!skipInitialConnectorValues)
            {
                // Unless the caller skips initial values, the entity's guid is mapped into the key
                // column. With the flag set, the map list is left exactly as it was passed in.
                AddGuidMapping(entity, columnMapList, EaTable.t_connector.ToInvariantString(), StringDecoder.IR());
            }
        }

        protected override List<EaDbCondition> BuildConditions(TableWriterContext entity, string dataTableName)
        {
            // There is one condition: the key column must equal entity.Guids.Guid, which is the
            // same column AddGuidMapping fills above.
            return new List<EaDbCondition>
               {
                    new EaDbCondition
                    {
                        Column = StringDecoder.IR(),
                        Columntype = EaDbDataType.String,
                        TableName = EaTable.t_connector.ToInvariantString(),
                        Value = entity.Guids.Guid
                    }
               };
        }
    }
}
