/*
 * Maps rows of the connector-tag table, which are found by a pair of identifiers rather than a
 * single guid. ApplyMappings and BuildConditions both look up the entity's guid through
 * GetGenoptEntry. When a pair comes back, each replaces entity.Guids with a new container that
 * keeps the guid and holds the pair. BuildConditions then matches rows on both columns of the
 * pair.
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
    internal class GuidPairMap : TableWriterBase, IEaDbCache
    {
        public GuidPairMap(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_connectortag.ToInvariantString())
        {
            Setup();
        }

        private void Setup()
        {
            // The two registered columns are exactly the ones BuildConditions matches on; no other
            // column is set up for this table.
            AddColumn(StringDecoder.GetString343(), EaDbDataType.String, true);
            AddColumn(StringDecoder.GetString344(), EaDbDataType.String, true);
        }
        protected override void ApplyMappings(TableWriterContext entity, ColumnMapList columnMapList, bool skipInitialConnectorTagValues)
        {
            // GetGenoptEntry returns null when no pair is found, and then entity.Guids is left
            // untouched. columnMapList and the skip flag are not read here.
            Tuple<string, string> convertedValues = GetGenoptEntry(entity.Guids.Guid);
            if (convertedValues != null)
            {
                entity.Guids = new GuidIdContainer(entity.Guids.Guid)
                {
                    Guid1Id = convertedValues.Item1,
                    Guid2Id = convertedValues.Item2
                };
            }
        }

        protected override List<EaDbCondition> BuildConditions(TableWriterContext entity, string dataTableName)
        {
            Tuple<string, string> convertedValues = GetGenoptEntry(entity.Guids.Guid);
            if (convertedValues != null)
            {
                // BuildConditions repeats the same replacement as ApplyMappings, so the conditions
                // carry the pair even for an entity that ApplyMappings has not handled. The new
                // container is built from the same Guid.
                entity.Guids = new GuidIdContainer(entity.Guids.Guid)
                {
                    Guid1Id = convertedValues.Item1,
                    Guid2Id = convertedValues.Item2
                };
            }

            // The first column is compared to Guid1Id as it is. The second column is compared to
            // Guid2Id with conversion, and an empty value is treated as DBNull. If no pair was
            // found, both values come from whatever the existing container already held.
            return new List<EaDbCondition>
                            {
                                new EaDbCondition()
                                {
                                    Column = StringDecoder.GetString343(),
                                    Columntype = EaDbDataType.String,
                                    TableName = EaTable.t_connectortag.ToInvariantString(),
                                    Value = entity.Guids.Guid1Id
                                },
                                new EaDbCondition()
                                {
                                    Column = StringDecoder.GetString344(),
                                    Columntype = EaDbDataType.String,
                                    TableName = EaTable.t_connectortag.ToInvariantString(),
                                    Value = entity.Guids.Guid2Id,
                                    RequiresConvert = true,
                                    NullHandling = EaDbCondition.NullCondition.DbNullOrEmpty // Empty Value is replaced by DBNull.Value
                                }
                            };
        }
    }
}
