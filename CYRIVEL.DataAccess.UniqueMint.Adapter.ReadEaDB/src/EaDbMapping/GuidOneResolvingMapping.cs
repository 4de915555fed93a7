/*
 * Defines a table writer bound to t_connectorconstraint, with one optional string column, two
 * mandatory string columns and a mandatory double column. Both the mapping step and the condition
 * builder resolve the record's Guid through GetRequiredType. When the result is not null, they
 * swap in a new GuidIdContainer carrying that value as Guid1Id. The single match condition
 * compares the GetString300 column with Guid1Id.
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

    internal class GuidOneResolvingMapping : TableWriterBase, IEaDbCache
    {
        #region Constructors

        public GuidOneResolvingMapping(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_connectorconstraint.ToInvariantString())
        {
            CreateMapping();
        }

        #endregion Constructors

        #region Methods

        private void CreateMapping()
        {
            AddColumn(StringDecoder.GetString300(), EaDbDataType.String, mandatory: false);
            AddColumn(StringDecoder.GetString291(), EaDbDataType.String, mandatory: true);
            // This is the only column in this mapping registered as Double; the rest are strings.
            AddColumn(StringDecoder.GetString960(), EaDbDataType.Double, mandatory: true);
            AddColumn(StringDecoder.GetString315(), EaDbDataType.String, mandatory: true);
        }

        protected override void ApplyMappings(TableWriterContext dataRecord, ColumnMapList mappingList, bool compositeKeyDefined)
        {
            var objectId = GetRequiredType(dataRecord.Guids.Guid);

            // Only null counts as a failed lookup here. An empty string still replaces Guid1Id,
            // unlike the string.IsNullOrEmpty checks in GuidContainerMapping and
            // NullableGuidMapping.
            if (objectId != null)
            {
                dataRecord.Guids = new GuidIdContainer(dataRecord.Guids.Guid)
                {
                    Guid1Id = objectId
                };
            }
        }

        protected override System.Collections.Generic.List<EaDbCondition> BuildConditions(TableWriterContext dataRecord, string keyValue)
        {
            // The lookup is repeated so that the condition value is resolved even if ApplyMappings
            // has not run first. keyValue plays no part.
            var objectId = GetRequiredType(dataRecord.Guids.Guid);

            if (objectId != null)
            {
                dataRecord.Guids = new GuidIdContainer(dataRecord.Guids.Guid)
                {
                    Guid1Id = objectId
                };
            }

            // If GetRequiredType returned null, the condition carries the Guid1Id the record
            // already had, which may itself be null.
            return new System.Collections.Generic.List<EaDbCondition>()
            {
                new EaDbCondition()
                {
                    Column = StringDecoder.GetString300(),
                    Columntype = EaDbDataType.String,
                    TableName = EaTable.t_connectorconstraint.ToInvariantString(),
                    Value = dataRecord.Guids.Guid1Id
                }
            };
        }

        #endregion Methods
    }
}
