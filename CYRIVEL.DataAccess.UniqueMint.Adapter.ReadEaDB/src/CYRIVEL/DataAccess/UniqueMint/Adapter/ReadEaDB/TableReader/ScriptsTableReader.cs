/*
 * Reads the scripts table and records each row as a reference-data object owned by the root.
 * ReadAllTableEntries calls ReadData directly, and ReadData fetches the whole table since it
 * accepts no where clause. For each row it builds the object, adds its Owner reference and then
 * adds the object itself. No TableCache entry is written, so the resolve step is empty.
 */
using App.DataUtilities;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataModels.EaDb;
using EaObjectMetaInfo = CYRIVEL.DataModels.EaDb.StringConstants.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
  public sealed class ScriptsTableReader : ITableReader
  {
    public SqlFactory.ISqlFactory? SqlFactory { get; set; }

    public ScriptsTableReader(SqlFactory.ISqlFactory sqlFactory)
    {
      SqlFactory = sqlFactory;
    }

    public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader) => ReadData(reader);

    private void ReadData(EaDbReaderBase dbReader)
    {
      // True is passed because no where clause is appended here.
      var sql = SqlFactory!.ProvideSqlStatement(SqlStatements.t_script, true);

      SqlFactory.ExecuteQueryReadingFunc(sql, (reader) =>
      {
        var scriptCategory = reader["ScriptCategory"].ToInvariantString();
        var scriptName = reader["ScriptName"].ToInvariantString();
        var scriptAuthor = reader["ScriptAuthor"].ToInvariantString();
        var notes = reader["Notes"].ToInvariantString();
        var script = reader["Script"].ToInvariantString();

        // The GUID combines category, name, author, notes and the table name; the Script body is
        // not part of it, so two rows differing only in Script text get the same GUID.
        var guid = GuidGenerator.GetGuid(new[] { scriptCategory!, scriptName!, scriptAuthor!, notes!,
          nameof(EaTable.t_script) });

        var currentEaObject = new IntermediateObjectBuilder(guid);
        var metaInfo = currentEaObject.MetaInfo!;
        metaInfo.AddEaTableInfoTag(EaTable.t_script);

        currentEaObject.AddStringProperty("ScriptCategory", scriptCategory);
        currentEaObject.AddStringProperty("ScriptName", scriptName);
        currentEaObject.AddStringProperty("ScriptAuthor", scriptAuthor);
        currentEaObject.AddStringProperty("Notes", notes);
        currentEaObject.AddStringProperty("Script", script);

        metaInfo.AddOrUpdateInfoTag("EaType", AllEaTypes.ReferenceData.ToInvariantString());

        // The Owner reference is added before the object, so it is recorded even when the object
        // is then not taken.
        dbReader.AddIntermediateReference(new IntermediateReference(
          guid,
          ReferenceData.Instance.Root,
          $"{nameof(EaObjectMetaInfo.Owner)}"));

        // AddIntermediateObject returns false when the object is not taken; an error is raised in
        // that case except for the one GUID literal excluded here.
        if (!dbReader.AddIntermediateObject(currentEaObject.ToIntermediateObject()) &&
            guid != "{6474f5c2-55cd-7c48-fb29-15271d1a5cad}")
        {
          dbReader.AddError(currentEaObject.Identifier,
            new DuplicateGuidErrorInfo("statustype",
              Contracts.ErrorHandling.ErrorCode.DuplicateGuid | Contracts.ErrorHandling.ErrorCode.EaDb));
        }
      });
    }

    /// <summary>
    /// Empty: the Owner references were already added during ReadData.
    /// </summary>
    public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
    {
    }
  }
}
