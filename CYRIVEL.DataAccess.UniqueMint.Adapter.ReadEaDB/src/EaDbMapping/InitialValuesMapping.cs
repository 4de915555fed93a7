/*
 * Defines a table writer bound to t_diagramobjects, with eight columns of string, integer and
 * binary type. One column, an optional integer, is given a default value. That same integer column
 * is also registered in MappingTableInitialValues with the same name, type and default. Records
 * are matched on the GetString2 column against the record's raw Guid, with no lookup. When no
 * composite key is defined, ApplyMappings adds a Guid mapping for that same column.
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

    internal class InitialValuesMapping : TableWriterBase, IEaDbCache
    {
        #region Constructors

        public InitialValuesMapping(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_diagramobjects.ToInvariantString())
        {
            CreateMapping();
            // The integer column and its GetString80 default are registered a second time here, in
            // MappingTableInitialValues rather than in the column list built by CreateMapping.
            CreateMappingTableInitialValues();
        }

        #endregion Constructors

        #region Methods

        private void CreateMapping()
        {
            AddColumn(StringDecoder.GetString255(), EaDbDataType.String, mandatory: false);
            AddColumn(StringDecoder.GetString343(), EaDbDataType.String, mandatory: true);
            AddColumn(StringDecoder.GetString291(), EaDbDataType.String, mandatory: true);
            // This is the only column here added through AddColumnWithDefault, with mandatory set
            // to false and defaultValue set to the GetString80 string.
            AddColumnWithDefault(StringDecoder.GetString962(), EaDbDataType.Integer, mandatory: false, defaultValue: StringDecoder.GetString80());
            AddColumn(StringDecoder.GetString963(), EaDbDataType.String, mandatory: true);
            // This is the only Binary column in this mapping.
            AddColumn(StringDecoder.GetString964(), EaDbDataType.Binary, mandatory: true);
            AddColumn(StringDecoder.GetString770(), EaDbDataType.String, mandatory: true);
            AddColumn(StringDecoder.GetString965(), EaDbDataType.String, mandatory: true);
        }

        private void CreateMappingTableInitialValues()
        {
            // The name, type and default match the AddColumnWithDefault call in CreateMapping, and
            // the last argument is false.
            MappingTableInitialValues.Add(StringDecoder.GetString962(), EaDbDataType.Integer, StringDecoder.GetString80(), false);
        }

        protected override System.Collections.Generic.List<EaDbCondition> BuildConditions(TableWriterContext dataRecord, string keyValue)
        {
            // Unlike the other mappings here, no lookup is made. The condition value is
            // dataRecord.Guids.Guid itself, and keyValue is unused.
            return new System.Collections.Generic.List<EaDbCondition>()
            {
                new EaDbCondition()
                {
                    Column = StringDecoder.GetString2(),
                    Columntype = EaDbDataType.String,
                    TableName = EaTable.t_diagramobjects.ToInvariantString(),
                    Value = dataRecord.Guids.Guid
                }
            };
        }

        protected override void ApplyMappings(TableWriterContext dataRecord, ColumnMapList mappingList, bool compositeKeyDefined)
        {
            // With a composite key defined, no Guid mapping is added and mappingList is left as it
            // was.
            if (!compositeKeyDefined)
            {
                // The Guid mapping targets the same GetString2 column that BuildConditions matches
                // on.
                AddGuidMapping(dataRecord, mappingList, EaTable.t_diagramobjects.ToInvariantString(), StringDecoder.GetString2());
            }
        }

        #endregion Methods
    }
}
