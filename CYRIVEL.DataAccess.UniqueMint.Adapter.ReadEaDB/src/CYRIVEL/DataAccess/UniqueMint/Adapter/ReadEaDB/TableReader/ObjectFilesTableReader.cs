/*
 * Reads object file rows and emits each one as an intermediate object. Each object's id is built
 * from the row's ea_guid, or from its Object_ID when ea_guid is empty, plus the file name. Entries
 * are grouped by integer Object_ID in a dictionary that is stored in the table cache.
 * ResolveIdToGuidReferencesUsingCache must run after ReadAllTableEntries, because it looks each
 * entry's Object_ID up in the cache's object entries to add an "Owner" reference. When the parent
 * is unset or missing, an error naming the connection's data source and the table is recorded, and
 * the owner becomes the lost-and-found surrogate component.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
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
using System.Collections;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
    public sealed class ObjectFilesTableReader : ITableReader
    {
        public ISqlFactory SqlFactory { get; set; }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var tableEntries = new Dictionary<int, IList<ObjectFileEntry>>();
            // The cache holds the same dictionary the callback fills, so resolving later sees
            // every entry whose Object_ID parsed.
            tableCache.ObjectFileTableEntries = tableEntries;
            ReadData(tableEntries, reader);
        }

        private void ReadData(Dictionary<int, IList<ObjectFileEntry>> allTableEntries, EaDbReaderBase dbReader, string whereClause = null)
        {
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_objectfiles, string.IsNullOrEmpty(whereClause));
            if (!string.IsNullOrEmpty(whereClause))
            {
                sql += " " + whereClause;
            }
            SqlFactory.ExecuteQueryReadingFunc(sql, reader =>
            {
                string objectId = reader["Object_ID"].ToInvariantString();
                string eaGuid = reader["ea_guid"].ToInvariantString();
                string fileName = reader["FileName"].ToInvariantString();

                // When ea_guid is empty, the Object_ID text takes its place. For example, ea_guid
                // "" with Object_ID "17" and FileName "a.png" gives an id built from "17" and
                // "a.png".
                if (string.IsNullOrEmpty(eaGuid))
                {
                    eaGuid = objectId;
                }

                string id = GuidGenerator.GetGuid(eaGuid, fileName);

                var idBuilder = new IntermediateObjectBuilder(id);
                var metaInfoBuilder = idBuilder.MetaInfo;
                metaInfoBuilder.AddEaTableInfoTag(EaTable.t_objectfiles);

                idBuilder.AddStringProperty("FileName", fileName);
                // Type, Note, FileSize and FileDate are copied from the record by column name.
                idBuilder.AddInvariantStringFromRecord("Type", reader);
                idBuilder.AddInvariantStringFromRecord("Note", reader);
                idBuilder.AddInvariantStringFromRecord("FileSize", reader);
                idBuilder.AddInvariantStringFromRecord("FileDate", reader);

                int objectIdAsInt;
                // On a parse failure the error is recorded against the built identifier, and the
                // return skips caching and emitting, so no object is produced for that row.
                if (!int.TryParse(objectId, out objectIdAsInt))
                {
                    dbReader.AddError(idBuilder.Identifier,
                        new UnexpectedTypeReadErrorInfo("Object_ID", objectId, typeof(int), Category.DataStructureError));
                    return;
                }
                
                metaInfoBuilder.CalculateEaType();

                // Entries that share an Object_ID go into one list under that key, which is
                // created on first use.
                var tableEntry = new ObjectFileEntry(idBuilder.Identifier) { ParentId = objectIdAsInt };
                IList<ObjectFileEntry> entries;
                if (allTableEntries.TryGetValue(objectIdAsInt, out entries))
                {
                    entries.Add(tableEntry);
                }
                else
                {
                    entries = new List<ObjectFileEntry> { tableEntry };
                    allTableEntries.Add(objectIdAsInt, entries);
                }
                
                dbReader.AddReadedObject(idBuilder.ToIntermediateObject());
            });
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            // Throws when ReadAllTableEntries has not filled the cache yet.
            var tableEntries = tableCache.ObjectFileTableEntries;
            if (tableEntries == null)
            {
                throw new ArgumentException($"{nameof(tableCache)}.{nameof(tableCache.ObjectFileTableEntries)} must be not null, but it is. Read the table entries from the DB first.");
            }

            foreach (IList<ObjectFileEntry> entries in tableEntries.Values)
            {
                foreach (var entry in entries)
                {
                    // GetParentIdentifier substitutes a surrogate on failure, so a reference is
                    // added even for unset or missing parents.
                    var parent = GetParentIdentifier(tableCache, reader, entry);
                    if (parent != null)
                    {
                        reader.AddReadedObject(new IntermediateReference(
                            entry.Identifier, parent, "Owner"));
                    }
                }
            }
        }

        private Identifier GetParentIdentifier(TableCache tableCache, EaDbReaderBase reader, ObjectFileEntry ownTableEntry)
        {
            // ParentId 0 or -1 means no owner was set. Any other value is looked up in the cache's
            // object entries.
            if (ownTableEntry.ParentId != 0 && ownTableEntry.ParentId != -1)
            {
                ObjectEntry parentEntry;
                if (tableCache.ObjectTableEntries.TryGetValue(ownTableEntry.ParentId, out parentEntry))
                {
                    return parentEntry.Identifier;
                }
                
                // The parent id is set but unknown, for example 99 with no object 99 cached; the
                // MissingReference error carries "99".
                reader.AddError(
                    ownTableEntry.Identifier,
                    new MissingReferenceErrorInfo(Category.DataStructureError, "Owner", ownTableEntry.ParentId.ToInvariantString()),
                    SqlFactory.DbConnection.DataSource, EaTable.t_objectfiles.ToInvariantString());
                return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Component).Identifier;
            }
            
            // The parent is unset (0 or -1), so a ReferenceNotSet error for ParentId is recorded
            // with the EaDb and Reader error codes combined.
            reader.AddError(
                ownTableEntry.Identifier,
                new ReferenceNotSetErrorInfo(Category.DataStructureError, "Owner", "ParentId", ErrorCode.EaDb | ErrorCode.Reader),
                SqlFactory.DbConnection.DataSource, EaTable.t_objectfiles.ToInvariantString());
            return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Component).Identifier;
        }

        public ObjectFilesTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }
    }
}
