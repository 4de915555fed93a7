/*
 * Maps written element properties onto rows of the t_objectproperties table. The constructor
 * registers the column layout once. BuildConditions finds an existing row by three values: the
 * owner's database id resolved from its guid in t_object, and the GetString925 and GetString924
 * property values. ApplyMappings makes sure the GetString758 column is present, seeding it with
 * the owner guid, and then replaces that guid with the resolved t_object id.
 */
using App.DataUtilities;
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;
using System;
using System.Collections.Generic;

namespace EaDbMapping
{
  internal class AttributeTableWriter2 : TableWriterBase, IEaDbCache
  {
    public AttributeTableWriter2(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_objectproperties.ToInvariantString())
    {
      // Registers the column layout once per writer instance, so BuildConditions and ApplyMappings
      // can rely on the GetString758, GetString924 and GetString925 columns existing.
      InitializeDatabaseMapping();
    }

    protected override List<EaDbCondition> BuildConditions(TableWriterContext writeout, string tableName)
    {
      var elementId = this.FindPropertyValue(writeout, StringDecoder.GetString925());
      var name = this.FindPropertyValue(writeout, StringDecoder.GetString924());
      var elementGuid = this.GetOwnerGuid(writeout);

      // The owner guid is resolved against t_object because the GetString758 condition compares an
      // Integer column and needs the database id, not the guid; GetId is called with GetString80
      // as its argument.
      var resValValues = SqlFactory.ResolveDbIdsForOwnerGuid(elementGuid, EaTable.t_object);
      var dbIdElement = resValValues.GetId(StringDecoder.GetString80());

      return new List<EaDbCondition>()
      {
          new EaDbCondition()
          {
              Column = StringDecoder.GetString758(), Columntype = EaDbDataType.Integer, TableName=NameOfDataTable, Value = dbIdElement
          },
          new EaDbCondition()
          {
              Column = StringDecoder.GetString925(), Columntype = EaDbDataType.Integer, TableName=NameOfDataTable, Value = elementId
          },
          new EaDbCondition()
          {
              Column = StringDecoder.GetString924(), Columntype = EaDbDataType.String, TableName=NameOfDataTable, Value = name
          }
      };
    }

    private void InitializeDatabaseMapping()
    {
      // Only the GetString758 column carries a reference name (GetString171); it and the next two
      // columns are registered with false as the last argument, and the remaining nine with true.
      AddColumnWithReference(StringDecoder.GetString758(), EaDbDataType.Integer, StringDecoder.GetString171(), false);
      AddColumn(StringDecoder.GetString924(), EaDbDataType.String, false);
      AddColumn(StringDecoder.GetString925(), EaDbDataType.Integer, false);
      AddColumn(StringDecoder.GetString926(), EaDbDataType.String, true);
      AddColumn(StringDecoder.GetString315(), EaDbDataType.String, true);
      AddColumn(StringDecoder.GetString927(), EaDbDataType.String, true);
      AddColumn(StringDecoder.GetString928(), EaDbDataType.String, true);
      AddColumn(StringDecoder.GetString307(), EaDbDataType.String, true);
      AddColumn(StringDecoder.GetString929(), EaDbDataType.DateTime, true);
      AddColumn(StringDecoder.GetString930(), EaDbDataType.String, true);
      AddColumn(StringDecoder.GetString931(), EaDbDataType.String, true);
      AddColumn(StringDecoder.GetString932(), EaDbDataType.String, true);
    }

    protected override void ApplyMappings(TableWriterContext writeout, ColumnMapList colMapList, bool customSetter)
    {
      // If the caller supplied no GetString758 value, an item holding the owner guid is added, so
      // the loop below always finds an item to resolve.
      if (!colMapList.ContainsMapItem(StringDecoder.GetString758()))
      {
        colMapList.Add(new ColumnMapItem()
        {
          TableName = EaTable.t_objectproperties.ToInvariantString(), ColumnName = StringDecoder.GetString758(), ColumnType = EaDbDataType.Integer, Value = this.GetOwnerGuid(writeout)
        });
      }

      foreach (var columnMapItem in colMapList)
      {
        // Only this column is rewritten; every other item keeps its value unchanged.
        if (columnMapItem.ColumnName.Equals(StringDecoder.GetString758()))
        {
          var resValValues = SqlFactory.ResolveDbIdsForOwnerGuid(columnMapItem.Value, EaTable.t_object);
          var dbIdElement = resValValues.GetId();
          // An unresolved owner stops the write with an exception instead of leaving a guid string
          // in an Integer column.
          if (string.IsNullOrEmpty(dbIdElement))
          {
            throw new DatabaseIdNotResolvedException(EaTable.t_object, Identifier.Create(columnMapItem.Value));
          }

          columnMapItem.Value = dbIdElement;
        }
      }
    }
  }
}
