/*
 * Maps element rows onto their destination table, with the column list registered in the
 * constructor. BuildConditions asks GetRequirement for a stored id matching the context guid. When
 * one is found, it installs that id in context.Guids, and the condition then compares the integer
 * id column with it. ApplyMappings fills and resolves the reference column the same way the
 * attribute writer does. PrepareMappings adds a generated id when the mappings lack the id column,
 * using the maximum that InitializeMaxId reads from the table.
 */
namespace EaDbMapping
{
  using System;
  using System.Collections.Generic;
  using App.DataUtilities;
  using App.Text;
  using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
  using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
  using CYRIVEL.DataAccess.UniqueMint.Contracts;
  using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
  using CYRIVEL.DataModels.EaDb;

  /// <summary>
  /// Writes rows of the element table.
  /// </summary>
  internal class ObjectTableWriter : TableWriterBase, IEaDbCache
  {
    public ObjectTableWriter(ISqlFactory sqlFactory)
      : base(sqlFactory, EaTable.t_object.ToInvariantString())
    {
      this.SetupPropertyMappings();
    }

    private void SetupPropertyMappings()
    {
      this.AddColumn(StringDecoder.GetString300(), EaDbDataType.String, true);
      this.AddColumn(StringDecoder.GetString885(), EaDbDataType.String, true);
      this.AddColumn(StringDecoder.GetString307(), EaDbDataType.String, true);
      this.AddColumn(StringDecoder.GetString315(), EaDbDataType.String, true);
      this.AddColumn(StringDecoder.GetString685(), EaDbDataType.String, true);
      this.AddColumn(StringDecoder.GetString886(), EaDbDataType.String, false);
      this.AddColumn(StringDecoder.GetString887(), EaDbDataType.String, false);
      this.AddColumn(StringDecoder.GetString888(), EaDbDataType.DateTime, false);
      this.AddColumnWithReference(StringDecoder.GetString758(), EaDbDataType.Integer, StringDecoder.GetString171(), false);
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterContext context, string guid)
    {
      // A null or empty result leaves context.Guids unchanged, so Guid1Id keeps whatever value it
      // already held.
      string dbOwnerGuid = this.GetRequirement(context.Guids.Guid);

      if (!string.IsNullOrEmpty(dbOwnerGuid))
      {
        // The new container keeps the same guid and carries the found id in Guid1Id, which the
        // condition below reads.
        context.Guids = new GuidIdContainer(context.Guids.Guid) { Guid1Id = dbOwnerGuid };
      }

      return new List<EaDbCondition>
      {
        new EaDbCondition
        {
          Column = StringDecoder.GetString348(),
          Columntype = EaDbDataType.Integer,
          TableName = EaTable.t_object.ToInvariantString(),
          Value = context.Guids.Guid1Id,
        },
      };
    }

    public void SaveReferences(IWriteTask item)
    {
    }

    protected override void ApplyMappings(TableWriterContext context, ColumnMapList mappings, bool checkAddGuid)
    {
      // When the mappings do not carry the owner reference, its value comes from GetOwnerGuid on
      // the context.
      if (!mappings.ContainsMapItem(StringDecoder.GetString758()))
      {
        mappings.Add(new ColumnMapItem
        {
          TableName = EaTable.t_object.ToInvariantString(),
          ColumnName = StringDecoder.GetString758(),
          ColumnType = EaDbDataType.Integer,
          Value = this.GetOwnerGuid(context),
        });
      }

      foreach (var cm in mappings)
      {
        // Empty values become the default string, and values with the prefix are resolved to a
        // package id, falling back to that same default.
        if (cm.ColumnName.Equals(StringDecoder.GetString758()))
        {
          if (string.IsNullOrEmpty(cm.Value))
          {
            cm.Value = StringDecoder.GetString80();
          }
          else if (cm.Value.StartsWith(StringDecoder.GetString134(), StringComparison.Ordinal))
          {
            var valueOrig = SqlFactory.ResolveDbIdsForOwnerGuid(cm.Value, EaTable.t_package);
            cm.Value = valueOrig.GetId(StringDecoder.GetString80());
          }
        }
      }
    }

    protected override void InitializeMaxId()
    {
      // Reads the current maximum of the id column from the destination table; the flag is set
      // only after the read so the value counts as loaded.
      MaxId = SqlFactory.GetMaxValue(this.NameOfDataTable, StringDecoder.GetString348());
      IsMaxIdInitialized = true;
    }

    protected override void PrepareMappings(TableWriterContext context, ColumnMapList mappings)
    {
      // An id is generated only when the incoming mappings do not already supply one, so ids that
      // are provided are kept.
      if (!mappings.ContainsMapItem(StringDecoder.GetString348()))
      {
        this.AddOracleMaxId(mappings, this.NameOfDataTable, StringDecoder.GetString348());
      }
    }
  }
}
