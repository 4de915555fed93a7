/*
 * Writes rows of t_objectconstraint, registering notes, ConstraintType, desc and an Object_ID
 * column that references EaObjectId. BuildConditions matches an existing row by the owner's
 * t_object id plus the notes value. ApplyMappings turns any owner GUID in the Object_ID mapping
 * into that same t_object id before the row is written. Both paths resolve the owner through
 * SqlFactory.ResolveDbIdsForOwnerGuid against t_object.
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
    internal class ForeignKeyTableWriter : TableWriterBase, IEaDbCache
    {
        public ForeignKeyTableWriter(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_objectconstraint.ToInvariantString())
        {
            AddColumnDefinitions();
        }

        private void AddColumnDefinitions()
        {
            AddColumn(EaColumn.notes, EaDbDataType.String, true);
            AddColumn(EaColumn.ConstraintType, EaDbDataType.String, true);
            AddColumn(EaColumn.desc, EaDbDataType.String, false);
            AddColumnWithReference(EaColumn.Object_ID, EaDbDataType.Integer, EaColumn.EaObjectId, false);
        }

        protected override List<EaDbCondition> BuildConditions(TableWriterContext intermediateObject, string ownerGuid)
        {
            // The owner GUID from the context is resolved to its t_object database id, with
            // ValueNull passed to GetId as the fallback, so the condition compares Object_ID
            // against the numeric id rather than the GUID.
            string constraintName = FindPropertyValue(intermediateObject, EaColumn.notes);
            string ownerObjectGuid = GetOwnerGuid(intermediateObject);
            var result = SqlFactory.ResolveDbIdsForOwnerGuid(ownerObjectGuid, EaTable.t_object);
            string ownerId = result.GetId(EaCommonConstants.ValueNull);

            return new List<EaDbCondition>
            {
                new EaDbCondition
                {
                    Column = EaColumn.Object_ID,
                    Columntype = EaDbDataType.Integer,
                    TableName = EaTable.t_objectconstraint.ToInvariantString(),
                    Value = ownerId
                },
                new EaDbCondition
                {
                    Column = EaColumn.notes,
                    Columntype = EaDbDataType.String,
                    TableName = EaTable.t_objectconstraint.ToInvariantString(),
                    Value = constraintName
                }
            };
        }

        protected override void ApplyMappings(TableWriterContext intermediateObject, ColumnMapList columnMapList, bool isInsert)
        {
            // When isInsert is false, the owner GUID is appended as the Object_ID value, and the
            // loop below then converts it to the database id.
            if (!isInsert)
            {
                columnMapList.Add(new ColumnMapItem
                {
                    TableName = EaTable.t_objectconstraint.ToInvariantString(),
                    ColumnName = EaColumn.Object_ID,
                    ColumnType = EaDbDataType.Integer,
                    Value = GetOwnerGuid(intermediateObject)
                });
            }

            foreach (var map in columnMapList)
            {
                // Object_ID values are normalised here. An empty value becomes ValueNull, a value
                // starting with the EA GUID prefix is looked up in t_object, and anything else,
                // such as an id that is already numeric, is left as is.
                if (map.ColumnName.Equals(EaColumn.Object_ID))
                {
                    if (string.IsNullOrEmpty(map.Value))
                    {
                        map.Value = EaCommonConstants.ValueNull;
                    }
                    else if (map.Value.StartsWith(EaConstants.EA_GUID_PREFIX, StringComparison.Ordinal))
                    {
                        // If the lookup throws, the exception is caught and the mapping keeps its
                        // GUID text unchanged.
                        try
                        {
                            var value = SqlFactory.ResolveDbIdsForOwnerGuid(map.Value, EaTable.t_object).GetId(EaCommonConstants.ValueNull);
                            map.Value = value;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }
    }
}
