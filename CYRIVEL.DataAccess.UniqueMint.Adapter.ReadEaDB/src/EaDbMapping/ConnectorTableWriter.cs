/*
 * Maps property rows into t_objectproperties through the TableWriterBase pipeline. The constructor
 * registers the columns. BuildConditions finds an existing row by the owner's database id together
 * with the value of the StringDecoder.JA() column. ApplyMappings turns the owner column's guid
 * into a t_object database id. Both lookups go through SqlFactory.ResolveDbIdsForOwnerGuid against
 * t_object.
 */
using App.DataUtilities;
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;
using System;
using System.Collections.Generic;

namespace EaDbMapping
{
    /// <summary>
    /// Writer for the object properties table
    /// </summary>
    internal class ConnectorTableWriter : TableWriterBase, IEaDbCache
    {
        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="sqlFactory"></param>
        public ConnectorTableWriter(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_objectproperties.ToInvariantString()) => InitColumnList();

        /// <summary>
        /// Registers three nullable string columns and an integer owner column that refers to
        /// StringDecoder.GetString171(). The owner column (StringDecoder.iy()) is the one that
        /// BuildConditions and ApplyMappings key on.
        /// </summary>
        private void InitColumnList()
        {
            AddColumn(StringDecoder.JA(), EaDbDataType.String, true);
            AddColumn(StringDecoder.GetString289(), EaDbDataType.String, true);
            AddColumn(StringDecoder.GetString315(), EaDbDataType.String, true);
            AddColumnWithReference(StringDecoder.iy(), EaDbDataType.Integer, StringDecoder.GetString171(), false);
        }

        protected override List<EaDbCondition> BuildConditions(TableWriterContext writeTask, string tableNameDb)
        {
            // A row is identified by two values together, the owner id and this property column's
            // value. Two rows with the same owner but different values in this column are
            // therefore matched separately.
            var propertyValue = FindPropertyValue(writeTask, StringDecoder.JA());
            var ownerGuid = GetOwnerGuid(writeTask);

            // The owner guid comes from the write context and is resolved against t_object, not
            // against this writer's own table.
            var resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(ownerGuid, EaTable.t_object);

            // GetId receives StringDecoder.GetString80() here. The object and attribute writers
            // instead pass null and throw on an empty result, so this condition carries no such
            // check.
            var ownerId = resolveValue.GetId(StringDecoder.GetString80());

            return new List<EaDbCondition>
            {
                new EaDbCondition
                {
                    Column = StringDecoder.iy(),
                    Columntype = EaDbDataType.Integer,
                    TableName = EaTable.t_objectproperties.ToInvariantString(),
                    Value = ownerId
                },
                new EaDbCondition
                {
                    Column = StringDecoder.JA(),
                    Columntype = EaDbDataType.String,
                    TableName = EaTable.t_objectproperties.ToInvariantString(),
                    Value = propertyValue
                }
            };
        }

        protected override void ApplyMappings(TableWriterContext writeTask, ColumnMapList mapList, bool conditionsAreFromMapList)
        {
            // If the incoming map has no owner column, one is added holding the owner guid from
            // the context. The loop below then converts that guid like any supplied value.
            if (!mapList.ContainsMapItem(StringDecoder.iy()))
            {
                mapList.Add(new ColumnMapItem
                {
                    TableName = EaTable.t_objectproperties.ToInvariantString(),
                    ColumnName = StringDecoder.iy(),
                    ColumnType = EaDbDataType.Integer,
                    Value = GetOwnerGuid(writeTask)
                });
            }

            foreach (var mapItem in mapList)
            {
                if (mapItem.ColumnName.Equals(StringDecoder.iy()))
                {
                    // An empty owner value is stored as StringDecoder.GetString80() without any
                    // lookup.
                    if (string.IsNullOrEmpty(mapItem.Value))
                    {
                        mapItem.Value = StringDecoder.GetString80();
                    }
                    else if (mapItem.Value.StartsWith(StringDecoder.GetString134(), StringComparison.Ordinal))
                    {
                        var resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(mapItem.Value, EaTable.t_object);

                        mapItem.Value = resolveValue.GetId(StringDecoder.GetString80());
                    }
                }
            }
        }
    }
}
