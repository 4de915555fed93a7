/*
 * Reads the status types table as reference data, caching each status so a later resolve pass can
 * attach it to the root. ReadAllTableEntries stores a new dictionary keyed by Status text in the
 * TableCache and lets ReadData fill it while turning rows into intermediate objects.
 * ResolveIdToGuidReferencesUsingCache needs that dictionary and throws if it is missing. The
 * object identifier is a case-insensitive GUID over the status and the table name.
 */
using System.Collections.Generic;
using App.DataUtilities;
using LookupEntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataModels.EaDb;
using EaObjectMetaInfo = CYRIVEL.DataModels.EaDb.StringConstants.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
  public sealed class StatusTypesTableReader : ITableReader
  {
    public ISqlFactory? SqlFactory { get; set; }

    public StatusTypesTableReader(ISqlFactory sqlFactory)
    {
      SqlFactory = sqlFactory;
    }

    public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
    {
      var allTableEntries = new Dictionary<string, StatusTypeEntry>();
      // Stored before ReadData runs so both phases work on the same dictionary instance.
      tableCache.StatusTypesTableEntries = allTableEntries;

      ReadData(allTableEntries, reader);
    }

    private void ReadData(Dictionary<string, StatusTypeEntry> allTableEntries,
      EaDbReaderBase dbReader, string? whereClause = null)
    {
      var sql = SqlFactory!.ProvideSqlStatement(SqlStatements.t_statustypes,
        string.IsNullOrEmpty(whereClause));
      if (!string.IsNullOrEmpty(whereClause))
      {
        sql += $" {whereClause}";
      }

      SqlFactory.ExecuteQueryReadingFunc(sql, (reader) =>
      {
        var status = reader["Status"].ToInvariantString();
        var description = reader["Description"].ToInvariantString();

        // Built from the Status text and table name with the case-insensitive generator, so the
        // Description does not influence the identifier.
        var guid = GuidGenerator.GetCaseInsensitiveGuid(new[] { status!,
          nameof(EaTable.t_statustypes) });

        var currentEaObject = new IntermediateObjectBuilder(guid);
        var metaInfo = currentEaObject.MetaInfo!;
        metaInfo.AddEaTableInfoTag(EaTable.t_statustypes);

        currentEaObject.AddStringProperty("Status", status);
        currentEaObject.AddStringProperty("Description", description);

        metaInfo.AddOrUpdateInfoTag("EaType", AllEaTypes.ReferenceData.ToInvariantString());

        var tableEntry = new StatusTypeEntry(currentEaObject.Identifier);
        // Duplicates are detected by the Status text exactly as read; the first row is kept and a
        // later one only yields an error.
        if (!allTableEntries.ContainsKey(status))
        {
          allTableEntries.Add(status, tableEntry);
          dbReader.AddIntermediateObject(currentEaObject.ToIntermediateObject());
        }
        else
        {
          dbReader.AddError(currentEaObject.Identifier,
            new DuplicateGuidErrorInfo("statustype",
              Contracts.ErrorHandling.ErrorCode.DuplicateGuid | Contracts.ErrorHandling.ErrorCode.EaDb));
        }
      });
    }

    public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
    {
      // Null means the read phase has not filled this cache yet, which is treated as a caller
      // error.
      var statusTypesTableEntries = tableCache.StatusTypesTableEntries;
      if (statusTypesTableEntries == null)
      {
        throw new System.ArgumentException($"tableCache.{nameof(tableCache.StatusTypesTableEntries)} must be not null, " +
                                           $"but it is. Read the table entries from the DB first.");
      }

      var rootIdentifier = ReferenceData.Instance.Root;
      // Each kept status gets one Owner reference to the shared root.
      foreach (var tableEntry in statusTypesTableEntries.Values)
      {
        reader.AddIntermediateReference(new IntermediateReference(
          tableEntry.Identifier,
          rootIdentifier,
          $"{nameof(EaObjectMetaInfo.Owner)}"));
      }
    }
  }
}
