/*
 * Maps rows of the cross-reference table, keyed by the entity's guid. Setup registers five
 * columns. ApplyMappings writes the guid into the key column unless initial values are skipped,
 * and BuildConditions finds an existing row by that same column.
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
    internal class LinkMap : TableWriterBase, IEaDbCache
    {
        public LinkMap(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_xref.ToInvariantString())
        {
            Setup();
        }

        private void Setup()
        {
            AddColumn(StringDecoder.Iw(), EaDbDataType.String, false);
            AddColumn(StringDecoder.IX(), EaDbDataType.String, false);
            AddColumn(StringDecoder.GetString170(), EaDbDataType.String, false);
            AddColumn(StringDecoder.Ix(), EaDbDataType.Integer, true);
            AddColumn(StringDecoder.eU(), EaDbDataType.String, true);
        }

        protected override void ApplyMappings(TableWriterContext entity, ColumnMapList columnMapList, bool skipInitialLinkValues)
        {
            if (!skipInitialLinkValues)
            {
                // The table name comes from NameOfDataTable, the name handed to the base
                // constructor. The column is the key column that BuildConditions matches on.
                AddGuidMapping(entity, columnMapList, NameOfDataTable, StringDecoder.Iw().ToInvariantString());
            }
        }

        protected override List<EaDbCondition> BuildConditions(TableWriterContext entity, string dataTableName)
        {
            // There is one condition only: the key column must equal entity.Guids.Guid. The other
            // four registered columns play no part in finding a row.
            return new List<EaDbCondition>
                            {
                                new EaDbCondition
                                {
                                    Column = StringDecoder.Iw(),
                                    Columntype = EaDbDataType.String,
                                    TableName = EaTable.t_xref.ToInvariantString(),
                                    Value = entity.Guids.Guid
                                }
                            };
        }
    }
}
