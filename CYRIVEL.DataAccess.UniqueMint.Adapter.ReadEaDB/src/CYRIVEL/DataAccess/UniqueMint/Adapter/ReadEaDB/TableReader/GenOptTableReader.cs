/*
 * Reads the t_genopt table in two passes. ReadAllTableEntries publishes an empty dictionary in the
 * cache, and ReadData fills it row by row while adding one intermediate object per new name to the
 * reader. ResolveIdToGuidReferencesUsingCache later walks the same dictionary to add Owner
 * references, and it throws if the read pass has not stored the dictionary first. The dictionary,
 * keyed by the resolved prefixed name, is the only state the two passes share.
 */
using System.Collections.Generic;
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
    /// Reads t_genopt rows; each row's identity comes from its prefixed AppliesTo and Option, not
    /// from a database id.
    /// </summary>
    public sealed class GenOptTableReader : ITableReader
    {
        /// <summary>
        /// ReadData calls this without a null check, so it must be set before ReadAllTableEntries
        /// runs; the constructor assigns it.
        /// </summary>
        public ISqlFactory SqlFactory { get; set; }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            var allTableEntries = new Dictionary<string, GenOptEntry>();
            // The dictionary is placed in the cache before any row is read, so the resolve pass
            // finds it even if the query fails partway.
            tableCache.GenOptTableEntries = allTableEntries;

            ReadData(allTableEntries, reader);
        }

        private void ReadData(IDictionary<string, GenOptEntry> allTableEntries, EaDbReaderBase dbReader, string whereClause = null)
        {
            // ReadAllTableEntries never passes a where clause, so the flag is true and the
            // statement is used exactly as the factory returns it.
            var sqlSt = SqlFactory.ProvideSqlStatement(SqlStatements.t_genopt, string.IsNullOrEmpty(whereClause));

            if (!string.IsNullOrEmpty(whereClause))
            {
                sqlSt = $"{sqlSt} {whereClause}";
            }
            SqlFactory.ExecuteQueryReadingFunc(sqlSt, reader =>
                                                      {
                                                          var appliesTo = reader["AppliesTo"].ToInvariantString();
                                                          var option    = reader["Option"].ToInvariantString();
                                                          // The resolved name is the dictionary key below, so
                                                          // two rows that resolve to the same name count as
                                                          // duplicates.
                                                          var str       = GuidNameHelper.ResolvePrefixedName(appliesTo, option);
                                                          // Deterministic GUID from the resolved name, so rows
                                                          // with the same name collide.
                                                          var key       = GuidNameHelper.ComputeGuid(str);
                                                          var intermediateObject = new IntermediateObjectBuilder(key);

                                                          var metInfo = intermediateObject.MetaInfo;
                                                          metInfo.AddEaTableInfoTag(EaTable.t_genopt);

                                                          // The resolved prefixed name is stored as AppliesTo,
                                                          // not the raw column.
                                                          intermediateObject.AddStringProperty("AppliesTo", str);
                                                          intermediateObject.AddStringProperty("Option", option);

                                                          // Every option row gets the docDocument EA type tag,
                                                          // set directly instead of being calculated.
                                                          metInfo.AddOrUpdateInfoTag(/*EA Type*/ "EaType", AllEaTypes.docDocument.ToInvariantString());
                                                          var gen = new GenOptEntry(intermediateObject.Identifier);

                                                          // The first row for a name wins; later ones are
                                                          // reported as non-fatal duplicates and not added.
                                                          if (!allTableEntries.ContainsKey(str))
                                                          {
                                                              allTableEntries.Add(str, gen);
                                                              // The dictionary entry and the object are added
                                                              // together, so the Owner pass only covers objects
                                                              // that reached the reader.
                                                              dbReader.AddEntry(intermediateObject.ToIntermediateObject());
                                                              return;
                                                          }

                                                          // The duplicate is filed under its computed
                                                          // identifier, which matches the first row's because
                                                          // both come from the same name. The message shows
                                                          // the raw AppliesTo value.
                                                          dbReader.AddError(intermediateObject.Identifier, new DuplicateGuidErrorInfo($"genopt for '{appliesTo}'", ErrorCode.DuplicateGuid | ErrorCode.EaDb, Category.Error));
                                                      }
            );
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var optEntries = tableCache.GenOptTableEntries;
            if (optEntries == null) { throw new System.ArgumentException("tableCache.GenOptTableEntries must be not null, but it is. Read the table entries from the DB first."); }

            // The root identifier is read once and shared by every Owner reference in the loop.
            var modelGuid = ReferenceData.Instance.Root;
            // Every option is owned by the model root.
            foreach (var opt in optEntries.Values)
            {
                reader.AddEntry(new IntermediateReference(opt.Identifier, modelGuid, "Owner"));
            }
        }

        public GenOptTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }
    }
}
