/*
 * Turns each row of the object-scenarios table into an intermediate object and groups those rows
 * by parent object id in a shared table cache. A second pass then links every cached entry to its
 * owning object. ReadAllTableEntries must run before ResolveIdToGuidReferencesUsingCache, which
 * fails when the cache was never filled. During the second pass, an owner that is missing or unset
 * is reported through the reader as an error. In that case the Owner reference points at a
 * surrogate identifier from LostAndFound instead of being dropped.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using App.DataUtilities;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataModels.MyUml.Uml2;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
    public sealed class ObjectScenariosTableReader : ITableReader
    {
        public ObjectScenariosTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var allTableEntries = new Dictionary<int, IList<ObjectScenarioEntry>>();
            // The cache gets the same dictionary instance that ReadData then fills in place, so no
            // copy back is needed afterwards.
            tableCache.ObjectScenarioTableEntries = allTableEntries;
            ReadData(allTableEntries, reader);
        }

        private void ReadData(Dictionary<int, IList<ObjectScenarioEntry>> allTableEntries, EaDbReaderBase dbReader, string whereClause = null)
        {
            // The second argument is true only when no where clause is given. Any clause is then
            // appended after a space, so "WHERE x = 1" yields "<statement> WHERE x = 1".
            // ReadAllTableEntries passes none, so the whole table is read.
            var sqlStatement = SqlFactory.ProvideSqlStatement(SqlStatements.t_objectscenarios, string.IsNullOrEmpty(whereClause));

            if (!string.IsNullOrEmpty(whereClause))
            {
                sqlStatement += " " + whereClause;
            }

            // This callback runs once per returned row and writes into both the cache dictionary
            // and the reader.
            SqlFactory.ExecuteQueryReadingFunc(sqlStatement, reader =>
            {
                var eaObjectId = reader["Object_ID"].ToInvariantString();
                var eaGuid = reader["ea_guid"].ToInvariantString();
                var builder = new IntermediateObjectBuilder(eaGuid);

                // Properties that are meta infos
                builder.MetaInfo.AddEaTableInfoTag(EaTable.t_objectscenarios);
                builder.MetaInfo.AddOrUpdateInfoTag("EaType", ((AllEaTypes)23).ToInvariantString());

                builder.AddInvariantStringFromRecord("Scenario", reader);
                builder.AddInvariantStringFromRecord("ScenarioType", reader);
                builder.AddInvariantStringFromRecord("EValue", reader);
                builder.AddInvariantStringFromRecord("Notes", reader);
                builder.AddInvariantStringFromRecord("XMLContent", reader);
                builder.AddStringProperty("Object_ID", eaObjectId);

                // Properties that are represented as references using "guids"
                if (!int.TryParse(eaObjectId, out var objectId))
                {
                    // A non-numeric Object_ID such as "abc" records an error and skips the row
                    // completely. The row gets no cache entry and no intermediate object, even
                    // though the builder was already populated.
                    dbReader.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo("Object_ID", eaObjectId, typeof(int), (Category)3));
                    return;
                }

                var entry = new ObjectScenarioEntry(builder.Identifier)
                {
                    ParentId = objectId,
                };

                // Rows sharing a parent are collected under one key in read order. For example,
                // two rows with Object_ID 7 end up in a single list under key 7.
                if (!allTableEntries.TryGetValue(objectId, out var parentEntries))
                {
                    parentEntries = new List<ObjectScenarioEntry>();
                    parentEntries.Add(entry);
                    allTableEntries.Add(objectId, parentEntries);
                }
                else
                {
                    parentEntries.Add(entry);
                }
                // The intermediate object is emitted only after its entry is cached, so every
                // emitted row also takes part in reference resolution.
                dbReader.AddIntermediateObject(builder.ToIntermediateObject());
            });
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var allOwnTableEntries = tableCache.ObjectScenarioTableEntries;
            // The cache is null here only when ReadAllTableEntries has not been called on this
            // cache.
            if (allOwnTableEntries == null)
            {
                throw new System.ArgumentException("tableCache.ObjectScenarioTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }

            foreach (var ownTableEntries in allOwnTableEntries.Values)
            {
                foreach (var ownTableEntry in ownTableEntries)
                {
                    var userSuppliedIdentifier = GetParentIdentifier(tableCache, reader, ownTableEntry);

                    // Both failure paths in GetParentIdentifier also return an identifier, so
                    // unresolved owners still receive an Owner reference.
                    if (userSuppliedIdentifier != null)
                    {
                        reader.AddIntermediateReference(
                            new IntermediateReference(
                                ownTableEntry.Identifier, userSuppliedIdentifier, "Owner"
                            ));
                    }
                }
            }
        }

        private Identifier GetParentIdentifier(TableCache tableCache, EaDbReaderBase reader, ObjectScenarioEntry ownTableEntry)
        {
            // A ParentId of 0 or -1 counts as "no parent" and goes straight to the ReferenceNotSet
            // error below.
            if (ownTableEntry.ParentId != 0 && ownTableEntry.ParentId != -1)
            {
                // The parent is looked up by the same integer id in the object table cache, which
                // must already be filled.
                if (tableCache.ObjectTableEntries.TryGetValue(ownTableEntry.ParentId, out var parent))
                {
                    return parent.Identifier;
                }

                // The explanation names the connection's data source and a table for the error,
                // and then falls through to the surrogate.
                reader.AddErrorWithExplanation(ownTableEntry.Identifier,
                    new MissingReferenceErrorInfo((Category)3, "Owner", ownTableEntry.ParentId.ToInvariantString()),
                    SqlFactory.DbConnection.DataSource, ((EaTable)4).ToInvariantString()
                );

                // Error occured - return surrogate identifier
                return ((IReadOnlyIntermediateObject)LostAndFound.Instance.GetSurrogate((AllUmlTypes)24)).Identifier;
            }

            // No parent! Reference not set - return surrogate identifier
            reader.AddErrorWithExplanation(ownTableEntry.Identifier,
                new ReferenceNotSetErrorInfo((Category)3, "Owner", "ParentId", ErrorCode.EaDb | ErrorCode.Reader),
                SqlFactory.DbConnection.DataSource, ((EaTable)4).ToInvariantString()
            );

            // Both error paths share the same kind of LostAndFound surrogate as owner.
            return ((IReadOnlyIntermediateObject)LostAndFound.Instance.GetSurrogate((AllUmlTypes)24)).Identifier;
        }

        /// <summary>
        /// This factory builds and runs the query, and it also supplies the DataSource used in
        /// error explanations.
        /// </summary>
        public ISqlFactory SqlFactory { get; set; }
    }
}
