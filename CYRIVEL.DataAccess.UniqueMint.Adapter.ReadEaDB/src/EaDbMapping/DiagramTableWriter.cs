/*
 * Writes t_diagram rows. The constructor registers the columns and one initial value.
 * BuildConditions matches an existing row by the guid column alone. ApplyMappings adds that guid
 * when needed and resolves the parent column's guid to a t_object id. InitializeMaxId loads the
 * current maximum of the StringDecoder.hA() column, and PrepareMappings adds a generated id only
 * when the caller supplied none.
 */
using App.DataUtilities;
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;
using System.Collections.Generic;

namespace EaDbMapping
{
    /// <summary>
    /// Writer for the Diagram Table
    /// </summary>
    internal class DiagramTableWriter : TableWriterBase, IEaDbCache
    {
        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="sqlFactory"></param>
        public DiagramTableWriter(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_diagram.ToInvariantString())
        {
            // The column list is set up before the initial values, and both before any write
            // through this instance.
            InitColumnList();
            InitInitialValues();
        }

        private void InitColumnList()
        {
            AddColumn(StringDecoder.gc(), EaDbDataType.String, true);
            AddColumn(StringDecoder.GetString315(), EaDbDataType.String, true);
            AddColumn(StringDecoder.Hy(), EaDbDataType.String, true);
            AddColumnWithReference(StringDecoder.HZ(), EaDbDataType.Integer, StringDecoder.GetString171(), false);
        }

        private void InitInitialValues()
        {
            // Registers a fixed value from StringDecoder.HU() for the StringDecoder.Hz() column in
            // MappingTableInitialValues, not in the column list.
            MappingTableInitialValues.Add(StringDecoder.Hz(), EaDbDataType.String, StringDecoder.HU(), false);
        }

        /// <summary>
        /// Conditions use only the guid column, filled from writeTask.Guids.Guid.
        /// </summary>
        protected override List<EaDbCondition> BuildConditions(TableWriterContext writeTask, string tableNameDb) =>
            new List<EaDbCondition>() {new EaDbCondition()
            {
                Column = StringDecoder.GetString2(),
                Columntype = EaDbDataType.String,
                TableName = EaTable.t_diagram.ToInvariantString(),
                Value = writeTask.Guids.Guid
            } };

        protected override void ApplyMappings(TableWriterContext writeTask, ColumnMapList mapList, bool conditionsAreFromMapList)
        {
            // When the conditions came from the map list, the guid is already present there. It is
            // added from the context only in the other case.
            if (conditionsAreFromMapList == false) AddGuidMapping(writeTask, mapList, EaTable.t_diagram.ToInvariantString(), StringDecoder.GetString2());

            foreach (var mapItem in mapList)
            {
                if (mapItem.ColumnName.Equals(StringDecoder.HZ()))
                {
                    // No empty check is made here. Every value in this column goes to the t_object
                    // lookup, and the id returned by GetId with the StringDecoder.GetString80()
                    // argument replaces it.
                    var resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(mapItem.Value, EaTable.t_object);

                    mapItem.Value = resolveValue.GetId(StringDecoder.GetString80());
                }
            }
        }

        protected override void InitializeMaxId()
        {
            // NameOfDataTable is the t_diagram name passed to the base constructor. The flag
            // records that MaxId has been loaded from the database.
            MaxId = SqlFactory.GetMaxValue(NameOfDataTable, StringDecoder.hA());
            IsMaxIdInitialized = true;
        }

        protected override void PrepareMappings(TableWriterContext writeTask, ColumnMapList mapList)
        {
            // A caller-supplied id column is kept as given. Only when it is missing does
            // AddOracleMaxId add one.
            if (!mapList.ContainsMapItem(StringDecoder.hA()))
            {
                AddOracleMaxId(mapList, NameOfDataTable, StringDecoder.hA());
            }
        }
    }
}
