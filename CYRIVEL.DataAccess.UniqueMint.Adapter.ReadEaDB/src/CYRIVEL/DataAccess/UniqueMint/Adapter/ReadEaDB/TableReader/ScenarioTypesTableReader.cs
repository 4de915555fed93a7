/*
 * Loads the scenario types table as reference data for a later ownership pass. ReadAllTableEntries
 * registers a new dictionary keyed by ScenarioType text in the TableCache. ReadData then fills it
 * while adding an intermediate object for each first-seen row. ResolveIdToGuidReferencesUsingCache
 * reads the same dictionary back and adds an Owner reference to the root for every entry, so it
 * depends on the read having run.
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
  public sealed class ScenarioTypesTableReader : ITableReader
  {
    public ISqlFactory? SqlFactory { get; set; }

    public ScenarioTypesTableReader(ISqlFactory sqlFactory)
    {
      SqlFactory = sqlFactory;
    }

    public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
    {
      var allTableEntries = new Dictionary<string, ScenarioTypeEntry>();
      // Set in the cache before reading so the resolve phase sees exactly the entries ReadData
      // adds.
      tableCache.ScenarioTypesTableEntries = allTableEntries;

      ReadData(allTableEntries, reader);
    }

    private void ReadData(Dictionary<string, ScenarioTypeEntry> allTableEntries,
      EaDbReaderBase dbReader, string? whereClause = null)
    {
      // With no where clause the factory is told so via true; otherwise the clause follows the
      // base statement after a space.
      var sql = SqlFactory!.ProvideSqlStatement(SqlStatements.t_scenariotypes,
        string.IsNullOrEmpty(whereClause));
      if (!string.IsNullOrEmpty(whereClause))
      {
        sql += $" {whereClause}";
      }

      SqlFactory.ExecuteQueryReadingFunc(sql, (reader) =>
      {
        var description = reader["Description"].ToInvariantString();
        var scenarioType = reader["ScenarioType"].ToInvariantString();
        var numericWeight = reader["NumericWeight"].ToInvariantString();
        var notes = reader["Notes"].ToInvariantString();

        // Identifier derived by the primary-key helper from ScenarioType alone.
        var guid = GuidNameHelper.GuidForPrimaryKey(scenarioType);

        var currentEaObject = new IntermediateObjectBuilder(guid);
        var metaInfo = currentEaObject.MetaInfo!;
        metaInfo.AddEaTableInfoTag(EaTable.t_scenariotypes);

        currentEaObject.AddStringProperty("ScenarioType", scenarioType);
        currentEaObject.AddStringProperty("Notes", notes);
        currentEaObject.AddStringProperty("NumericWeight", numericWeight);
        currentEaObject.AddStringProperty("Description", description);

        metaInfo.AddOrUpdateInfoTag("EaType", AllEaTypes.ReferenceData.ToInvariantString());

        var tableEntry = new ScenarioTypeEntry(currentEaObject.Identifier);
        // For two rows both named "Alternate", the first is cached and emitted; the second is
        // reported with its own identifier and dropped.
        if (!allTableEntries.ContainsKey(scenarioType))
        {
          allTableEntries.Add(scenarioType, tableEntry);
          dbReader.AddIntermediateObject(currentEaObject.ToIntermediateObject());
        }
        else
        {
          dbReader.AddError(currentEaObject.Identifier,
            new ErrorHandling.DuplicateGuidErrorInfo("scenariotype",
              Contracts.ErrorHandling.ErrorCode.DuplicateGuid | Contracts.ErrorHandling.ErrorCode.EaDb));
        }
      });
    }

    public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
    {
      var scenarioTypesTableEntries = tableCache.ScenarioTypesTableEntries;
      if (scenarioTypesTableEntries == null)
      {
        // Thrown when ReadAllTableEntries was not called for this cache first.
        throw new System.ArgumentException($"tableCache.{nameof(tableCache.ScenarioTypesTableEntries)} must be not null, " +
                                           $"but it is. Read the table entries from the DB first.");
      }

      var rootIdentifier = ReferenceData.Instance.Root;
      // Each cached scenario type gets exactly one Owner reference to the shared root.
      foreach (var tableEntry in scenarioTypesTableEntries.Values)
      {
        reader.AddIntermediateReference(new IntermediateReference(
          tableEntry.Identifier,
          rootIdentifier,
          $"{nameof(EaObjectMetaInfo.Owner)}"));
      }
    }
  }
}
