/*
 * Maps attribute rows onto their destination table. The constructor registers the column list.
 * ApplyMappings adds a guid mapping when checkAddGuid is false and makes sure the reference column
 * is present, taking its value from GetOwnerGuid when missing. It then replaces a prefixed value
 * in that column with a package id looked up in the destination. BuildConditions matches the row
 * by the context's guid.
 */
namespace EaDbMapping
{
  using System.Collections.Generic;
  using App.DataUtilities;
  using App.Text;
  using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
  using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
  using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
  using CYRIVEL.DataModels.EaDb;

  /// <summary>
  /// Writes rows of the attribute table.
  /// The owner id of an attribute is unknown before the transfer and is
  /// filled in from the destination database while the mappings are applied.
  /// </summary>
  internal class AttributeTableWriter : TableWriterBase, IEaDbCache
  {
    public AttributeTableWriter(ISqlFactory sqlFactory)
      : base(sqlFactory, EaTable.t_attribute.ToInvariantString())
    {
      // Columns are registered once per instance, in the constructor, so they exist before
      // ApplyMappings or BuildConditions run.
      this.SetupPropertyMappings();
    }

    private void SetupPropertyMappings()
    {
      this.AddColumn(StringDecoder.GetString889(), EaDbDataType.String, false);
      this.AddColumn(StringDecoder.GetString302(), EaDbDataType.String, true);
      this.AddColumn(StringDecoder.GetString890(), EaDbDataType.Double, true);
      this.AddColumn(StringDecoder.GetString315(), EaDbDataType.String, true);
      this.AddColumn(StringDecoder.GetString891(), EaDbDataType.String, true);
      this.AddColumnWithReference(StringDecoder.GetString758(), EaDbDataType.Integer, StringDecoder.GetString171(), false);
    }

    protected override void ApplyMappings(TableWriterContext context, ColumnMapList mappings, bool checkAddGuid)
    {
      // The guid mapping is added only when the caller passes false.
      if (!checkAddGuid)
      {
        this.AddGuidMapping(
          context,
          mappings,
          EaTable.t_attribute.ToInvariantString(),
          StringDecoder.GetString2());
      }

      // After this step the reference column is always in the mappings, so the loop below will
      // find it.
      if (!mappings.ContainsMapItem(StringDecoder.GetString758()))
      {
        mappings.Add(new ColumnMapItem
        {
          TableName = EaTable.t_attribute.ToInvariantString(),
          ColumnName = StringDecoder.GetString758(),
          ColumnType = EaDbDataType.Integer,
          Value = this.GetOwnerGuid(context),
        });
      }

      foreach (var cm in mappings)
      {
        if (cm.ColumnName.Equals(StringDecoder.GetString758()))
        {
          // A null or empty value becomes a fixed default string, the same one passed as the
          // fallback to GetId below.
          if (string.IsNullOrEmpty(cm.Value))
          {
            cm.Value = StringDecoder.GetString80();
          }
          else if (cm.Value.StartsWith(StringDecoder.GetString134(), System.StringComparison.Ordinal))
          {
            // Reached only for values that begin with the prefix, compared ordinally; other
            // non-empty values are kept as they are. The value is resolved against the package
            // table, and GetId falls back to the same default as the empty case.
            var valueOrig = SqlFactory.ResolveDbIdsForOwnerGuid(cm.Value, EaTable.t_package);
            cm.Value = valueOrig.GetId(StringDecoder.GetString80());
          }
        }
      }
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterContext context, string guid)
    {
      return new List<EaDbCondition>
      {
        new EaDbCondition
        {
          // The row is matched on a single string column of this table against context.Guids.Guid.
          Column = StringDecoder.GetString2(),
          Columntype = EaDbDataType.String,
          TableName = this.NameOfDataTable,
          Value = context.Guids.Guid,
        },
      };
    }
  }
}
