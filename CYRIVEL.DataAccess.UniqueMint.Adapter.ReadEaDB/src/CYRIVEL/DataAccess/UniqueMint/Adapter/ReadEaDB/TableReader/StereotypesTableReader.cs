/*
 * Reads the stereotypes table into intermediate objects whose identifiers are built from the
 * stereotype name and the element type it applies to, not from the row's ea_guid. Each row is
 * linked back to its ea_guid, its MFEnabled value is normalized, and its Metafile bytes are stored
 * as Base64 through the inherited TableReaderBase helper. The row is then cached under a running
 * index. ResolveIdToGuidReferencesUsingCache walks that cache to add an Owner reference from every
 * stereotype to the root, so ReadAllTableEntries must run first on the same TableCache.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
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
  [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "UseBooleanTrueFalseLiteral")]
  public sealed class StereotypesTableReader : TableReaderBase, ITableReader
  {
    /// <summary>
    /// Passes the table name to the base, which also holds the SQL factory used by ReadData.
    /// </summary>
    internal StereotypesTableReader(ISqlFactory sqlFactory)
      : base(EaTable.t_stereotypes.ToInvariantString(), sqlFactory)
    {
    }

    public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
    {
      var allTableEntries = new Dictionary<int, StereotypeEntry>();
      tableCache.StereotypesTableEntries = allTableEntries;
      // Replaced with a new empty dictionary on every full read; ReadData does not write to it.
      tableCache.Stereotypes2IdDictionary = new Dictionary<Identifier, int>();

      ReadData(allTableEntries, reader);
    }

    public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
    {
      var rootIdentifier = ReferenceData.Instance.Root;
      // No null check here: the cache must already hold the dictionary set by ReadAllTableEntries.
      foreach (var tableEntry in tableCache.StereotypesTableEntries)
      {
        var stereotypeIdentifier = tableEntry.Value.Identifier;
        reader.AddIntermediateReference(new IntermediateReference(
          stereotypeIdentifier,
          rootIdentifier,
          $"{nameof(EaObjectMetaInfo.Owner)}"));
      }
    }

    private void ReadData(IDictionary<int, StereotypeEntry> allTableEntries, EaDbReaderBase dbReader,
      string? whereClause = null)
    {
      var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_stereotypes, string.IsNullOrEmpty(whereClause));
      if (!string.IsNullOrEmpty(whereClause))
      {
        sql = string.Format("{0} {1}", sql, whereClause);
      }

      // Running key for the cache, captured by the row callback: rows are numbered 0, 1, 2 in read
      // order and the count restarts at 0 on each ReadData call, so keys cannot collide within one
      // read.
      var localStereotypeId = 0;
      SqlFactory.ExecuteQueryReadingFunc(sql, (reader) =>
      {
        var stereotypeIdentifier = reader["ea_guid"].ToInvariantString();
        var stereotype = reader["Stereotype"].ToInvariantString();
        var appliesTo = reader["AppliesTo"].ToInvariantString();

        // generate the sub-identifier using the key information
        var subIdentifier = "{" + stereotype!.ToLowerInvariant() + "+" + appliesTo!.ToLowerInvariant() + "}";
        // Example: Stereotype "Block" applying to "Class" gives "{block+class}"; that
        // sub-identifier becomes the object's identifier and is linked to the row's ea_guid under
        // StereotypeEaGuid. Names differing only in case map to the same sub-identifier.
        dbReader.AddIntermediateReference(new IntermediateReference(subIdentifier,
          stereotypeIdentifier,
          nameof(StereotypeMetaInfo.StereotypeEaGuid)));

        // create an intermediate object with the table rows
        var currentEaObject = new IntermediateObjectBuilder(subIdentifier);
        var metaInfo = currentEaObject.MetaInfo!;
        metaInfo.AddEaTableInfoTag(EaTable.t_stereotypes);

        currentEaObject.AddStringProperty("ea_guid", stereotypeIdentifier);
        currentEaObject.AddStringProperty("Stereotype", stereotype);
        currentEaObject.AddStringProperty("AppliesTo", appliesTo);
        currentEaObject.AddInvariantStringFromRecord("Description", reader);

        var mfEnabled = reader["MFEnabled"].ToInvariantString();
        // Normalized to "0" or "1": empty, null, "false" in any case, or "0" give "0"; any other
        // text, such as "True" or "yes", gives "1".
        if (string.IsNullOrEmpty(mfEnabled) || string.Compare(mfEnabled, "false", StringComparison.OrdinalIgnoreCase) == 0 ||
            mfEnabled == "0")
        {
          mfEnabled = "0";
        }
        else
        {
          mfEnabled = "1";
        }

        currentEaObject.AddStringProperty("MFEnabled", mfEnabled);
        currentEaObject.AddInvariantStringFromRecord("MFPath", reader);

        var strMetafile = string.Empty;
        // Metafile is read by ordinal so the binary helper can be used; a DBNull value leaves an
        // empty string instead of Base64.
        var iMetafile = reader.GetOrdinal(nameof(StereotypeMetaInfo.Metafile));
        if (!reader.IsDBNull(iMetafile))
        {
          strMetafile = ReadBinaryData(reader, iMetafile);
        }

        currentEaObject.AddStringProperty("Metafile", strMetafile);

        currentEaObject.AddInvariantStringFromRecord("Style", reader);

        currentEaObject.AddInvariantStringFromRecord("VisualType", reader);

        // Unlike the other reference readers, the EaType tag is computed from the meta info rather
        // than set to ReferenceData.
        metaInfo.CalculateEaType();

        // add the entry table entry with the sub identifier to the lookup
        var tableEntry = new StereotypeEntry(currentEaObject.Identifier);
        // Keyed by the running index rather than by name, so identical sub-identifiers still get
        // separate cache entries.
        allTableEntries.Add(localStereotypeId, tableEntry);
        localStereotypeId++;

        dbReader.AddIntermediateObject(currentEaObject.ToIntermediateObject());

        // if the stereotype includes the owning model
        if (stereotype.Contains("::"))
        {
          // A name containing "::", such as "Profile::Block", is also linked by its full text
          // under StereotypeFqn.
          dbReader.AddIntermediateReference(new IntermediateReference(currentEaObject.Identifier,
            stereotype,
            nameof(StereotypeMetaInfo.StereotypeFqn)));
        }
      });
    }
  }
}
