/*
 * Loads the constraint-type rows into the shared TableCache and into the reader's intermediate
 * model store, then attaches each loaded entry to the reference-data root. ReadAllTableEntries
 * must run first. It installs an empty dictionary, keyed by the Constraint text, in the cache and
 * fills it row by row. ResolveIdToGuidReferencesUsingCache later walks that dictionary and throws
 * if it is still null. Unlike the other readers, this class does not derive from TableReaderBase
 * and keeps its own SqlFactory, which the constructor sets through the property setter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using App.DataUtilities;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataModels.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
    /// <summary>
    /// This class reads the t_constrainttypes.
    /// </summary>
    public sealed class ConstraintTypesTableReader : ITableReader
    {
        /// <summary>
        /// Set only by the SqlFactory setter, so it always matches the factory that was last
        /// assigned.
        /// </summary>
        private bool _mySqlBinaryWorkAroundNeeded;
        private ISqlFactory _sqlFactory;

        public ISqlFactory SqlFactory
        {
            get { return _sqlFactory; }
            set
            {
                _sqlFactory = value;
                // The check ignores case. A MySQL factory whose connection string is
                // "Server=h;Database=d" gives true. A string containing "Provider=x;" in any
                // casing, or an empty or null string, gives false, as does any other factory type.
                _mySqlBinaryWorkAroundNeeded = (SqlFactory is SqlMySqlFactory) &&
                                               !string.IsNullOrEmpty(SqlFactory.ConnectionString) &&
                                               !(SqlFactory.ConnectionString.ToLower().Contains("provider="));
            }
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var constraintTypesTableEntries = new Dictionary<string, ConstraintTypeEntry>();
            // The cache gets the dictionary before it is filled, so the cache and ReadData share
            // one instance.
            tableCache.ConstraintTypesTableEntries = constraintTypesTableEntries;
            ReadData(constraintTypesTableEntries, reader);
        }

        private void ReadData(Dictionary<string, ConstraintTypeEntry> allTableEntries, EaDbReaderBase dbReader, string whereClause = null)
        {
            // The second argument is true only when no where clause is given, and
            // ReadAllTableEntries never passes one.
            var query = SqlFactory.ProvideSqlStatement(SqlStatements.t_constrainttypes, string.IsNullOrEmpty(whereClause));
            if (!string.IsNullOrEmpty(whereClause))
            {
                query += " " + whereClause;
            }
            SqlFactory.ExecuteQueryReadingFunc(query, reader =>
            {
                var description = reader["Description"].ToInvariantString();
                var constraint = reader["Constraint"].ToInvariantString();
                var notes = reader["Notes"].ToInvariantString();

                // The identifier is derived from the Constraint text alone, which is also the
                // dictionary key below.
                var guidString = GuidNameHelper.GuidForTertiaryKey(constraint);
                var constraintTypeObjectBuilder = new IntermediateObjectBuilder((Identifier)guidString);
                var metaInfo = constraintTypeObjectBuilder.MetaInfo;
                metaInfo.AddEaTableInfoTag(EaTable.t_constrainttypes);
                constraintTypeObjectBuilder.AddStringProperty("Constraint", constraint);
                constraintTypeObjectBuilder.AddStringProperty("Notes", notes);
                constraintTypeObjectBuilder.AddStringProperty("Description", description);
                metaInfo.AddOrUpdateInfoTag("EaType", AllEaTypes.Constraint.ToInvariantString());

                var constraintTypeTableEntry = new ConstraintTypeEntry(constraintTypeObjectBuilder.Identifier);

                // The first row for a given Constraint wins. Later rows with the same text,
                // compared case-sensitively by the default string comparer, are not loaded and
                // only produce a DuplicateGuid error.
                if (!allTableEntries.ContainsKey(constraint))
                {
                    allTableEntries.Add(constraint, constraintTypeTableEntry);
                    dbReader.AddAndLoadIntermediate(constraintTypeObjectBuilder.ToIntermediateObject());
                }
                else
                {
                    dbReader.AddError(constraintTypeObjectBuilder.Identifier, new DuplicateGuidErrorInfo("constrainttype", ErrorCode.DuplicateGuid | ErrorCode.EaDb));
                }
            });
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var constraintTypesTableEntries = tableCache.ConstraintTypesTableEntries;
            if (constraintTypesTableEntries == null)
            {
                throw new ArgumentException("tableCache.ConstraintTypesTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }

            // Every constraint type gets the same owner, the reference-data root, whatever its row
            // contained.
            var guidReference = ReferenceData.Instance.Root;
            foreach (var constraintTypeTableEntry in constraintTypesTableEntries.Values)
            {
                reader.AddAndLoadReference(new IntermediateReference(constraintTypeTableEntry.Identifier, guidReference, "Owner"));
            }
        }

        /// <summary>
        /// Assigning through the property rather than the field also computes the workaround flag.
        /// </summary>
        public ConstraintTypesTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }
    }
}
