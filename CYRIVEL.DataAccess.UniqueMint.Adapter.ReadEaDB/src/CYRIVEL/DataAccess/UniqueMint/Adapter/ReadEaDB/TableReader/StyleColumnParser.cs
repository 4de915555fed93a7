/*
 * Splits a semicolon-separated style string into name/value tuples whose names are prefixed with
 * the column name and "::". Parts are sorted ordinally, empty parts are skipped, and parts without
 * "=" are kept only on request.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
  internal static class StyleColumnParser
  {
    internal static Collection<System.Tuple<string, string>> StyleColumn2NameValueTuples(
      this string styleEx,
      string columnName,
      bool returnNonConforming = false)
    {
      var result = new Collection<System.Tuple<string, string>>();

      // Example with columnName "Style": "b=1=2;;a" gives ("Style::b", "1=2"), since only the
      // first "=" separates key from value; "a" becomes ("Style::a", "") only when
      // returnNonConforming is true, and then comes first after sorting.
      foreach (var styleCol in styleEx.Split(';').OrderBy(e => e, System.StringComparer.Ordinal))
      {
        if (string.IsNullOrEmpty(styleCol)) continue;

        var keyValuePair = styleCol.Split('=');
        if (keyValuePair.Length == 0) continue;

        if (keyValuePair.Length == 1)
        {
          if (returnNonConforming)
          {
            result.Add(System.Tuple.Create(columnName + "::" + keyValuePair[0], ""));
          }

          continue;
        }

        var key = keyValuePair[0];
        var value = string.Join("=", keyValuePair.Skip(1));
        result.Add(new System.Tuple<string, string>(columnName + "::" + key, value));
      }

      return result;
    }
  }
}
