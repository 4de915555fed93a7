using System.Collections.Generic;
using App.Text;
using EaDbMapping;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace App.DataUtilities
{
    /// <summary>
    ///     Manages write operations for the GUID mapping table.
    /// </summary>
    internal class GuidMappingTableWriter : TableWriterBase, IEaDbCache
    {
        private const EaTable GuidMappingTable = (EaTable)31;

        /// <summary>
        ///     Initializes a new instance of the <see cref="GuidMappingTableWriter" /> class.
        /// </summary>
        /// <param name="sqlFactory">The SQL factory.</param>
        public GuidMappingTableWriter(ISqlFactory sqlFactory)
            : base(sqlFactory, GuidMappingTable.ToInvariantString())
        {
            InitializeTableColumns();
        }

        private void InitializeTableColumns()
        {
            // The first column is the lookup key and is not nullable; BuildConditions matches on
            // it.
            AddColumn(StringDecoder.GetString298(), EaDbDataType.String, false);
            AddColumn(StringDecoder.GetString291(), EaDbDataType.String, true);
            AddColumn(StringDecoder.GetString315(), EaDbDataType.String, true);
        }

        /// <summary>
        ///     Modifies the columns.
        /// </summary>
        /// <param name="context">The write context.</param>
        /// <param name="columns">The columns.</param>
        /// <param name="columnGuidExists">true when EaGuid already is in ColumnMap</param>
        protected override void ApplyMappings(
            TableWriterContext context,
            ColumnMapList columns,
            bool columnGuidExists
        )
        {
            // When a constraint type is found for the GUID, the container is replaced so that
            // Guid1Id carries it; otherwise the context stays unchanged.
            var result = GetConstraintType(context.Guids.Guid);
            if (null != result)
                context.Guids = new GuidIdContainer(context.Guids.Guid) { Guid1Id = result };
        }

        /// <summary>
        ///     Gets the primary key.
        /// </summary>
        /// <param name="context">The write context.</param>
        /// <param name="tableName">Table name.</param>
        /// <returns>List with EA DB condition objects</returns>
        protected override List<EaDbCondition> BuildConditions(TableWriterContext context, string tableName)
        {
            // This repeats the substitution from ApplyMappings because conditions can be built
            // first, and the key must use the same Guid1Id as the written row.
            var result = GetConstraintType(context.Guids.Guid);
            if (null != result)
                context.Guids = new GuidIdContainer(context.Guids.Guid) { Guid1Id = result };

            return new List<EaDbCondition>
            {
                new EaDbCondition
                {
                    // The key is Guid1Id, not the raw GUID, so it stays null-valued unless it was
                    // set before or by the substitution above.
                    Column    = StringDecoder.GetString298(),
                    Columntype= EaDbDataType.String,
                    TableName = GuidMappingTable.ToInvariantString(),
                    Value     = context.Guids.Guid1Id
                }
            };
        }
    }
}
