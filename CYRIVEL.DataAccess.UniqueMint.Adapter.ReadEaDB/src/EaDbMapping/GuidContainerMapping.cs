/*
 * Defines a table writer bound to t_diagram, with two mandatory string columns. Before matching
 * and before mapping, the record's Guid is passed to GetStatusType. A non-null, non-empty result
 * replaces dataRecord.Guids with a new GuidIdContainer built from the same Guid, whose Guid1Id is
 * that result. The match condition then compares the GetString307 column with Guid1Id. When the
 * lookup fails, the record is matched on whatever Guid1Id it already carried.
 */
namespace EaDbMapping
{
    #region Using Directives

    using App.DataUtilities;

    using App.Text;

    using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;

    using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;

    using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;

    using CYRIVEL.DataModels.EaDb;

    #endregion Using Directives

    internal class GuidContainerMapping : TableWriterBase, IEaDbCache
    {
        #region Constructors

        public GuidContainerMapping(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_diagram.ToInvariantString())
        {
            CreateMapping();
        }

        #endregion Constructors

        #region Methods

        private void CreateMapping()
        {
            AddColumn(StringDecoder.GetString291(), EaDbDataType.String, mandatory: true);
            AddColumn(StringDecoder.GetString307(), EaDbDataType.String, mandatory: true);
        }

        protected override System.Collections.Generic.List<EaDbCondition> BuildConditions(TableWriterContext dataRecord, string keyValue)
        {
            // The lookup depends only on dataRecord.Guids.Guid; keyValue is ignored.
            var objectId = GetStatusType(dataRecord.Guids.Guid);

            // A null or empty result keeps the existing container, so Guid1Id stays as it was
            // rather than being cleared.
            if (!string.IsNullOrEmpty(objectId))
            {
                // A new container is assigned back to dataRecord instead of changing the old one.
                // Later steps reading dataRecord.Guids therefore see the resolved Guid1Id.
                dataRecord.Guids = new GuidIdContainer(dataRecord.Guids.Guid)
                {
                    Guid1Id = objectId
                };
            }

            return new System.Collections.Generic.List<EaDbCondition>()
            {
                new EaDbCondition()
                {
                    Column = StringDecoder.GetString307(),
                    Columntype = EaDbDataType.String,
                    TableName = EaTable.t_diagram.ToInvariantString(),
                    Value = dataRecord.Guids.Guid1Id
                }
            };
        }

        protected override void ApplyMappings(TableWriterContext dataRecord, ColumnMapList mappingList, bool compositeKeyDefined)
        {
            // This repeats the lookup done in BuildConditions, so the record gets its Guid1Id
            // whichever of the two methods is called.
            var objectId = GetStatusType(dataRecord.Guids.Guid);

            if (!string.IsNullOrEmpty(objectId))
            {
                dataRecord.Guids = new GuidIdContainer(dataRecord.Guids.Guid)
                {
                    Guid1Id = objectId
                };
            }
        }

        #endregion Methods
    }
}
