/*
 * Writes rows of t_diagramobjects, registering three string columns and a Diagram_ID column that
 * references EaObjectId, and matches existing rows by the Guid column against the context's GUID.
 * ApplyMappings adds the GUID mapping when intId is false and converts a Diagram_ID given as a
 * GUID into the t_diagram database id. InitializeMaxId and PrepareMappings work on InstanceID, and
 * PrepareMappings adds it through AddOracleMaxId only when it is not already mapped.
 */
using System;
using System.Collections.Generic;
using EaDbMapping;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace App.DataUtilities
{
    internal class SecondaryGuidTableWriter : TableWriterBase, IEaDbCache
    {
        public SecondaryGuidTableWriter(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_diagramobjects.ToInvariantString())
        {
            AddColumnDefinitions();
            AddInitialValues();
        }

        private void AddColumnDefinitions()
        {
            AddColumn(EaColumn.RectLeft, EaDbDataType.String, true);
            AddColumn(EaColumn.desc, EaDbDataType.String, true);
            AddColumn(EaColumn.RectBottom, EaDbDataType.String, true);
            AddColumnWithReference(EaColumn.Diagram_ID, EaDbDataType.Integer, EaColumn.EaObjectId, false);
        }

        private void AddInitialValues()
        {
            // This overload takes no table name, unlike the t_diagram writer's call; the Sequence
            // column takes its initial value from GuidValue.
            MappingTableInitialValues.Add(EaColumn.Sequence, EaDbDataType.String, EaColumn.GuidValue, false);
        }

        protected override List<EaDbCondition> BuildConditions(TableWriterContext intermediateObject, string ownerGuid)
        {
            var l = new List<EaDbCondition>
            {
                new EaDbCondition
                {
                    Column = EaColumn.Guid, Columntype = EaDbDataType.String, TableName = EaTable.t_diagramobjects.ToInvariantString(),
                        Value = intermediateObject.Guids.Guid
                }
            };

            return l;
        }

        protected override void ApplyMappings(TableWriterContext intermediateObject, ColumnMapList columnMapList, bool intId)
        {
            if (!intId)
            {
                AddGuidMapping(intermediateObject, columnMapList, EaTable.t_diagramobjects.ToInvariantString(), EaColumn.Guid);
            }

            foreach (var map in columnMapList)
            {
                // An empty value becomes ValueNull. A GUID-prefixed value is looked up in
                // t_diagram with ValueNull as the fallback, and if the lookup throws the value
                // stays as the GUID text. Other values are left unchanged.
                if (map.ColumnName.Equals(EaColumn.Diagram_ID))
                {
                    if (string.IsNullOrEmpty(map.Value))
                    {
                        map.Value = EaCommonConstants.ValueNull;
                    }
                    else if (map.Value.StartsWith(EaConstants.EA_GUID_PREFIX, StringComparison.Ordinal))
                    {
                        try
                        {
                            var value = SqlFactory.ResolveDbIdsForOwnerGuid(map.Value, EaTable.t_diagram).GetId(EaCommonConstants.ValueNull);
                            map.Value = value;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        protected override void InitializeMaxId()
        {
            // Seeds MaxId from the current maximum InstanceID of t_diagramobjects and marks it
            // initialised.
            MaxId = SqlFactory.GetMaxValue(NameOfDataTable, EaColumn.InstanceID);
            IsMaxIdInitialized = true;
        }

        protected override void PrepareMappings(TableWriterContext intermediateObject, ColumnMapList columnMapList)
        {
            // A caller-supplied InstanceID wins; otherwise AddOracleMaxId supplies one for that
            // column.
            if (!columnMapList.ContainsMapItem(EaColumn.InstanceID))
            {
                AddOracleMaxId(columnMapList, NameOfDataTable, EaColumn.InstanceID);
            }
        }
    }
}
