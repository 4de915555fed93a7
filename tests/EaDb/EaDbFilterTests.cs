/*
 * Writes a ReadingFilter section into the .config file beside the UniqueMint assembly and builds
 * an EaDbFilter over the SQL Server column map with square-bracket delimiters. It then checks that
 * AppendFilter adds the configured t_object filter after an AND. Only column names standing alone
 * in parentheses become bracketed columns; function arguments such as UPPER(Name) are left as
 * written.
 */
using System.IO;
using CYRIVEL.DataAccess.UniqueMint;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory.DatabaseMap;
using Xunit;

namespace Tests.EaDb
{
    /// <summary>
    /// The reading filter that each SQL factory of the EA model reader appends to its statements,
    /// configured in the UniqueMint assembly's own .config file.
    /// </summary>
    public class EaDbFilterTests
    {
        [Fact]
        public void OnlyAttributePlaceholdersBecomeEscapedColumns()
        {
            var config = typeof(UniqueMintSettingsManager).Assembly.Location + ".config";
            File.WriteAllText(config, @"<?xml version=""1.0""?>
<configuration>
  <configSections>
    <section name=""UniqueMint.Adapter.ReadEaDB.ReadingFilter"" type=""System.Configuration.NameValueSectionHandler""/>
  </configSections>
  <UniqueMint.Adapter.ReadEaDB.ReadingFilter>
    <add key=""t_object"" value=""(Object_Type) IN ('Class', 'Note') AND UPPER(Name) = 'X' AND ((Stereotype) IS NULL)""/>
  </UniqueMint.Adapter.ReadEaDB.ReadingFilter>
</configuration>");
            // The finally block deletes the .config, so the filter section does not stay behind
            // for other code that reads settings for the same assembly.
            try
            {
                var map = new DbMapDictionary();
                map.InitSqlServer();
                var filter = new EaDbFilter(map, "[", "]");

                // (Object_Type) and (Stereotype) become [Object_Type] and [Stereotype], while
                // UPPER(Name) and the IN list are kept unchanged.
                Assert.Equal("SELECT * FROM t_object WHERE 1=1 AND [Object_Type] IN ('Class', 'Note') AND UPPER(Name) = 'X' AND ([Stereotype] IS NULL)",
                    filter.AppendFilter(SqlStatements.t_object, "SELECT * FROM t_object WHERE 1=1"));
            }
            finally
            {
                File.Delete(config);
            }
        }
    }
}
