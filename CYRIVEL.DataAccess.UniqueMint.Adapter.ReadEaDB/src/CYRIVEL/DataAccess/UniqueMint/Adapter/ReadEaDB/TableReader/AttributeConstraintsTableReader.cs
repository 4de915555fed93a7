/*
 * Reads the rows of the attribute constraints table into intermediate objects, then links each one
 * to an owning attribute. ReadAllTableEntries puts an empty dictionary into the shared TableCache
 * and fills it through ReadData. For each row, ReadData builds an object, checks the numeric
 * columns and files an entry under the row's ID. ResolveIdToGuidReferencesUsingCache must run
 * after that, and after tableCache.AttributeTableEntries has been filled. It looks each entry's
 * ParentId up in that cache to add an Owner reference.
 */
using System;
using System.Collections.Generic;
using App.DataUtilities;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml.Uml2;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
    public sealed class AttributeConstraintsTableReader : ITableReader
    {
        /// <summary>
        /// Builds the SQL text and runs the query, and its DbConnection.DataSource is named in
        /// every error this reader records during resolution.
        /// </summary>
        public ISqlFactory SqlFactory { get; set; }

        internal AttributeConstraintsTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            // The dictionary is stored in the cache before it is filled, so the cache and ReadData
            // share one instance and the cache sees every row ReadData keeps.
            var attributeTableEntryById = new Dictionary<int, IList<AttributeConstraintEntry>>();
            tableCache.AttributeConstraintTableEntries = attributeTableEntryById;
            ReadData(attributeTableEntryById, reader);
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            // The cache must already hold the dictionary from ReadAllTableEntries; an empty
            // dictionary passes this check and simply adds no references.
            var attributeConstraintTableEntriesDictionary = tableCache.AttributeConstraintTableEntries;
            if (attributeConstraintTableEntriesDictionary == null)
                throw new ArgumentException("tableCache.AttributeConstraintsTableEntries must be not null, but it is. Read the table entries from the DB first.");

            foreach (var attributeConstraintTableEntries in attributeConstraintTableEntriesDictionary.Values)
            {
                foreach (var attributeConstraintTableEntry in attributeConstraintTableEntries)
                {
                    // Resolve owner here.
                    var parentIdentifier = GetParentIdentifier(tableCache, reader, attributeConstraintTableEntry);
                    if (parentIdentifier != null)
                        reader.AddReference(new IntermediateReference(attributeConstraintTableEntry.Identifier, parentIdentifier, "Owner"));
                }
            }
        }

        private void ReadData(IDictionary<int, IList<AttributeConstraintEntry>> allTableEntries, EaDbReaderBase dbReader, string whereClause = null)
        {
            // The flag passed is true only when no extra clause is given; a clause is appended
            // after a single space.
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_attributeconstraints, string.IsNullOrEmpty(whereClause));
            if (!string.IsNullOrEmpty(whereClause))
            {
                sql += " " + whereClause;
            }
            SqlFactory.ExecuteQueryReadingFunc(sql, reader =>
            {
                var attributeconstraintGuid = reader["ea_guid"].ToInvariantString();
                var attributeGuid = reader["attribute_guid"].ToInvariantString();
                var constraint = reader["Constraint"].ToInvariantString();
                var idString = reader["ID"].ToInvariantString();
                // The identifier is not taken from ea_guid but built from the literal kind, the
                // constraint text and the owning attribute's guid, so two rows with the same
                // constraint on the same attribute get the same identifier.
                var attributeDefId = GuidGenerator.GetGuid("AttributeConstraint", constraint, attributeGuid);

                var builder = new IntermediateObjectBuilder(attributeDefId);
                var metaInfoBuilder = builder.MetaInfo;
                metaInfoBuilder.AddEaTableInfoTag(EaTable.t_attributeconstraints);

                var objectIdStr = reader["Object_ID"].ToInvariantString();
                builder.AddStringProperty("Object_ID", objectIdStr);

                builder.AddStringProperty("Constraint", constraint);
                builder.AddInvariantStringFromRecord("Notes", reader);
                builder.AddInvariantStringFromRecord("Type", reader);
                builder.AddStringProperty("ID", idString);

                int objectId;
                // If either number fails to parse, the error is recorded and the row is dropped:
                // no entry is cached and no object is added, even though properties were already
                // put on the builder.
                if (!int.TryParse(objectIdStr, out objectId))
                {
                    dbReader.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo("Object_ID", objectIdStr, typeof(int), Contracts.ErrorHandling.Category.Error));
                    return;
                }

                int id;
                if (!int.TryParse(idString, out id))
                {
                    dbReader.AddError(builder.Identifier, new UnexpectedTypeReadErrorInfo("ID", idString, typeof(int), Contracts.ErrorHandling.Category.Error));
                    return;
                }

                metaInfoBuilder.CalculateEaType();
                // The parsed ID column becomes ParentId and also the dictionary key, which is the
                // value later looked up among the attribute entries.
                var entry = new AttributeConstraintEntry(builder.Identifier) { ParentId = id };

                IList<AttributeConstraintEntry> constraintEntries;
                // Entries that share an ID are grouped in one list. For example, rows with ID 7, 7
                // and 9 give key 7 with two entries and key 9 with one.
                if (allTableEntries.TryGetValue(id, out constraintEntries))
                {
                    constraintEntries.Add(entry);
                }
                else
                {
                    constraintEntries = new List<AttributeConstraintEntry>();
                    constraintEntries.Add(entry);
                    allTableEntries.Add(id, constraintEntries);
                }

                dbReader.AddObject(builder.ToIntermediateObject());
            });
        }

        private Identifier GetParentIdentifier(TableCache tableCache, EaDbReaderBase reader, AttributeConstraintEntry ownTableEntry)
        {
            // Both 0 and -1 count as no owner set; such an entry gets a ReferenceNotSet error,
            // while a value absent from the attribute cache gets a MissingReference error naming
            // that value.
            if (ownTableEntry.ParentId != 0 && ownTableEntry.ParentId != -1)
            {
                AttributeEntry entryX;
                if (tableCache.AttributeTableEntries.TryGetValue(ownTableEntry.ParentId, out entryX))
                {
                    return entryX.Identifier;
                }
                else
                {
                    reader.AddError(ownTableEntry.Identifier, new MissingReferenceErrorInfo(Contracts.ErrorHandling.Category.Error, "Owner", ownTableEntry.ParentId.ToInvariantString()), SqlFactory.DbConnection.DataSource, EaTable.t_attributeconstraints.ToInvariantString());
                    return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Property).Identifier;
                }
            }
            else
            {
                reader.AddError(ownTableEntry.Identifier, new ReferenceNotSetErrorInfo(Contracts.ErrorHandling.Category.Error, "Owner", "ParentId", Contracts.ErrorHandling.ErrorCode.EaDb | Contracts.ErrorHandling.ErrorCode.Reader), SqlFactory.DbConnection.DataSource, EaTable.t_attributeconstraints.ToInvariantString());
                return LostAndFound.Instance.GetSurrogate(AllUmlTypes.Property).Identifier;
            }
        }
    }
}
