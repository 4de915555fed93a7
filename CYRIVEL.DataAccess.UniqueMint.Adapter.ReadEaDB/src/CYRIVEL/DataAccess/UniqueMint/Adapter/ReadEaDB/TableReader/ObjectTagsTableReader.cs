/*
 * Turns each row of the EA object-properties table into an intermediate tag object and caches it
 * by its PropertyID, then links every cached tag to an owner. ReadAllTableEntries must run first.
 * It places fresh dictionaries in the TableCache and fills them through ReadData.
 * ResolveIdToGuidReferencesUsingCache then reads those dictionaries together with
 * tableCache.ObjectTableEntries, which this class does not fill, and throws if either is null.
 * Each cached tag gets exactly one "Owner" reference. It points to the matching object, or to a
 * LostAndFound package surrogate when no object matches.
 */
using System;
using System.Collections.Generic;
using App.DataUtilities;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.ModelReaders;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml.Uml2;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader {
    public sealed class ObjectTagsTableReader : TableReaderBase, ITableReader {
        /// <summary>
        /// TableName and SqlFactory, used in the error reports below, are not declared in this
        /// class and come through this base call.
        /// </summary>
        internal ObjectTagsTableReader(ISqlFactory sqlFactory)
            : base(EaTable.t_objectproperties.ToInvariantString(), sqlFactory) {
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var allTableEntries = new Dictionary<int, ObjectTagEntry>();
            // The cache holds the same dictionary instances that ReadData fills, so it sees every
            // entry without a copy step; a repeated call replaces them with new, empty ones.
            tableCache.ObjectTagTableEntries = allTableEntries;
            var guid2IdDictionary = new Dictionary<Identifier, int>();
            tableCache.ObjectTagsGuid2IdDictionary = guid2IdDictionary;
            ReadData(allTableEntries, guid2IdDictionary, reader);
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var objectTagTableEntries = tableCache.ObjectTagTableEntries;
            var objectTableEntries = tableCache.ObjectTableEntries;

            if (objectTagTableEntries == null) {
                throw new ArgumentException("tableCache.ObjectTagTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }
            else if (objectTableEntries == null) {
                throw new ArgumentException("tableCache.ObjectTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }

            foreach (var ownTableEntry in objectTagTableEntries.Values) {
                // Both 0 and -1 mean "no parent". Such tags go to the else branch, which logs
                // ReferenceNotSet instead of a lookup miss.
                if (ownTableEntry.ParentId != 0 && ownTableEntry.ParentId != -1) {
                    ObjectEntry parentTableEntry;
                    if (objectTableEntries.TryGetValue(ownTableEntry.ParentId, out parentTableEntry)) {
                        reader.AddTracedReference(new IntermediateReference(ownTableEntry.Identifier, parentTableEntry.Identifier, "Owner"));
                    }
                    else {
                        // Must be a LostAndFound
                        reader.AddError(ownTableEntry.Identifier, new MissingReferenceErrorInfo(Category.Info, "Owner", ownTableEntry.ParentId.ToInvariantString()), SqlFactory.DbConnection.DataSource, TableName);

                        // An id that is set but unmatched still gets an owner: the tag is hung
                        // under a LostAndFound package surrogate, so no tag is left without an
                        // Owner reference.
                        var foundParent = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Package);
                        reader.AddTracedReference(new IntermediateReference(ownTableEntry.Identifier, foundParent.Identifier, "Owner"));
                    }
                }
                else {
                    reader.AddError(ownTableEntry.Identifier, new ReferenceNotSetErrorInfo(Category.Info, "Owner", "ParentId", ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, TableName);

                    // Unset parents get the same surrogate package as unmatched ones; only the
                    // logged error type differs.
                    var foundParent = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Package);
                    reader.AddTracedReference(new IntermediateReference(ownTableEntry.Identifier, foundParent.Identifier, "Owner"));
                }
            }
        }

        private void ReadData(IDictionary<int, ObjectTagEntry> allTableEntries, IDictionary<Identifier, int> guid2IdDictionary, EaDbReaderBase dbReader, string whereClause = null) {
            // The flag is true when there is no where clause; the only caller passes none, so the
            // statement is used unchanged.
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_objectproperties, string.IsNullOrEmpty(whereClause));
            if (!String.IsNullOrEmpty(whereClause)) {
                sql = sql + " " + whereClause;
            }

            // The callback runs once per result row; the fields gathered before the id checks are
            // discarded if a check returns early.
            SqlFactory.ExecuteQueryReadingFunc(sql, reader => {
                var id = reader["ea_guid"].ToInvariantString();
                var identifier = (Identifier)id;

                var element = new IntermediateObjectBuilder(identifier);
                var metaInfo = element.MetaInfo;

                metaInfo.AddEaTableInfoTag(EaTable.t_objectproperties);

                // Load the collection of CustomProperties
                element.AddInvariantStringFromRecord("Property", reader);
                element.AddInvariantStringFromRecord("Notes", reader);
                element.AddInvariantStringFromRecord("Value", reader);

                var propertyId = reader["PropertyID"].ToInvariantString();
                var objectId = reader["Object_ID"].ToInvariantString();
                int typedPropertyId;
                // A row whose PropertyID or Object_ID is not an integer is logged at Info level
                // and skipped entirely: no traced object and no cache entry.
                if (!Int32.TryParse(propertyId, out typedPropertyId)) {
                    dbReader.AddError(element.Identifier, new UnexpectedTypeReadErrorInfo("PropertyID", propertyId, typeof(int), Category.Info));
                    return;
                }
                int typedObjectId;
                if (!Int32.TryParse(objectId, out typedObjectId)) {
                    dbReader.AddError(element.Identifier, new UnexpectedTypeReadErrorInfo("Object_ID", objectId, typeof(int), Category.Info));
                    return;
                }

                // Set remaining meta info
                metaInfo.CalculateEaType();

                var collectionEntry = new ObjectTagEntry(element.Identifier, typedObjectId);
                // Only the first row seen for a given guid enters the cache. The builder is passed
                // to AddTracedObject below in either case.
                if (!guid2IdDictionary.ContainsKey(element.Identifier)) {
                    allTableEntries.Add(typedPropertyId, collectionEntry);
                    guid2IdDictionary.Add(element.Identifier, typedPropertyId);
                }

                dbReader.AddTracedObject(element.ToIntermediateObject());
            });
        }
    }
}
