/*
 * Turns each row of the property types table into an intermediate reference-data object and hands
 * it to the database reader. ReadAllTableEntries goes straight to ReadData, which builds the query
 * and walks the result rows through the SQL factory's callback. For each row, ReadData adds both
 * the object and its Owner reference to the shared root. Nothing is stored in the TableCache, so
 * the later resolve step has no work.
 */
using System.Data;
using App.DataUtilities;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;
using EaObjectMetaInfo = CYRIVEL.DataModels.EaDb.StringConstants.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
  public sealed class PropertyTypesTableReader : ITableReader
  {
    /// <summary>
    /// Set by the constructor; ReadData dereferences it with the null-forgiving operator, so
    /// clearing it before a read makes the read throw.
    /// </summary>
    public SqlFactory.ISqlFactory? SqlFactory { get; set; }

    public PropertyTypesTableReader(SqlFactory.ISqlFactory sqlFactory)
    {
      SqlFactory = sqlFactory;
    }

    public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader) => ReadData(reader);

    private void ReadData(EaDbReaderBase dbReader, string? whereClause = null)
    {
      // The second argument is true when no where clause is given; a non-empty clause is appended
      // after one space, e.g. the base statement followed by " WHERE Property='A'".
      var sql = SqlFactory!.ProvideSqlStatement(SqlStatements.t_propertytypes,
        string.IsNullOrEmpty(whereClause));
      if (!string.IsNullOrEmpty(whereClause))
      {
        sql += $" {whereClause}";
      }

      // Fetched once before the query so every row's Owner reference points at the same root
      // identifier.
      var rootIdentifier = ReferenceData.Instance.Root;

      SqlFactory.ExecuteQueryReadingFunc(sql, (reader) =>
      {
        var propertyName = reader["Property"].ToInvariantString();
        var description = reader["Description"].ToInvariantString();
        var notes = reader["Notes"].ToInvariantString();

        // The GUID is derived from the table name and the Property text only, and no duplicate
        // check is made here.
        var guid = GuidGenerator.GetGuid(new[] { nameof(EaTable.t_propertytypes), propertyName! });

        var currentEaObject = new IntermediateObjectBuilder(guid);
        var metaInfo = currentEaObject.MetaInfo!;
        metaInfo.AddEaTableInfoTag(EaTable.t_propertytypes);

        currentEaObject.AddStringProperty("Property", propertyName);
        currentEaObject.AddStringProperty("Description", description);
        currentEaObject.AddStringProperty("Notes", notes);

        metaInfo.AddOrUpdateInfoTag("EaType", AllEaTypes.ReferenceData.ToInvariantString());

        dbReader.AddIntermediateObject(currentEaObject.ToIntermediateObject());

        // Unlike the cached readers, the Owner link to the root is added while reading rather than
        // in ResolveIdToGuidReferencesUsingCache.
        dbReader.AddIntermediateReference(new IntermediateReference(
          currentEaObject.Identifier,
          rootIdentifier,
          $"{nameof(EaObjectMetaInfo.Owner)}"));
      });
    }

    /// <summary>
    /// Empty: every reference for this table is already added during ReadData.
    /// </summary>
    public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
    {
    }
  }
}
