/*
 * Defines a table writer bound to t_xref, with four mandatory string columns and one optional one.
 * The record's Guid is resolved with GetScriptId, with false as the second argument. A non-empty
 * result replaces dataRecord.Guids with a new GuidIdContainer carrying it as Guid1Id, and both
 * ApplyMappings and BuildConditions do this. Matching uses the GetString342 column, declared
 * Integer, against Guid1Id. PrepareMappings adds that column through AddOracleMaxId when the
 * incoming mapping list lacks it.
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

    internal class NullableGuidMapping : TableWriterBase, IEaDbCache
    {
        #region Constructors

        public NullableGuidMapping(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_xref.ToInvariantString())
        {
            CreateMapping();
        }

        #endregion Constructors

        #region Methods

        private void CreateMapping()
        {
            AddColumn(StringDecoder.GetString312(), EaDbDataType.String, mandatory: true);
            AddColumn(StringDecoder.GetString313(), EaDbDataType.String, mandatory: true);
            AddColumn(StringDecoder.GetString314(), EaDbDataType.String, mandatory: true);
            AddColumn(StringDecoder.GetString315(), EaDbDataType.String, mandatory: true);
            AddColumn(StringDecoder.GetString961(), EaDbDataType.String, mandatory: false);
        }

        protected override void ApplyMappings(TableWriterContext dataRecord, ColumnMapList mappingList, bool compositeKeyDefined)
        {
            // Both calls to GetScriptId in this class pass false as the second argument.
            var objectId = GetScriptId(dataRecord.Guids.Guid, false);

            // A null or empty result leaves the existing container and its Guid1Id in place.
            if (!string.IsNullOrEmpty(objectId))
            {
                dataRecord.Guids = new GuidIdContainer(dataRecord.Guids.Guid)
                {
                    Guid1Id = objectId
                };
            }
        }

        protected override System.Collections.Generic.List<EaDbCondition> BuildConditions(TableWriterContext dataRecord, string keyValue)
        {
            // The lookup is repeated so the condition has a resolved Guid1Id even when
            // ApplyMappings has not run; keyValue is unused.
            var objectId = GetScriptId(dataRecord.Guids.Guid, false);

            if (!string.IsNullOrEmpty(objectId))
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
                    // This column is not in the CreateMapping list. PrepareMappings is where this
                    // class adds it when it is absent.
                    Column = StringDecoder.GetString342(),
                    Columntype = EaDbDataType.Integer,
                    TableName = EaTable.t_xref.ToInvariantString(),
                    Value = dataRecord.Guids.Guid1Id
                }
            };
        }

        protected override void PrepareMappings(TableWriterContext dataRecord, ColumnMapList mappingList)
        {
            // An existing entry for the column is kept as it is. AddOracleMaxId is called only
            // when the list has no entry for that column.
            if (mappingList.ContainsMapItem(StringDecoder.GetString342()) == false)
            {
                // NameOfDataTable is passed as the table name, rather than the EaTable.t_xref
                // string used in BuildConditions.
                AddOracleMaxId(mappingList, this.NameOfDataTable, StringDecoder.GetString342());
            }
        }

        #endregion Methods
    }
}
