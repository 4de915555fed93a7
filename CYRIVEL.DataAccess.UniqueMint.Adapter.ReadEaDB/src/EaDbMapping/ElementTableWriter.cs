/*
 * Maps intermediate objects onto rows of the t_object table, matching existing rows by the guid
 * column GetString2. The constructor registers the column layout and then the per-column initial
 * values. When the GetString758 id column is missing, PrepareMappings supplies it through
 * AddOracleMaxId, while InitializeMaxId reads the current maximum of that column. ApplyMappings
 * rewrites guid references into database ids through SqlFactory.ResolveDbIdsForOwnerGuid, looking
 * in t_package, t_object or t_diagram, and normalises four flag columns. It then folds helper
 * columns into their target columns and drops any helper columns left over.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using App.DataUtilities;
using App.Text;

using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

using NLog;

namespace EaDbMapping
{
  internal class ElementTableWriter : TableWriterBase, IEaDbCache
  {
    /// <summary>
    /// Five object-type values; when the object's GetString169 tag equals one of them,
    /// ApplyMappings moves the resolved diagram reference into a target column through
    /// RemoveModelDocumenGuidFromMappingTable.
    /// </summary>
    readonly string[] _hyperlinkTypes = new[] { StringDecoder.GetString892(), StringDecoder.GetString893(), StringDecoder.GetString894(), StringDecoder.GetString895(), StringDecoder.GetString896() };
    private static readonly NLog.Logger _logger = LogManager.GetCurrentClassLogger();

    public ElementTableWriter(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_object.ToInvariantString())
    {
      // Columns are registered before initial values, and both are in place before any mapping
      // runs.
      InitializeDatabaseMapping();
      InitializeMappingTableInitialValues();
    }

    /// <summary>
    /// A row is identified only by the object's own guid, so at most one condition is produced.
    /// </summary>
    protected override List<EaDbCondition> BuildConditions(TableWriterContext writeout, string tableName)
    {
      return new List<EaDbCondition>()
      {
        new EaDbCondition()
        {
          Column = StringDecoder.GetString2(), Columntype = EaDbDataType.String, TableName=NameOfDataTable, Value = writeout.Guids.Guid
        }
      };
    }

    private void InitializeDatabaseMapping()
    {
      // The reference names given here (GetString171 for GetString846, GetString332 for
      // GetString847) are what ApplyMappings branches on, so changing one changes which resolution
      // a column gets.
      AddColumnFull(StringDecoder.GetString846(), EaDbDataType.Integer, StringDecoder.GetString171(), false, StringDecoder.GetString80());
      AddColumnFull(StringDecoder.GetString847(), EaDbDataType.Integer, StringDecoder.GetString332(), false, StringDecoder.GetString80());
      AddColumnFull(StringDecoder.GetString760(), EaDbDataType.Integer, StringDecoder.GetString325(), true, StringDecoder.GetString80());
      AddColumnWithReference(StringDecoder.GetString897(), EaDbDataType.String, StringDecoder.GetString325(), true);
      AddColumnFull(StringDecoder.GetString576(), EaDbDataType.String, StringDecoder.GetString330(), true, StringDecoder.GetString27());
      AddColumnFull(StringDecoder.GetString338(), EaDbDataType.Integer, StringDecoder.GetString328(), true, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString573(), EaDbDataType.String, true, StringDecoder.GetString27());
      AddColumnFull(StringDecoder.GetString574(), EaDbDataType.String, StringDecoder.GetString331(), true, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString575(), EaDbDataType.String, true, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString576(), EaDbDataType.String, true, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString577(), EaDbDataType.String, true, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString898(), EaDbDataType.String, false, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString899(), EaDbDataType.String, false, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString774(), EaDbDataType.String, true, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString900(), EaDbDataType.String, true, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString901(), EaDbDataType.String, true, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString902(), EaDbDataType.String, true, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString903(), EaDbDataType.String, false, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString868(), EaDbDataType.String, false, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString904(), EaDbDataType.Integer, false, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString871(), EaDbDataType.Integer, false, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString170(), EaDbDataType.String, false, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString882(), EaDbDataType.String, false, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString255(), EaDbDataType.String, false, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString607(), EaDbDataType.String, false, StringDecoder.GetString27());
      AddColumn(StringDecoder.GetString260(), EaDbDataType.String, false);
      AddColumn(StringDecoder.GetString259(), EaDbDataType.Integer, false);
      AddColumnWithDefault(StringDecoder.GetString852(), EaDbDataType.Integer, true, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString767(), EaDbDataType.String, true, StringDecoder.GetString768());
      AddColumn(StringDecoder.GetString770(), EaDbDataType.String, true);
      AddColumnFull(StringDecoder.GetString905(), EaDbDataType.String, StringDecoder.GetString282(), true, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString860(), EaDbDataType.DateTime, false, StringDecoder.GetString378());
      AddColumnWithDefault(StringDecoder.GetString861(), EaDbDataType.DateTime, false, StringDecoder.GetString378());
      AddColumn(StringDecoder.GetString906(), EaDbDataType.Integer, true);
      AddColumnWithDefault(StringDecoder.GetString907(), EaDbDataType.String, true, StringDecoder.GetString27());
      AddColumnWithDefault(StringDecoder.GetString908(), EaDbDataType.String, true, StringDecoder.GetString27());
    }

    private void InitializeMappingTableInitialValues()
    {
      // Registers per-column initial values for this table, each with a type, a value taken from
      // the same small set of string constants and a flag. GetString767 is added twice, once with
      // false and once with true.
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString818(), EaDbDataType.String, StringDecoder.GetString27(), false);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString909(), EaDbDataType.Integer, StringDecoder.GetString80(), false);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString910(), EaDbDataType.Integer, StringDecoder.GetString756(), false);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString904(), EaDbDataType.Integer, StringDecoder.GetString756(), false);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString911(), EaDbDataType.Integer, StringDecoder.GetString80(), false);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString912(), EaDbDataType.Integer, StringDecoder.GetString756(), false);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString913(), EaDbDataType.Integer, StringDecoder.GetString27(), true);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString871(), EaDbDataType.Integer, StringDecoder.GetString80(), false);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString826(), EaDbDataType.Integer, StringDecoder.GetString80(), false);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString827(), EaDbDataType.Integer, StringDecoder.GetString80(), false);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString828(), EaDbDataType.Integer, StringDecoder.GetString80(), false);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString307(), EaDbDataType.String, StringDecoder.GetString27(), true);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString767(), EaDbDataType.String, StringDecoder.GetString768(), false);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString898(), EaDbDataType.String, StringDecoder.GetString27(), false);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString899(), EaDbDataType.String, StringDecoder.GetString27(), false);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString760(), EaDbDataType.Integer, string.Empty, false);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString914(), EaDbDataType.Integer, StringDecoder.GetString756(), false);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString852(), EaDbDataType.Integer, StringDecoder.GetString27(), true);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString767(), EaDbDataType.String, StringDecoder.GetString768(), true);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString847(), EaDbDataType.Integer, StringDecoder.GetString80(), false);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString860(), EaDbDataType.DateTime, StringDecoder.GetString378(), false);
      MappingTableInitialValues.Add(NameOfDataTable, StringDecoder.GetString861(), EaDbDataType.DateTime, StringDecoder.GetString378(), false);
    }

    protected override void ApplyMappings(TableWriterContext writeout, ColumnMapList colMapList, bool customSetter)
    {
      // These four columns have their values compared case-insensitively with GetString915 and
      // GetString916 and replaced by GetString80 or GetString756; any other value is left as it
      // is.
      var alwaysOverwriteCoulmnNames = new List<string> { StringDecoder.GetString871(), StringDecoder.GetString827(), StringDecoder.GetString828(), StringDecoder.GetString826() };

      // A guid mapping is added only when no custom setter is in use.
      if (!customSetter)
      {
        AddGuidMapping(writeout, colMapList, NameOfDataTable, StringDecoder.GetString2());
      }

      string objectType = writeout.WriteTask.MetaInfo.GetInfoTag(StringDecoder.GetString169());
      string linkType = writeout.WriteTask.MetaInfo.GetInfoTag(StringDecoder.GetString259());
      // The object type and link type come from the write task's meta tags and are read once for
      // the whole loop.
      bool isHyperlinkType = _hyperlinkTypes.Contains(objectType);

      // Each item is handled by the first matching branch only, so the order matters. For example,
      // a GetString576 item reaches the type-list branch only for object types GetString882 or
      // GetString298; for other types it falls through to the link-type branch.
      foreach (var columnMapItem in colMapList)
      {
        if (alwaysOverwriteCoulmnNames.Contains(columnMapItem.ColumnName))
        {
          if (columnMapItem.Value.Equals(StringDecoder.GetString915(), StringComparison.OrdinalIgnoreCase))
          {
            columnMapItem.Value = StringDecoder.GetString80();
          }
          else if (columnMapItem.Value.Equals(StringDecoder.GetString916(), StringComparison.OrdinalIgnoreCase))
          {
            columnMapItem.Value = StringDecoder.GetString756();
          }
        }
        else if (columnMapItem.ReferenceName.Equals(StringDecoder.GetString171()))
        {
          if (columnMapItem.ColumnName.Equals(StringDecoder.GetString846()))
          {
            // The guid is first resolved as a package; if that throws for any reason, it is
            // resolved as an object. A failure in the second lookup is not caught and ends the
            // mapping.
            try
            {
              ResolveValue resPackageValue2 = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.t_package);
              columnMapItem.Value = resPackageValue2.GetPackageId();
            }
            catch
            {
              ResolveValue resPackageValue = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.t_object);
              columnMapItem.Value = resPackageValue.GetPackageId();
            }
          }
        }
        else if (columnMapItem.ReferenceName.Equals(StringDecoder.GetString332()))
        {
          if (columnMapItem.ColumnName.Equals(StringDecoder.GetString847()))
          {
            // An empty reference is written as GetString80 instead of being resolved.
            if (!string.IsNullOrEmpty(columnMapItem.Value))
            {
              ResolveValue resPackageValue = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.t_object);
              columnMapItem.Value = resPackageValue.GetId();
            }
            else
            {
              columnMapItem.Value = StringDecoder.GetString80();
            }
          }
        }
        else if (columnMapItem.ColumnName.Equals(StringDecoder.GetString760()))
        {
          if (!string.IsNullOrEmpty(columnMapItem.Value))
          {
            // An unresolvable reference is only logged at Debug level and replaced with
            // GetString80, so the object is still written.
            try
            {
              ResolveValue resPackageValue = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.t_object);
              columnMapItem.Value = resPackageValue.GetId(StringDecoder.GetString80());
            }
            catch (DatabaseIdNotResolvedException ex)
            {
              _logger.Debug(ex, StringDecoder.GetString917(), columnMapItem.Value, writeout.WriteTask.IntermediateObjectGuid);
              columnMapItem.Value = StringDecoder.GetString80();
            }
          }
          else
          {
            columnMapItem.Value = StringDecoder.GetString80();
          }
        }
        else if (columnMapItem.ColumnName.Equals(StringDecoder.GetString576()) && (objectType == StringDecoder.GetString882() || objectType == StringDecoder.GetString298()))
        {
          if (!string.IsNullOrEmpty(columnMapItem.Value))
          {
            string mappedObjectTypes = string.Empty;
            int counter = 1;
            // The value is a comma-separated list of guids, and each resolved one is appended as
            // GetString919 + counter + GetString71 + id + GetString72. The counter only advances
            // on success: for "a,,b", with a resolving to 12 and b failing, one fragment numbered
            // 1 holding 12 is produced, and the empty segment is skipped.
            foreach (var typeGuid in columnMapItem.Value.Split(','))
            {
              if (!string.IsNullOrEmpty(typeGuid))
              {
                ResolveValue resPackageValue;
                try
                {
                  resPackageValue = SqlFactory.ResolveDbIdsForOwnerGuid(typeGuid, EaTable.t_object);
                }
                catch (DatabaseIdNotResolvedException ex)
                {
                  _logger.Warn(ex, string.Format(StringDecoder.GetString918(), typeGuid, writeout.WriteTask.IntermediateObjectGuid));
                  // Skips only this guid; the remaining guids in the list are still processed.
                  continue;
                }

                var dbTypeId = resPackageValue.GetId();
                if (resPackageValue != null && dbTypeId != null)
                {
                  mappedObjectTypes += StringDecoder.GetString919() + counter + StringDecoder.GetString71() + dbTypeId + StringDecoder.GetString72();
                  counter++;
                }
              }
            }

            // If no guid resolves, the column ends up as an empty string.
            columnMapItem.Value = mappedObjectTypes;
          }
        }
        else if (columnMapItem.ColumnName == StringDecoder.GetString576())
        {
          // Only for link type GetString920 is the value resolved; for other link types the
          // GetString576 value is kept as given.
          if (linkType == StringDecoder.GetString920())
          {
            if (!string.IsNullOrEmpty(columnMapItem.Value))
            {
              ResolveValue resPackageValue;
              try
              {
                resPackageValue = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.t_object);
              }
              catch (DatabaseIdNotResolvedException ex)
              {
                _logger.Warn(ex, string.Format(StringDecoder.GetString918(), columnMapItem.Value, writeout.WriteTask.IntermediateObjectGuid));
                // Here continue moves on to the next column item, so this column keeps the
                // unresolved guid.
                continue;
              }

              var dbTypeId = resPackageValue.GetId();
              if (resPackageValue != null && dbTypeId != null)
              {
                columnMapItem.Value = dbTypeId;
              }
            }
          }
        }
        else if (columnMapItem.ColumnName.Equals(StringDecoder.GetString860()) || columnMapItem.ColumnName.Equals(StringDecoder.GetString861()))
        {
          // An empty date is replaced with GetString378; a value that is present is left
          // unchanged.
          if (string.IsNullOrEmpty(columnMapItem.Value))
          {
            columnMapItem.Value = StringDecoder.GetString378();
          }
        }
        else if (columnMapItem.ColumnName.Equals(StringDecoder.GetString574()) && objectType == StringDecoder.GetString882() && !string.IsNullOrEmpty(columnMapItem.Value))
        {
          // GetString27 is written when the lookup succeeds but returns no id.
          var defaultId = StringDecoder.GetString27();
          var referenceGuid = columnMapItem.Value;

          if (!string.IsNullOrEmpty(referenceGuid))
          {
            ResolveValue resPackageValue;
            try
            {
              resPackageValue = SqlFactory.ResolveDbIdsForOwnerGuid(referenceGuid, EaTable.t_object);
            }
            catch (DatabaseIdNotResolvedException ex)
            {
              _logger.Warn(ex, string.Format(StringDecoder.GetString921(), referenceGuid, writeout.WriteTask.IntermediateObjectGuid));
              // On a failed lookup, the column keeps its guid and the rest of this branch is
              // skipped.
              continue;
            }

            var dbTypeId = resPackageValue.GetId();
            if (resPackageValue != null && dbTypeId != null)
            {
              defaultId = dbTypeId;
            }

            columnMapItem.Value = defaultId;
          }
        }
      }

      // This has to run before the RemoveAll calls below, because it reads the GetString338 column
      // that they delete.
      if (isHyperlinkType)
      {
        RemoveModelDocumenGuidFromMappingTable(colMapList, objectType, writeout.WriteTask.IntermediateObjectGuid);
      }

      // cleanup
      CreateAndAddExtendedXmlSection(colMapList);

      // These calls only drop helper items that still carry their original names. An item renamed
      // by RemoveModelDocumenGuidFromMappingTable or CreateAndAddExtendedXmlSection survives,
      // while one whose value was copied into an existing target column is removed here.
      colMapList.RemoveAll(NameOfDataTable, StringDecoder.GetString338());
      colMapList.RemoveAll(NameOfDataTable, StringDecoder.GetString905());
    }

    /// <summary>
    /// Turns the GetString905 value into an extended-XML fragment through GetImageId. The fragment
    /// is wrapped in GetString922 and GetString72 and either appended to an existing GetString283
    /// column or placed in this item, renamed to GetString283. If GetImageId returns empty, the
    /// item keeps its name and is deleted afterwards by ApplyMappings.
    /// </summary>
    private void CreateAndAddExtendedXmlSection(ColumnMapList colMapList)
    {
      if (colMapList.ContainsMapItem(StringDecoder.GetString905()))
      {
        var columnMapItem = colMapList.GetColumn(NameOfDataTable, StringDecoder.GetString905());
        if (columnMapItem != null)
        {
          if (!string.IsNullOrEmpty(columnMapItem.Value))
          {
            var xmlResult = GetImageId(columnMapItem.Value, false);
            if (!string.IsNullOrEmpty(xmlResult))
            {
              columnMapItem.Value = xmlResult;

              if (colMapList.ContainsMapItem(StringDecoder.GetString283()))
              {
                var extColumnMapItem = colMapList.GetColumn(NameOfDataTable, StringDecoder.GetString283());
                // An existing GetString283 value is kept, and the new fragment is appended after
                // it rather than replacing it.
                extColumnMapItem.Value = extColumnMapItem.Value + StringDecoder.GetString922() + columnMapItem.Value + StringDecoder.GetString72();
              }
              else
              {
                columnMapItem.ColumnName = StringDecoder.GetString283();
                columnMapItem.Value = StringDecoder.GetString922() + columnMapItem.Value + StringDecoder.GetString72();
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Resolves the GetString338 guid against t_diagram, using GetString27 when it is empty or
    /// cannot be resolved. The result is copied into the GetString575 column for object type
    /// GetString896, or into GetString573 for the other hyperlink types. When the target column is
    /// absent, this item is renamed to it and retyped as String.
    /// </summary>
    private void RemoveModelDocumenGuidFromMappingTable(ColumnMapList colMapList, string objectType, Identifier objectGuid)
    {
      if (colMapList.ContainsMapItem(StringDecoder.GetString338()))
      {
        var pkgGuidColumn = colMapList.GetColumn(NameOfDataTable, StringDecoder.GetString338());
        if (pkgGuidColumn != null)
        {
          if (!string.IsNullOrEmpty(pkgGuidColumn.Value))
          {
            try
            {
              var referenceResValue = SqlFactory.ResolveDbIdsForOwnerGuid(pkgGuidColumn.Value, EaTable.t_diagram);
              // The diagram id is requested with GetString80 as the GetId argument; a lookup that
              // throws falls to the catch and yields GetString27 instead.
              pkgGuidColumn.Value = referenceResValue.GetId(StringDecoder.GetString80());
            }
            catch (DatabaseIdNotResolvedException ex)
            {
              _logger.Warn(ex, string.Format(StringDecoder.GetString923(), pkgGuidColumn.Value, objectGuid));
              pkgGuidColumn.Value = StringDecoder.GetString27();
            }
          }
          else
          {
            pkgGuidColumn.Value = StringDecoder.GetString27();
          }

          if (objectType == StringDecoder.GetString896())
          {
            if (colMapList.ContainsMapItem(StringDecoder.GetString575()))
            {
              var eaPkgGuidColumn = colMapList.GetColumn(NameOfDataTable, StringDecoder.GetString575());
              eaPkgGuidColumn.Value = pkgGuidColumn.Value;
            }
            else
            {
              pkgGuidColumn.ColumnName = StringDecoder.GetString575();
              // The type is switched to String because the target column is registered as String,
              // whereas the source item may carry a different type.
              pkgGuidColumn.ColumnType = EaDbDataType.String;
            }
          }
          else
          {
            if (colMapList.ContainsMapItem(StringDecoder.GetString573()))
            {
              var eaPkgGuidColumn = colMapList.GetColumn(NameOfDataTable, StringDecoder.GetString573());
              eaPkgGuidColumn.Value = pkgGuidColumn.Value;
            }
            else
            {
              pkgGuidColumn.ColumnName = StringDecoder.GetString573();
              pkgGuidColumn.ColumnType = EaDbDataType.String;
            }
          }
        }
      }
    }

    /// <summary>
    /// Reads the current maximum of the GetString758 column in this table and marks the value as
    /// initialised.
    /// </summary>
    protected override void InitializeMaxId()
    {
      this.MaxId = this.SqlFactory.GetMaxValue(this.NameOfDataTable, StringDecoder.GetString758());
      this.IsMaxIdInitialized = true;
    }

    protected override void PrepareMappings(TableWriterContext writeout, ColumnMapList colMapList)
    {
      // An id column is added only when none was mapped, so an id supplied by the caller is never
      // replaced.
      if (!colMapList.ContainsMapItem(StringDecoder.GetString758()))
      {
        AddOracleMaxId(colMapList, this.NameOfDataTable, StringDecoder.GetString758());
      }
    }
  }
}
