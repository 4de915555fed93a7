/*
 * Loads the requirement types table as reference data in two phases. ReadAllTableEntries puts a
 * fresh dictionary keyed by Requirement text into the TableCache and fills it while each row
 * becomes an intermediate object. ResolveIdToGuidReferencesUsingCache later reads that dictionary
 * back and links each entry to the root as its Owner. The read must therefore run first, or the
 * resolve step throws. A repeated Requirement keeps the first row and reports the later one as a
 * duplicate-GUID error.
 */
using System.Collections.Generic;
using App.DataUtilities;
using LookupEntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;
using EaObjectMetaInfo = CYRIVEL.DataModels.EaDb.StringConstants.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
  public sealed class RequireTypesTableReader : ITableReader
  {
    public SqlFactory.ISqlFactory? SqlFactory { get; set; }

    public RequireTypesTableReader(SqlFactory.ISqlFactory sqlFactory)
    {
      SqlFactory = sqlFactory;
    }

    public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
    {
      // The dictionary is stored in the cache before it is filled, so the cache and ReadData share
      // the same instance.
      var allTableEntries = new Dictionary<string, RequireTypeEntry>();
      tableCache.RequireTypesTableEntries = allTableEntries;

      ReadData(allTableEntries, reader);
    }

    private void ReadData(Dictionary<string, RequireTypeEntry> allTableEntries,
      EaDbReaderBase dbReader, string? whereClause = null)
    {
      // True is passed when there is no where clause; a given clause is appended after a space.
      var sql = SqlFactory!.ProvideSqlStatement(SqlStatements.t_requiretypes,
        string.IsNullOrEmpty(whereClause));
      if (!string.IsNullOrEmpty(whereClause))
      {
        sql += $" {whereClause}";
      }

      SqlFactory.ExecuteQueryReadingFunc(sql, (reader) =>
      {
        var description = reader["Description"].ToInvariantString();
        var requirement = reader["Requirement"].ToInvariantString();
        var numericWeight = reader["NumericWeight"].ToInvariantString();
        var notes = reader["Notes"].ToInvariantString();

        // The identifier comes from the Requirement text alone via the secondary-key helper, so
        // the other columns do not affect it.
        var guid = GuidNameHelper.GuidForSecondaryKey(requirement);

        var currentEaObject = new IntermediateObjectBuilder(guid);
        var metaInfo = currentEaObject.MetaInfo!;
        metaInfo.AddEaTableInfoTag(EaTable.t_requiretypes);

        currentEaObject.AddStringProperty("Requirement", requirement);
        currentEaObject.AddStringProperty("Notes", notes);
        currentEaObject.AddStringProperty("NumericWeight", numericWeight);
        currentEaObject.AddStringProperty("Description", description);

        metaInfo.AddOrUpdateInfoTag("EaType", AllEaTypes.ReferenceData.ToInvariantString());

        var tableEntry = new RequireTypeEntry(currentEaObject.Identifier);
        // First row wins: for two rows with Requirement "Functional", the second is neither cached
        // nor added as an object, only reported.
        if (!allTableEntries.ContainsKey(requirement))
        {
          allTableEntries.Add(requirement, tableEntry);
          dbReader.AddIntermediateObject(currentEaObject.ToIntermediateObject());
        }
        else
        {
          // The error carries the identifier of the rejected row; its built object is discarded.
          dbReader.AddError(currentEaObject.Identifier,
            new ErrorHandling.DuplicateGuidErrorInfo("requiretype",
              Contracts.ErrorHandling.ErrorCode.DuplicateGuid | Contracts.ErrorHandling.ErrorCode.EaDb));
        }
      });
    }

    public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
    {
      var requireTypesTableEntries = tableCache.RequireTypesTableEntries;
      // Guards the required call order: a null cache entry means ReadAllTableEntries has not run
      // for this cache.
      if (requireTypesTableEntries == null)
      {
        throw new System.ArgumentException($"tableCache.{nameof(tableCache.RequireTypesTableEntries)} must be not null, " +
                                           $"but it is. Read the table entries from the DB first.");
      }

      var rootIdentifier = ReferenceData.Instance.Root;
      // One Owner reference per cached entry, so rows rejected as duplicates get none.
      foreach (var tableEntry in requireTypesTableEntries.Values)
      {
        reader.AddIntermediateReference(new IntermediateReference(
          tableEntry.Identifier,
          rootIdentifier,
          $"{nameof(EaObjectMetaInfo.Owner)}"));
      }
    }
  }
}
