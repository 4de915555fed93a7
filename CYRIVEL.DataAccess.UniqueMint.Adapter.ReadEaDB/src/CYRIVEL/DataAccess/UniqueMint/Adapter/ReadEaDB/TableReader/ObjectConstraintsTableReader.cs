/*
 * Reads object constraint rows and emits each one as an intermediate object. Each object's id is a
 * GUID built from a fixed "ObjectConstraint" text plus the row's ea_guid, constraint text and
 * constraint type. The created entries are grouped in a dictionary keyed by integer Object_ID.
 * ReadAllTableEntries must run first, because it stores that dictionary in the table cache.
 * ResolveIdToGuidReferencesUsingCache later reads the dictionary back, looks up each parent among
 * the cache's object entries and adds an "Owner" reference. A private helper can build a where
 * clause that limits the query to given object ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using App.DataUtilities;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataModels.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
    public sealed class ObjectConstraintsTableReader : ITableReader
    {
        public ISqlFactory SqlFactory { get; set; }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            // The dictionary goes into the cache before reading starts, so entries the callback
            // adds are reachable through the cache afterwards.
            var tableEntries = new Dictionary<int, IList<ObjectConstraintEntry>>();
            tableCache.ObjectConstraintTableEntries = tableEntries;
            ReadData(tableEntries, reader);
        }

        private void ReadData(Dictionary<int, IList<ObjectConstraintEntry>> allTableEntries, EaDbReaderBase dbReader, string whereClause = null)
        {
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_objectconstraint, string.IsNullOrEmpty(whereClause));
            if (!string.IsNullOrEmpty(whereClause))
            {
                sql += " " + whereClause;
            }
            SqlFactory.ExecuteQueryReadingFunc(sql, reader =>
            {
                string objectId = reader["Object_ID"].ToInvariantString();
                string constraint = reader["Constraint"].ToInvariantString();
                string constraintType = reader["ConstraintType"].ToInvariantString();
                string eaGuid = reader["ea_guid"].ToInvariantString();

                // The GUID inputs are the fixed prefix, ea_guid, constraint and constraintType;
                // Object_ID, Weight, Notes and Status are not among them.
                string id = GuidGenerator.GetGuid("ObjectConstraint", eaGuid, constraint, constraintType);

                var idBuilder = new IntermediateObjectBuilder(id);
                var metaInfoBuilder = idBuilder.MetaInfo;
                metaInfoBuilder.AddEaTableInfoTag(EaTable.t_objectconstraint);
                // The constraint type is kept twice, once as a meta info tag and once as a string
                // property.
                metaInfoBuilder.AddOrUpdateInfoTag("ConstraintType", constraintType);

                idBuilder.AddStringProperty("ConstraintType", constraintType);
                idBuilder.AddStringProperty("Object_ID", objectId);
                idBuilder.AddStringProperty("Constraint", constraint);
                // These three columns are copied from the record by column name instead of through
                // local variables.
                idBuilder.AddInvariantStringFromRecord("Weight", reader);
                idBuilder.AddInvariantStringFromRecord("Notes", reader);
                idBuilder.AddInvariantStringFromRecord("Status", reader);

                int objectIdAsInt;
                // A non-integer Object_ID such as "" or "12a" records an error against the already
                // built identifier. The return then skips CalculateEaType, the dictionary and
                // AddReadedObject, so the row yields no object.
                if (!int.TryParse(objectId, out objectIdAsInt))
                {
                    dbReader.AddError(idBuilder.Identifier,
                        new UnexpectedTypeReadErrorInfo("Object_ID", objectId, typeof(int), Category.DataStructureError));
                    return;
                }
                
                metaInfoBuilder.CalculateEaType();

                // ParentId holds the parsed Object_ID. For example, the first constraint of object
                // 42 creates the list under key 42, and later constraints of that object are
                // appended to it.
                var tableEntry = new ObjectConstraintEntry(idBuilder.Identifier) { ParentId = objectIdAsInt };
                IList<ObjectConstraintEntry> entries;
                if (allTableEntries.TryGetValue(objectIdAsInt, out entries))
                {
                    entries.Add(tableEntry);
                }
                else
                {
                    entries = new List<ObjectConstraintEntry> { tableEntry };
                    allTableEntries.Add(objectIdAsInt, entries);
                }
                
                dbReader.AddReadedObject(idBuilder.ToIntermediateObject());
            });
        }

        /// <summary>
        /// Builds an IN filter from the ids that parse as integers and silently skips the rest. For
        /// example, {"3", "x", "7"} appends "3," and "7," and becomes " WHERE Object_ID IN (3,7)".
        /// </summary>
        private string GetWhereClauseForObjectConstraintsById(string[] id)
        {
            // A null or empty array is rejected before any text is built.
            if (id == null || !id.Any())
            {
                throw new ArgumentException(
                    $"The parameter list must not null and not empty, at least one id is required", nameof(id));
            }

            var whereClause = new StringBuilder();
            lock (whereClause)
            {
                whereClause.AppendFormat($" WHERE Object_ID IN (");
                foreach (var objId in id)
                {
                    int objIdAsInt;
                    if (int.TryParse(objId, out objIdAsInt))
                    {
                        whereClause.AppendFormat(CultureInfo.InvariantCulture, "{0},", objIdAsInt);
                    }
                }
                // Overwrites the final trailing comma with the closing parenthesis, turning
                // "(3,7," into "(3,7)".
                whereClause.Replace(',', ')', whereClause.Length - 1, 1);
            }
            return whereClause.ToInvariantString();
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            // The cache dictionary is null until ReadAllTableEntries has run, so resolving first
            // throws.
            var tableEntries = tableCache.ObjectConstraintTableEntries;
            if (tableEntries == null)
            {
                throw new ArgumentException($"{nameof(tableCache)}.{nameof(tableCache.ObjectConstraintTableEntries)} must be not null, but it is. Read the table entries from the DB first.");
            }

            foreach (IList<ObjectConstraintEntry> entries in tableEntries.Values)
            {
                foreach (var entry in entries)
                {
                    // When no parent is found, the result is null and the entry gets no owner
                    // reference and no error. The file and requires readers, by contrast, record
                    // an error and fall back to a surrogate.
                    var parent = GetParentObjectCore(tableCache, entry);
                    if (parent != null)
                    {
                        reader.AddReadedObject(new IntermediateReference(
                            entry.Identifier, parent, "Owner"));
                    }
                }
            }
        }

        private Identifier GetParentObjectCore(TableCache tableCache, ObjectConstraintEntry ownTableEntry)
        {
            ObjectEntry parentEntry;
            // ParentId 0 or -1 counts as having no parent, and no lookup is made; any other value
            // must be a key in the cache's object entries.
            if (ownTableEntry.ParentId != 0 &&
                ownTableEntry.ParentId != -1 &&
                tableCache.ObjectTableEntries.TryGetValue(ownTableEntry.ParentId, out parentEntry))
            {
                return parentEntry.Identifier;
            }
            return null;
        }

        public ObjectConstraintsTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }
    }
}
