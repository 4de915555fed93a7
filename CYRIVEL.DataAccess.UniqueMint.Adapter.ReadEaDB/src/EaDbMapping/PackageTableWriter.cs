/*
 * Maps connector data from a TableWriterContext into the t_connector table. The constructor
 * registers thirteen string columns and runs an empty initial-value step. The two overrides then
 * feed the TableWriterBase pipeline: BuildConditions finds an existing row by its
 * Object_GUID_True, and ApplyMappings adds the context guid as that column's value when no row
 * matched.
 */
using System.Collections.Generic;
using App.DataUtilities;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace EaDbMapping
{
    /// <summary>
    /// Writer for the UmlConnectors table; every column is written as null when empty and rows are
    /// matched by Object_GUID_True.
    /// </summary>
    internal class PackageTableWriter : TableWriterBase, IEaDbCache
    {
        /// <summary>
        /// The table name passed to the base comes from EaTable.t_connector, the same value that
        /// BuildConditions and ApplyMappings use.
        /// </summary>
        public PackageTableWriter(ISqlFactory sqlFactory)
            : base(sqlFactory, EaTable.t_connector.ToInvariantString())
        {
            InitMappingColumns();
            InitInitialValues();
        }

        private void InitMappingColumns()
        {
            // Object_GUID_True is both a mapped column and the match key in BuildConditions and
            // AddGuidMapping, so its name must stay the same in all three places.
            AddColumn(TableReferenceConstants.Object_GUID_True, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.RoleName, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.Alias, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.MultiplicityString, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.Qualifier, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.VisibilityString, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.Style, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.Container, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.IsOrdered, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.RoleType, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.Constraint, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.Navigable, EaDbDataType.String, true);
            AddColumn(TableReferenceConstants.Aggregation, EaDbDataType.String, true);
        }

        /// <summary>
        /// Kept empty: this table has no initial values, unlike the Guids and UmlConnectorRole
        /// writers.
        /// </summary>
        private void InitInitialValues()
        {
        }

        /// <summary>
        /// Returns exactly one condition; its table comes from t_connector rather than from the
        /// tableName argument.
        /// </summary>
        protected override List<EaDbCondition> BuildConditions(TableWriterContext properties, string tableName)
        {
            return new List<EaDbCondition>
            {
                new EaDbCondition
                {
                    // For example, if properties.Guids.Guid is "{X}", only rows whose
                    // Object_GUID_True equals "{X}" count as existing.
                    Column = TableReferenceConstants.Object_GUID_True,
                    Columntype = EaDbDataType.String,
                    TableName = EaTable.t_connector.ToInvariantString(),
                    Value = properties.Guids.Guid
                }
            };
        }

        /// <summary>
        /// Only new rows get the context's guid mapped into Object_GUID_True; existing rows keep
        /// the guid they were matched by.
        /// </summary>
        protected override void ApplyMappings(TableWriterContext properties, ColumnMapList map, bool existsElement)
        {
            // When existsElement is true, the condition above already matched on this guid, so the
            // row holds the same value.
            if (!existsElement)
            {
                AddGuidMapping(properties, map, EaTable.t_connector.ToInvariantString(), TableReferenceConstants.Object_GUID_True);
            }
        }
    }
}
