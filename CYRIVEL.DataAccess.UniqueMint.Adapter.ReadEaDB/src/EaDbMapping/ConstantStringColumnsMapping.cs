/*
 * Defines a table writer bound to the t_connector table, with three string columns: the first
 * optional and the other two mandatory. Records are matched by a single condition that compares
 * the first column with the value that same column holds in the incoming record. The mapping step
 * does nothing, so the record and the mapping list pass through unchanged.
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

    internal class ConstantStringColumnsMapping : TableWriterBase, IEaDbCache
    {
        #region Constructors

        /// <summary>
        /// The base receives the invariant string form of EaTable.t_connector as its table name.
        /// CreateMapping then runs inside the constructor, so the columns are registered before the
        /// instance is returned.
        /// </summary>
        public ConstantStringColumnsMapping(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_connector.ToInvariantString())
        {
            CreateMapping();
        }

        #endregion Constructors

        #region Methods

        private void CreateMapping()
        {
            AddColumn(StringDecoder.GetString777(), EaDbDataType.String, mandatory: false);
            AddColumn(StringDecoder.GetString291(), EaDbDataType.String, mandatory: true);
            AddColumn(StringDecoder.GetString315(), EaDbDataType.String, mandatory: true);
        }

        /// <summary>
        /// Leaves both dataRecord and mappingList as they are, whatever compositeKeyDefined is.
        /// </summary>
        protected override void ApplyMappings(TableWriterContext entry, ColumnMapList mappingList, bool compositeKeyDefined)
        {
        }

        protected override System.Collections.Generic.List<EaDbCondition> BuildConditions(TableWriterContext dataRecord, string keyValue)
        {
            // The key is read from the record's own property for the GetString777 column. The
            // keyValue argument is not used by this override.
            string keyColumnValue = FindPropertyValue(dataRecord, StringDecoder.GetString777());

            return new System.Collections.Generic.List<EaDbCondition>()
            {
                new EaDbCondition()
                {
                    Column = StringDecoder.GetString777(),
                    Columntype = EaDbDataType.String,
                    TableName = EaTable.t_connector.ToInvariantString(),
                    Value = keyColumnValue
                }
            };
        }

        #endregion Methods
    }
}
