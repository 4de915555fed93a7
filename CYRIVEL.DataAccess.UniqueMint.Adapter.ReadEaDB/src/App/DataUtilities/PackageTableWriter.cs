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
    ///     Manages write operations for the package table.
    /// </summary>
    internal class PackageTableWriter : TableWriterBase, IEaDbCache
    {
        private const EaTable PackageTable = (EaTable)19;
        private const EaTable ElementTable = (EaTable)18;

        /// <summary>
        ///     Initializes a new instance of the <see cref="PackageTableWriter" /> class.
        /// </summary>
        /// <param name="sqlFactory">The SQL factory.</param>
        public PackageTableWriter(ISqlFactory sqlFactory)
            : base(sqlFactory, PackageTable.ToInvariantString())
        {
            InitializeTableColumns();
            InitMappingTables();
        }

        private void InitializeTableColumns()
        {
            // Only the reference column is linked to another table; the rest are written as given.
            AddColumn(StringDecoder.GetString681()             , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString315()             , EaDbDataType.String , true);
            AddColumn(StringDecoder.GetString777()             , EaDbDataType.String , true);
            AddColumnWithReference(StringDecoder.GetString778(), EaDbDataType.Integer, StringDecoder.GetString171(), false);
        }

        private void InitMappingTables()
        {
            MappingTableInitialValues.Add(StringDecoder.GetString779(), EaDbDataType.String, StringDecoder.GetString768(), false);
        }

        /// <summary>
        ///     Gets the primary key.
        /// </summary>
        /// <param name="context">The write context.</param>
        /// <param name="tableName">Table name.</param>
        /// <returns>List with EA DB condition objects</returns>
        protected override List<EaDbCondition> BuildConditions(TableWriterContext context, string tableName)
        {
            // Package rows are keyed by GUID in the same way as element rows.
            return new List<EaDbCondition>
            {
                new EaDbCondition
                {
                    Column    = StringDecoder.GetString2(),
                    Columntype= EaDbDataType.String,
                    TableName = PackageTable.ToInvariantString(),
                    Value     = context.Guids.Guid
                }
            };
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
            // The GUID mapping is added only when the caller has not put the GUID column in the
            // map.
            if (!columnGuidExists)
                AddGuidMapping(context, columns, PackageTable.ToInvariantString(), StringDecoder.GetString2());

            foreach (var columnItem in columns)
            {
                if (columnItem.ColumnName.Equals(StringDecoder.GetString778()))
                {
                    // The reference is resolved against the element table; an unresolved ID
                    // becomes the default value instead of throwing, unlike in the element writer.
                    var resolveValue  = SqlFactory.ResolveDbIdsForOwnerGuid(columnItem.Value, ElementTable);
                    columnItem.Value  = resolveValue.GetId(StringDecoder.GetString80());
                }
            }
        }

        /// <summary>
        ///     Method to retrieve the existing MaxId of this type/table.
        /// </summary>
        protected override void InitializeMaxId()
        {
            // Reads the current maximum ID once, so PrepareMappings can assign following IDs.
            MaxId = SqlFactory.GetMaxValue(NameOfDataTable, StringDecoder.GetString780());
            IsMaxIdInitialized = true;
        }

        /// <summary>
        ///     Adds the predetermined id to the column map.
        /// </summary>
        /// <param name="context">The write context.</param>
        /// <param name="columns">The columns.</param>
        protected override void PrepareMappings(TableWriterContext context, ColumnMapList columns)
        {
            // An existing ID column is left untouched, and a new ID is generated only when it is
            // absent.
            if (!columns.ContainsMapItem(StringDecoder.GetString780()))
            {
                AddOracleMaxId(columns, NameOfDataTable, StringDecoder.GetString780());
            }
        }
    }
}
