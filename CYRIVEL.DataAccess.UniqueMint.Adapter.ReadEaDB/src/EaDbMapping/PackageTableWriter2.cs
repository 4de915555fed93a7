/*
 * Writes t_attribute rows. The constructor registers the columns. BuildConditions matches an
 * existing row by guid. ApplyMappings resolves the owner column to a t_object id and the
 * StringDecoder.HQ() reference column to a t_package id. A missing owner throws. A missing package
 * is logged and replaced with StringDecoder.GetString80(), so the other items are still mapped.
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
    /// Writer for the attribute table
    /// </summary>
    internal class PackageTableWriter2 : TableWriterBase, IEaDbCache
    {
        /// <summary>
        /// Used only for the warning written when the package reference cannot be resolved.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// CTOR
        /// </summary>
        /// <param name="sqlFactory"></param>
        public PackageTableWriter2(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_attribute.ToInvariantString()) => InitColumnList();

        private void InitColumnList()
        {
            // AddColumnFull gives the StringDecoder.HQ() column both the reference name
            // StringDecoder.GetString325(), which ApplyMappings checks, and the default
            // StringDecoder.GetString80().
            AddColumnFull(StringDecoder.HQ(), EaDbDataType.Integer, StringDecoder.GetString325(), false, StringDecoder.GetString80());
            // The owner column refers to StringDecoder.GetString171() and is resolved against
            // t_object in ApplyMappings.
            AddColumnWithReference(StringDecoder.iy(), EaDbDataType.Integer, StringDecoder.GetString171(), false);
            AddColumn(StringDecoder.Hs(), EaDbDataType.Integer, false);
            AddColumn(StringDecoder.GetString283(), EaDbDataType.String, false);
            AddColumn(StringDecoder.GetString170(), EaDbDataType.String, true);
            AddColumn(StringDecoder.GetString289(), EaDbDataType.String, true);
            AddColumn(StringDecoder.eZ(), EaDbDataType.String, true);
            AddColumn(StringDecoder.GetString315(), EaDbDataType.String, true);
            AddColumn(StringDecoder.HV(), EaDbDataType.String, true);
            AddColumn(StringDecoder.iZ(), EaDbDataType.String, true);
            AddColumn(StringDecoder.Hu(), EaDbDataType.String, true);
        }

        /// <summary>
        /// An attribute row is matched by the guid column alone, filled from writeTask.Guids.Guid.
        /// </summary>
        protected override List<EaDbCondition> BuildConditions(TableWriterContext writeTask, string tableNameDb)
        {
            return new List<EaDbCondition>
            {
                new EaDbCondition
                {
                    Column = StringDecoder.GetString2(),
                    Columntype = EaDbDataType.String,
                    TableName = EaTable.t_attribute.ToInvariantString(),
                    Value = writeTask.Guids.Guid
                }
            };
        }

        protected override void ApplyMappings(TableWriterContext writeTask, ColumnMapList mapList, bool conditionsAreFromMapList)
        {
            // The guid from the context is added only when the conditions did not come from the
            // map list.
            if (conditionsAreFromMapList == false) AddGuidMapping(writeTask, mapList, EaTable.t_attribute.ToInvariantString(), StringDecoder.GetString2());

            // singleDataBaseId starts as StringDecoder.GetString80(). The only later assignment,
            // in the catch below, sets that same value again.
            var singleDataBaseId = StringDecoder.GetString80();

            foreach (var mapItem in mapList)
            {
                // The owning object's guid must resolve in t_object. GetId gets null, and an empty
                // result throws DatabaseIdNotResolvedException, which leaves ApplyMappings and
                // stops this attribute's mapping.
                if (mapItem.ColumnName.Equals(StringDecoder.iy()))
                {
                    var resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(mapItem.Value, EaTable.t_object);

                    var resolvedId = resolveValue.GetId(null);

                    if (string.IsNullOrEmpty(resolvedId))
                    {
                        throw new DatabaseIdNotResolvedException(EaTable.t_object, Identifier.Create(mapItem.Value));
                    }

                    mapItem.Value = resolvedId;
                }
                else if (mapItem.ReferenceName.Equals(StringDecoder.GetString325()) &&
                    mapItem.ColumnName.Equals(StringDecoder.HQ(), StringComparison.OrdinalIgnoreCase))
                {
                    // If the value is empty or already equals StringDecoder.GetString80(), it
                    // takes singleDataBaseId and no lookup runs.
                    if (!singleDataBaseId.Equals(StringDecoder.GetString80()) || mapItem.Value.Equals(StringDecoder.GetString80()) || string.IsNullOrEmpty(mapItem.Value))
                    {
                        mapItem.Value = singleDataBaseId;
                    }
                    else
                    {
                        // A package guid that does not resolve is logged with the context's
                        // IntermediateObjectGuid and replaced with StringDecoder.GetString80().
                        // The loop then continues with the next item.
                        try
                        {
                            var resolveValue = SqlFactory.ResolveDbIdsForOwnerGuid(mapItem.Value, EaTable.t_package);

                            mapItem.Value = resolveValue.GetId(StringDecoder.GetString80());
                        }
                        catch (DatabaseIdNotResolvedException exception)
                        {
                            _logger.Warn(exception, string.Format(StringDecoder.iz(), mapItem.Value, writeTask.WriteTask.IntermediateObjectGuid));

                            singleDataBaseId = StringDecoder.GetString80();

                            mapItem.Value = singleDataBaseId;
                        }
                    }
                }
            }
        }
    }
}
