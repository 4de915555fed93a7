/*
 * Defines a table writer bound to t_connectortag. Its columns mirror GuidOneResolvingMapping: an
 * optional string column first, then two mandatory strings and a mandatory double. The record's
 * Guid is resolved through GetScenarioType in both ApplyMappings and BuildConditions. A non-null
 * result is stored as Guid1Id in a fresh GuidIdContainer. The record is then matched by comparing
 * the GetString302 column with that Guid1Id.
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

    internal class GuidTwoResolvingMapping : TableWriterBase, IEaDbCache
    {
        #region Constructors

        public GuidTwoResolvingMapping(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_connectortag.ToInvariantString())
        {
            CreateMapping();
        }

        #endregion Constructors

        #region Methods

        private void CreateMapping()
        {
            AddColumn(StringDecoder.GetString302(), EaDbDataType.String, mandatory: false);
            AddColumn(StringDecoder.GetString291(), EaDbDataType.String, mandatory: true);
            // This Double column sits between the mandatory string columns and is the only
            // non-string column in this mapping.
            AddColumn(StringDecoder.GetString960(), EaDbDataType.Double, mandatory: true);
            AddColumn(StringDecoder.GetString315(), EaDbDataType.String, mandatory: true);
        }

        protected override void ApplyMappings(TableWriterContext dataRecord, ColumnMapList mappingList, bool compositeKeyDefined)
        {
            var objectId = GetScenarioType(dataRecord.Guids.Guid);

            // The check is for null only, so an empty string returned by GetScenarioType still
            // overwrites Guid1Id.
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
            // keyValue is ignored; the condition value comes entirely from this lookup or from the
            // Guid1Id already on the record.
            var objectId = GetScenarioType(dataRecord.Guids.Guid);

            if (objectId != null)
            {
                dataRecord.Guids = new GuidIdContainer(dataRecord.Guids.Guid)
                {
                    Guid1Id = objectId
                };
            }

            return new System.Collections.Generic.List<EaDbCondition>()
            {
                new EaDbCondition()
                {
                    // The condition is built on the GetString302 column, which is registered as
                    // optional in CreateMapping.
                    Column = StringDecoder.GetString302(),
                    Columntype = EaDbDataType.String,
                    TableName = EaTable.t_connectortag.ToInvariantString(),
                    Value = dataRecord.Guids.Guid1Id
                }
            };
        }

        #endregion Methods
    }
}
