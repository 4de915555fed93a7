/*
 * Reads object requirement rows and emits each one as an intermediate object. Each object's id is
 * built from the row's ea_guid, requirement text and SeqNo. Entries are grouped by integer
 * Object_ID in a dictionary that is stored in the table cache. ResolveIdToGuidReferencesUsingCache
 * must follow ReadAllTableEntries: it finds each entry's parent among the cache's object entries
 * and adds an "Owner" reference. An unset or unknown parent records an error and uses the
 * lost-and-found surrogate component instead. Unlike the constraint and file readers, this one
 * fixes the EaType tag to "Class" rather than calculating it.
 */
using System;
using System.Collections.Generic;
using App.DataUtilities;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml.Uml2;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
    public sealed class ObjectRequiresTableReader : ITableReader
    {
        public ISqlFactory SqlFactory { get; set; }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var tableEntries = new Dictionary<int, IList<ObjectRequiresEntry>>();
            tableCache.ObjectRequiresTableEntries = tableEntries;
            ReadData(tableEntries, reader);
        }

        private void ReadData(Dictionary<int, IList<ObjectRequiresEntry>> allTableEntries, EaDbReaderBase dbReader, string whereClause = null)
        {
            // The statement key differs in form from the other readers' table-named keys; the
            // where-clause handling is the same.
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.ObjectRequiresTableReader, string.IsNullOrEmpty(whereClause));
            if (!string.IsNullOrEmpty(whereClause))
            {
                sql += " " + whereClause;
            }
            SqlFactory.ExecuteQueryReadingFunc(sql, reader =>
            {
                // All columns are read as invariant strings up front. Unlike the file reader,
                // there is no fallback when ea_guid is empty.
                string eaGuid = reader["ea_guid"].ToInvariantString();
                string seqNo = reader["SeqNo"].ToInvariantString();
                string objectId = reader["Object_ID"].ToInvariantString();
                string requirement = reader["Requirement"].ToInvariantString();
                string reqType = reader["ReqType"].ToInvariantString();
                string status = reader["Status"].ToInvariantString();
                string notes = reader["Notes"].ToInvariantString();
                string stability = reader["Stability"].ToInvariantString();
                string difficulty = reader["Difficulty"].ToInvariantString();
                string priority = reader["Priority"].ToInvariantString();

                // SeqNo is part of the GUID inputs, alongside ea_guid and the requirement text.
                string id = GuidGenerator.GetGuid(eaGuid, requirement, seqNo);

                var idBuilder = new IntermediateObjectBuilder(id);
                var metaInfoBuilder = idBuilder.MetaInfo;
                metaInfoBuilder.AddEaTableInfoTag(EaTable.t_objectrequires);

                // The text columns are stored through AddOrUpdateProperty with the constant "EADB"
                // argument, while LastUpdate below is copied from the record by column name.
                idBuilder.AddOrUpdateProperty("Requirement", "EADB", requirement);
                idBuilder.AddOrUpdateProperty("ReqType", "EADB", reqType);
                idBuilder.AddOrUpdateProperty("Status", "EADB", status);
                idBuilder.AddOrUpdateProperty("Notes", "EADB", notes);
                idBuilder.AddOrUpdateProperty("Stability", "EADB", stability);
                idBuilder.AddOrUpdateProperty("Difficulty", "EADB", difficulty);
                idBuilder.AddOrUpdateProperty("Priority", "EADB", priority);
                idBuilder.AddInvariantStringFromRecord("LastUpdate", reader);

                int objectIdAsInt;
                // A non-integer Object_ID records an error, and the return leaves the row out of
                // the dictionary and the output.
                if (!int.TryParse(objectId, out objectIdAsInt))
                {
                    dbReader.AddError(idBuilder.Identifier,
                        new UnexpectedTypeReadErrorInfo("Object_ID", objectId, typeof(int), Category.DataStructureError));
                    return;
                }

                // The EaType tag is set only for rows that passed the Object_ID check, and always
                // to the constant "Class".
                metaInfoBuilder.AddOrUpdateInfoTag("EaType", "Class");

                // The parsed Object_ID becomes ParentId and also the dictionary key; the first
                // requirement of an object creates its list.
                var tableEntry = new ObjectRequiresEntry(idBuilder.Identifier) { ParentId = objectIdAsInt };
                IList<ObjectRequiresEntry> entries;
                if (allTableEntries.TryGetValue(objectIdAsInt, out entries))
                {
                    entries.Add(tableEntry);
                }
                else
                {
                    entries = new List<ObjectRequiresEntry> { tableEntry };
                    allTableEntries.Add(objectIdAsInt, entries);
                }

                dbReader.AddReadedObject(idBuilder.ToIntermediateObject());
            });
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            // Resolving before reading finds the cache dictionary null and throws.
            var tableEntries = tableCache.ObjectRequiresTableEntries;
            if (tableEntries == null)
            {
                throw new ArgumentException($"{nameof(tableCache)}.{nameof(tableCache.ObjectRequiresTableEntries)} must be not null, but it is. Read the table entries from the DB first.");
            }

            foreach (IList<ObjectRequiresEntry> entries in tableEntries.Values)
            {
                foreach (var entry in entries)
                {
                    // This never gets null from a failed lookup, because a surrogate replaces
                    // missing or unset parents.
                    var parent = GetParentIdentifier(tableCache, reader, entry);
                    if (parent != null)
                    {
                        reader.AddReadedObject(new IntermediateReference(
                            entry.Identifier, parent, "Owner"));
                    }
                }
            }
        }

        private Identifier GetParentIdentifier(TableCache tableCache, EaDbReaderBase reader, ObjectRequiresEntry ownTableEntry)
        {
            // ParentId 0 or -1 is treated as unset. Other values must exist in the cache's object
            // entries.
            if (ownTableEntry.ParentId != 0 && ownTableEntry.ParentId != -1)
            {
                ObjectEntry parentEntry;
                if (tableCache.ObjectTableEntries.TryGetValue(ownTableEntry.ParentId, out parentEntry))
                {
                    return parentEntry.Identifier;
                }

                // Records that the owner id, for example 99, is not among the cached objects,
                // together with the data source and table name, then falls back to the surrogate.
                reader.AddError(
                    ownTableEntry.Identifier,
                    new MissingReferenceErrorInfo(Category.DataStructureError, "Owner", ownTableEntry.ParentId.ToInvariantString()),
                    SqlFactory.DbConnection.DataSource, EaTable.t_objectrequires.ToInvariantString());
                return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Component).Identifier;
            }

            // The owner is unset, so a ReferenceNotSet error is recorded before the surrogate
            // component is returned.
            reader.AddError(
                ownTableEntry.Identifier,
                new ReferenceNotSetErrorInfo(Category.DataStructureError, "Owner", "ParentId", ErrorCode.EaDb | ErrorCode.Reader),
                SqlFactory.DbConnection.DataSource, EaTable.t_objectrequires.ToInvariantString());
            return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Component).Identifier;
        }

        public ObjectRequiresTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }
    }
}
