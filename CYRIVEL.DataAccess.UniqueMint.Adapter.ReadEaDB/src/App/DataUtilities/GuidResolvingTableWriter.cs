/*
 * Writes rows of t_diagram, registering its column set with defaults and an initial ea_guid value,
 * and matches existing rows by the Guid column against the context's GUID. ApplyMappings adds the
 * GUID mapping when isSelect is false and then replaces owner GUIDs with package database ids. An
 * unresolved ea_object_id aborts the write with DatabaseIdNotResolvedException, while an
 * unresolved PackageID is logged and written as ValueNull. Max-id handling is keyed on the
 * ConstraintID column: InitializeMaxId reads the table's current maximum, and PrepareMappings
 * calls AddOracleMaxId only when no ConstraintID mapping was supplied.
 */
using System;
using System.Collections.Generic;
using NLog;
using EaDbMapping;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace App.DataUtilities
{
    internal class GuidResolvingTableWriter : TableWriterBase, IEaDbCache
    {
        /// <summary>
        /// Shared by all instances and used only to warn when a PackageID GUID cannot be resolved.
        /// </summary>
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public GuidResolvingTableWriter(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_diagram.ToInvariantString())
        {
            AddColumnDefinitions();
            AddInitialValues();
        }

        private void AddColumnDefinitions()
        {
            AddColumn(EaColumn.Attribute, EaDbDataType.String, false);
            AddColumn(EaColumn.Author, EaDbDataType.String, true);
            AddColumn(EaColumn.Database, EaDbDataType.String, true);
            AddColumn(EaColumn.desc, EaDbDataType.String, true);
            AddColumn(EaColumn.Weight, EaDbDataType.String, false);
            AddColumnFull(EaColumn.PackageID, EaDbDataType.Integer, EaColumn.Package_ID, true, EaCommonConstants.ValueNull);
            AddColumnWithDefault(EaColumn.Height, EaDbDataType.Integer, false, EaCommonConstants.ValueNull);
            AddColumnWithDefault(EaColumn.Width, EaDbDataType.Integer, false, EaCommonConstants.ValueNull);
            AddColumnWithDefault(EaColumn.MetaType, EaDbDataType.Integer, false, EaCommonConstants.ValueNull);
            AddColumnWithDefault(EaColumn.Name, EaDbDataType.Integer, false, EaCommonConstants.ValueNull);
            AddColumn(EaColumn.Notes, EaDbDataType.String, false);
            AddColumn(EaColumn.OIID0, EaDbDataType.Integer, false);
            AddColumnFull(EaColumn.ea_object_id, EaDbDataType.Integer, EaColumn.EaObjectId, false, EaCommonConstants.ValueNull);
            AddColumnWithDefault(EaColumn.OIID2, EaDbDataType.Integer, true, EaCommonConstants.ValueNull);
            AddColumn(EaColumn.OIID3, EaDbDataType.Integer, true);
            AddColumn(EaColumn.OType, EaDbDataType.Integer, true);
            // The default for ea_guid is the GuidValue column rather than ValueNull, which matches
            // the initial value set in AddInitialValues.
            AddColumnWithDefault(EaColumn.ea_guid, EaDbDataType.String, true, EaColumn.GuidValue);
            AddColumn(EaColumn.ParentID, EaDbDataType.String, true);
            AddColumnWithDefault(EaColumn.PDATA1, EaDbDataType.Integer, false, EaCommonConstants.ValueNull);
            AddColumn(EaColumn.PDATA2, EaDbDataType.String, true);
            AddColumn(EaColumn.PDATA3, EaDbDataType.String, true);
            AddColumn(EaColumn.PDATA4, EaDbDataType.String, true);
            AddColumn(EaColumn.TPos, EaDbDataType.String, true);
            AddColumn(EaColumn.Version, EaDbDataType.String, true);
            AddColumn(EaColumn.OwnerID, EaDbDataType.String, true);
        }

        private void AddInitialValues()
        {
            // The initial ea_guid value is tied to the t_diagram table name and to GuidValue, the
            // same source as the column default.
            MappingTableInitialValues.Add(EaTable.t_diagram.ToInvariantString(), EaColumn.ea_guid, EaDbDataType.String, EaColumn.GuidValue, false);
        }
        protected override List<EaDbCondition> BuildConditions(TableWriterContext intermediateObject, string ownerGuid)
        {
            var l = new List<EaDbCondition>
            {
                new EaDbCondition
                {
                    // Matching uses only the GUID from the context's Guids, so owner and other
                    // column values play no part in finding an existing diagram row.
                    Column = EaColumn.Guid,
                    Columntype = EaDbDataType.String,
                    TableName = EaTable.t_diagram.ToInvariantString(),
                    Value = intermediateObject.Guids.Guid
                }
            };

            return l;
        }
        protected override void ApplyMappings(TableWriterContext intermediateObject, ColumnMapList columnMapList, bool isSelect)
        {
            if (!isSelect)
            {
                AddGuidMapping(intermediateObject, columnMapList, EaTable.t_diagram.ToInvariantString(), EaColumn.Guid);
            }

            foreach (var map in columnMapList)
            {
                // Resolve database id if client sent owner GUID
                if (map.ColumnName.Equals(EaColumn.ea_object_id))
                {
                    // Only values carrying the EA GUID prefix are resolved, against t_package; a
                    // numeric id passes through untouched.
                    if (map.Value.StartsWith(EaConstants.EA_GUID_PREFIX, StringComparison.Ordinal))
                    {
                        var result = SqlFactory.ResolveDbIdsForOwnerGuid(map.Value, EaTable.t_package);
                        var value = result.GetId();

                        // GetId is called without a fallback here. An empty result throws
                        // DatabaseIdNotResolvedException carrying the unresolved GUID, which stops
                        // the mapping instead of writing a null owner.
                        if (string.IsNullOrEmpty(value))
                        {
                            throw new DatabaseIdNotResolvedException(EaTable.t_package, Identifier.Create(map.Value));
                        }

                        map.Value = value;
                    }
                }
                else if (map.ColumnName.Equals(EaColumn.PackageID))
                {
                    // PackageID is lenient where ea_object_id is strict. An empty value becomes
                    // ValueNull, and a GUID resolves against t_package with ValueNull as the GetId
                    // fallback. A DatabaseIdNotResolvedException is logged as a warning and
                    // replaced by ValueNull, while other exceptions still propagate.
                    if (string.IsNullOrEmpty(map.Value))
                    {
                        map.Value = EaCommonConstants.ValueNull;
                    }
                    else if (map.Value.StartsWith(EaConstants.EA_GUID_PREFIX, StringComparison.Ordinal))
                    {
                        try
                        {
                            var result = SqlFactory.ResolveDbIdsForOwnerGuid(map.Value, EaTable.t_package);

                            map.Value = result.GetId(EaCommonConstants.ValueNull);
                        }
                        catch (DatabaseIdNotResolvedException ex)
                        {
                            // The warning text includes the failing GUID and the intermediate
                            // object's GUID. The log call comes before the value is overwritten so
                            // that the GUID is still available.
                            _logger.Warn(ex, string.Format(Resources.Warn_TablesTDiagram_DefaultValue, map.Value, intermediateObject.WriteTask.IntermediateObjectGuid));
                            map.Value = EaCommonConstants.ValueNull;
                        }
                    }
                }
            }
        }

        protected override void InitializeMaxId()
        {
            // Reads the current maximum ConstraintID in this writer's table and flags MaxId as
            // initialised.
            MaxId = SqlFactory.GetMaxValue(NameOfDataTable, EaColumn.ConstraintID);
            IsMaxIdInitialized = true;
        }

        protected override void PrepareMappings(TableWriterContext intermediateObject, ColumnMapList columnMapList)
        {
            // A ConstraintID already present in the mappings is kept; only when it is absent does
            // AddOracleMaxId add one for that column.
            if (!columnMapList.ContainsMapItem(EaColumn.ConstraintID))
            {
                AddOracleMaxId(columnMapList, NameOfDataTable, EaColumn.ConstraintID);
            }
        }
    }
}
