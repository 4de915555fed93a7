/*
 * Extension helpers that copy data-reader columns and plain strings into intermediate-object
 * properties and meta-info tags. Every string property is written with the same second argument,
 * StringDecoder.GetString286().
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.EaDb;
using App.Text;
using System;
using System.Data;

namespace App.DataUtilities
{
  internal static class IntermediateObjectBuilderExtensions
  {
    /// <summary>
    /// Created once when the class is initialized, then shared by every AddEaTableInfoTag call.
    /// </summary>
    private static Func<EaTable, string> _fastEaTableToString = EnumMethodBuider.GetFastToString<EaTable>();

    internal static void AddInvariantStringFromRecord(this IntermediateObjectBuilder builder, string column, IDataReader reader)
    {
      object value = reader[column];
      // The column name is reused as the property name.
      builder.AddOrUpdateProperty(column, StringDecoder.GetString286(), value.ToInvariantString());
    }

    internal static void AddStringProperty(this IntermediateObjectBuilder builder, string name, string value)
    {
      builder.AddOrUpdateProperty(name, StringDecoder.GetString286(), value);
    }

    internal static IIntermediateObject WithStringProperty(this IIntermediateObject intermediateObject, string name, string value)
    {
      // Unlike AddStringProperty, this returns AddOrUpdateProperty's result, so calls can be
      // chained.
      return intermediateObject.AddOrUpdateProperty(name, StringDecoder.GetString286(), value);
    }

    internal static void AddInfoTagFromRecord(this MetaInfoBuilder builder, string column, IDataReader reader)
    {
      // The column name also serves as the tag key.
      builder.AddOrUpdateInfoTag(column, reader[column].ToInvariantString());
    }

    internal static void AddEaTableInfoTag(this MetaInfoBuilder builder, EaTable table)
    {
      // The tag key comes from StringDecoder.GetString191(); the value is the enum's text from the
      // cached converter.
      builder.AddOrUpdateInfoTag(StringDecoder.GetString191(), _fastEaTableToString.Invoke(table));
    }
  }
}
