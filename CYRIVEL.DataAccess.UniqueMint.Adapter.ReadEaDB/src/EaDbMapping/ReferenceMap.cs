/*
 * Maps rows of the image table, which are located by an integer id rather than by a guid column.
 * BuildConditions derives that id from the entity's guid through GetImageId and stores it as
 * Guid1Id. The same id column is the one InitializeMaxId reads and the one PrepareMappings fills
 * with a generated value when the caller supplies none. ApplyMappings adds nothing.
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
    internal class ReferenceMap : TableWriterBase, IEaDbCache
    {
        public ReferenceMap(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_image.ToInvariantString())
        {
            Setup();
        }

        private void Setup()
        {
            AddColumn(StringDecoder.GetString170(), EaDbDataType.String, true);
            AddColumn(StringDecoder.GetString289(), EaDbDataType.String, true);
            AddColumn(StringDecoder.GetString284(), EaDbDataType.Binary, true);
            // The integer column registered here is also the lookup key and the max-id column
            // below.
            AddColumn(StringDecoder.GetString347(), EaDbDataType.Integer, false);
        }

        protected override void ApplyMappings(TableWriterContext entity, ColumnMapList columnMapList, bool skipInitialImageValues)
        {
            // No Setup Required
        }

        protected override List<EaDbCondition> BuildConditions(TableWriterContext entity, string dataTableName)
        {
            // If GetImageId returns null or empty, entity.Guids is not replaced, and the condition
            // uses whatever Guid1Id the existing container holds.
            string imageId = GetImageId(entity.Guids.Guid, false);
            if (!string.IsNullOrEmpty(imageId))
            {
                entity.Guids = new GuidIdContainer(entity.Guids.Guid)
                {
                    Guid1Id = imageId
                };
            }

            return new List<EaDbCondition>
               {
                    new EaDbCondition
                    {
                        Column = StringDecoder.GetString347(),
                        Columntype = EaDbDataType.Integer,
                        TableName = EaTable.t_image.ToInvariantString(),
                        Value = entity.Guids.Guid1Id
                    }
               };
        }

        protected override void InitializeMaxId()
        {
            // The current maximum of the id column is read, and IsMaxIdInitialized is set only
            // after the query returns.
            MaxId = SqlFactory.GetMaxValue(NameOfDataTable, StringDecoder.GetString347());
            IsMaxIdInitialized = true;
        }

        protected override void PrepareMappings(TableWriterContext entity, ColumnMapList columnMapList)
        {
            // A caller-supplied id is kept; a generated value is added only when the id column is
            // missing from the map list.
            if (!columnMapList.ContainsMapItem(StringDecoder.GetString347()))
            {
                AddOracleMaxId(columnMapList, NameOfDataTable, StringDecoder.GetString347());
            }
        }
    }
}
