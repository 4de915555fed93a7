/*
 * Writes t_object rows. The constructor registers the columns, several with default values.
 * BuildConditions matches an existing row by guid. ApplyMappings converts two reference columns
 * from guids to database ids: a package reference that must resolve, and an object reference that
 * falls back to StringDecoder.GetString80() with a logged warning. InitializeMaxId and
 * PrepareMappings supply a new id in the StringDecoder.iy() column when the map has none.
 */
using App.DataUtilities;
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;
using NLog;
using System;
using System.Collections.Generic;

namespace EaDbMapping
{
    /// <summary>
    /// Writer for the object table
    /// </summary>
    internal class ObjectTableWriter2 : TableWriterBase, IEaDbCache
    {
        /// <summary>
        /// Used only for the warning written when the object reference in the StringDecoder.HQ()
        /// column cannot be resolved.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="sqlFactory"></param>
        public ObjectTableWriter2(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_object.ToInvariantString()) => InitColumnList();

        /// <summary>
        /// Entries added with AddColumnWithDefault carry a default value from StringDecoder.
        /// Entries added with AddColumnWithReference name a referenced target,
        /// StringDecoder.GetString171() or GetString325().
        /// </summary>
        private void InitColumnList()
        {
            AddColumnWithDefault(StringDecoder.GetString2(), EaDbDataType.Guid, false, StringDecoder.GetString27());
            AddColumnWithDefault(StringDecoder.GetString255(), EaDbDataType.String, true, StringDecoder.GetString27());
            AddColumnWithReference(StringDecoder.HP(), EaDbDataType.Integer, StringDecoder.GetString171(), false);
            AddColumnWithReference(StringDecoder.HQ(), EaDbDataType.Integer, StringDecoder.GetString325(), false);
            AddColumn(StringDecoder.Ja(), EaDbDataType.String, false);
            AddColumnWithDefault(StringDecoder.JB(), EaDbDataType.String, false, StringDecoder.Jb());
            AddColumn(StringDecoder.GetString170(), EaDbDataType.String, true);
            AddColumn(StringDecoder.JC(), EaDbDataType.String, true);
            AddColumn(StringDecoder.Hq(), EaDbDataType.String, true);
            AddColumn(StringDecoder.JB(), EaDbDataType.String, true);
            AddColumn(StringDecoder.GetString315(), EaDbDataType.String, true);
            AddColumn(StringDecoder.HX(), EaDbDataType.String, true);
            AddColumn(StringDecoder.Jc(), EaDbDataType.String, true);
            AddColumn(StringDecoder.HV(), EaDbDataType.String, true);
            AddColumn(StringDecoder.JD(), EaDbDataType.String, true);
            AddColumnWithDefault(StringDecoder.Jd(), EaDbDataType.Integer, false, StringDecoder.GetString80());
            AddColumnWithDefault(StringDecoder.hX(), EaDbDataType.Integer, false, StringDecoder.GetString80());
            AddColumnWithDefault(StringDecoder.JE(), EaDbDataType.Integer, false, StringDecoder.GetString80());
            AddColumn(StringDecoder.im(), EaDbDataType.String, true);
            AddColumnWithDefault(StringDecoder.Hu(), EaDbDataType.Integer, false, StringDecoder.GetString80());
        }

        /// <summary>
        /// An object row is located by its guid alone, taken from the write context.
        /// </summary>
        protected override List<EaDbCondition> BuildConditions(TableWriterContext writeTask, string tableNameDb)
        {
            return new List<EaDbCondition> { new EaDbCondition
                {
                    Column = StringDecoder.GetString2(),
                    Columntype = EaDbDataType.String,
                    TableName = EaTable.t_object.ToInvariantString(),
                    Value = writeTask.Guids.Guid
                } };
        }

        protected override void ApplyMappings(TableWriterContext writeTask, ColumnMapList mapList, bool conditionsAreFromMapList)
        {
            // The guid mapping is added only when the conditions were not already taken from the
            // map list.
            if (conditionsAreFromMapList == false) AddGuidMapping(writeTask, mapList, EaTable.t_object.ToInvariantString(), StringDecoder.GetString2());

            foreach (var mapItem in mapList)
            {
                // The package column is resolved against t_package, with null passed to GetId. An
                // empty result throws DatabaseIdNotResolvedException with the table and guid. That
                // exception leaves ApplyMappings, so an object whose package has no database row
                // is not written.
                if (mapItem.ColumnName.Equals(StringDecoder.HP()))
                {
                    var resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(mapItem.Value, EaTable.t_package);

                    var resolvedId = resolveValue.GetId(null);

                    if (string.IsNullOrEmpty(resolvedId))
                    {
                        throw new DatabaseIdNotResolvedException(EaTable.t_package, Identifier.Create(mapItem.Value));
                    }

                    mapItem.Value = resolvedId;
                }
                else if (mapItem.ReferenceName.Equals(StringDecoder.GetString325()) &&
                         mapItem.ColumnName.Equals(StringDecoder.HQ(), StringComparison.OrdinalIgnoreCase))
                {
                    // Empty values, and values already equal to StringDecoder.GetString80(), are
                    // stored as that value without a lookup.
                    if (string.IsNullOrEmpty(mapItem.Value) || mapItem.Value.Equals(StringDecoder.GetString80()))
                    {
                        mapItem.Value = StringDecoder.GetString80();
                    }
                    else
                    {
                        // A lookup that throws DatabaseIdNotResolvedException is logged as a
                        // warning. The message gets the referenced guid and the context's
                        // IntermediateObjectGuid. The column is then set to
                        // StringDecoder.GetString80() and the remaining items are still processed.
                        try
                        {
                            var resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(mapItem.Value, EaTable.t_object);

                            mapItem.Value = resolveValue.GetId(StringDecoder.GetString80());
                        }
                        catch (DatabaseIdNotResolvedException exception)
                        {
                            _logger.Warn(exception, string.Format(StringDecoder.Je(), mapItem.Value, writeTask.WriteTask.IntermediateObjectGuid));

                            mapItem.Value = StringDecoder.GetString80();
                        }
                    }
                }
            }
        }

        protected override void InitializeMaxId()
        {
            // The maximum is read from the StringDecoder.iy() column of t_object, the same column
            // that PrepareMappings fills.
            MaxId = SqlFactory.GetMaxValue(NameOfDataTable, StringDecoder.iy());
            IsMaxIdInitialized = true;
        }

        protected override void PrepareMappings(TableWriterContext writeTask, ColumnMapList mapList)
        {
            // An id supplied by the caller is kept. Otherwise AddOracleMaxId adds one based on the
            // loaded maximum.
            if (!mapList.ContainsMapItem(StringDecoder.iy()))
            {
                AddOracleMaxId(mapList, NameOfDataTable, StringDecoder.iy());
            }
        }
    }
}
