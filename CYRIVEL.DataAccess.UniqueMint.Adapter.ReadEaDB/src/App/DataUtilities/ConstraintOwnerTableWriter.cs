/*
 * Writes rows of t_attributeconstraints, registering four string columns plus an integer
 * ea_object_id column that references EaObjectId. Both BuildConditions and ApplyMappings call
 * ResolveOwners, which runs a lookup query keyed by the context's owner GUID and hands back a
 * ConstraintID and an ea_object_id as strings. BuildConditions matches an existing row by that
 * ConstraintID together with the notes value. ApplyMappings writes the same two resolved ids into
 * the column map. Each call repeats the lookup query, so the two methods agree only if the data
 * read by that query is unchanged between them.
 */
using System;
using NLog;
using EaDbMapping;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace App.DataUtilities
{
    internal class ConstraintOwnerTableWriter : TableWriterBase, IEaDbCache
    {
        /// <summary>
        /// The base receives the table name, and the column definitions are registered right after
        /// in the constructor, so they are in place before any condition or mapping is built.
        /// </summary>
        public ConstraintOwnerTableWriter(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_attributeconstraints.ToInvariantString())
        {
            AddColumnDefinitions();
        }

        private void AddColumnDefinitions()
        {
            AddColumn(EaColumn.notes, EaDbDataType.String, true);
            AddColumn(EaColumn.Type, EaDbDataType.String, true);
            AddColumn(EaColumn.Weight, EaDbDataType.String, true);
            AddColumn(EaColumn.desc, EaDbDataType.String, true);
            AddColumnWithReference(EaColumn.ea_object_id, EaDbDataType.Integer, EaColumn.EaObjectId, false);
        }

        protected override System.Collections.Generic.List<EaDbCondition> BuildConditions(TableWriterContext intermediateObject, string ownerGuid)
        {
            // The incoming object's notes value serves as the second match key, alongside the
            // ConstraintID resolved from the owner.
            string constraintGuid = FindPropertyValue(intermediateObject, EaColumn.notes);

            string tmpid, tmpobjectId;
            ResolveOwners(intermediateObject, out tmpid, out tmpobjectId);
            return new System.Collections.Generic.List<EaDbCondition>
            {
                new EaDbCondition
                {
                    Column = EaColumn.ConstraintID,
                        Columntype = EaDbDataType.Integer,
                        TableName = EaTable.t_attributeconstraints.ToInvariantString(),
                        Value = tmpid,
                },
                new EaDbCondition
                {
                    Column = EaColumn.notes,
                        Columntype = EaDbDataType.String,
                        TableName = EaTable.t_attributeconstraints.ToInvariantString(),
                        Value = constraintGuid,
                }
            };
        }

        private void ResolveOwners(TableWriterContext intermediateObject, out string tmpid, out string tmpobjectId)
        {
            var ownerGuid = GetOwnerGuid(intermediateObject);
            var id = string.Empty;
            var objectId = string.Empty;
            // Single quotes in the owner GUID are doubled before it is formatted into the
            // statement, so it stays one string literal; for example a'b becomes a''b. A null GUID
            // formats as an empty string.
            var idCmd = String.Format(SqlFactory.ProvideSqlStatement(SqlStatements.t_attributeconstraints_ResolveOwners, true),
                ownerGuid?.Replace("'", "''"));
            // Both ids start empty and are set only inside the reader callback, so if the query
            // yields no row they stay empty, which ApplyMappings later turns into ValueNull.
            SqlFactory.ExecuteQueryReadingFunc(idCmd, reader =>
            {
                id = reader[EaColumn.ConstraintID].ToInvariantString();
                objectId = reader[EaColumn.ea_object_id].ToInvariantString();
            });
            tmpid = id;
            tmpobjectId = objectId;
        }

        protected override void ApplyMappings(TableWriterContext intermediateObject,
            ColumnMapList columnMapList, bool intId)
        {
            string tmpid, tmpobjectId;
            ResolveOwners(intermediateObject, out tmpid, out tmpobjectId);
            // ConstraintID and ea_object_id are added only when missing, but the loop below
            // overwrites both, so any caller-supplied values for these columns are replaced by the
            // resolved ids.
            if (!columnMapList.ContainsMapItem(EaColumn.ConstraintID))
            {
                columnMapList.Add(new ColumnMapItem
                {
                    TableName = EaTable.t_attributeconstraints.ToInvariantString(),
                        ColumnName = EaColumn.ConstraintID,
                        ColumnType = EaDbDataType.Integer,
                        Value = tmpid,
                });
            }
            if (!columnMapList.ContainsMapItem(EaColumn.ea_object_id))
            {
                columnMapList.Add(new ColumnMapItem
                {
                    TableName = EaTable.t_attributeconstraints.ToInvariantString(),
                        ColumnName = EaColumn.ea_object_id,
                        ColumnType = EaDbDataType.Integer,
                        Value = tmpobjectId,
                });
            }

            // Example: if the lookup found no row, tmpid and tmpobjectId are empty and both
            // columns receive ValueNull; if it returned ids 12 and 7, ConstraintID becomes 12 and
            // ea_object_id becomes 7.
            foreach (var map in columnMapList)
            {
                if (map.ColumnName.Equals(EaColumn.ea_object_id))
                {
                    map.Value = string.IsNullOrEmpty(tmpobjectId) ? EaCommonConstants.ValueNull : tmpobjectId;
                }
                else if (map.ColumnName.Equals(EaColumn.ConstraintID))
                {
                    map.Value = string.IsNullOrEmpty(tmpid) ? EaCommonConstants.ValueNull : tmpid;
                }
            }
        }
    }
}
