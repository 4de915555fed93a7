/*
 * Stores the table-to-columns catalogue as a list of DbMapXmlItem entries, filled through AddNew
 * and queried by table and column name with case ignored. It is serializable and is the type
 * DbMapXmlSerializer reads and writes.
 */
using System.Collections.Generic;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory.DatabaseMap.Serialize
{
    [System.Serializable]
    public class DbMapXml : List<DbMapXmlItem>
    {
        public void AddNew(string tableName, string[] columns)
        {
            Add(new DbMapXmlItem(tableName, columns));
        }

        public bool Exists(string tableName)
        {
            return this.Any(t => t.TableName.Equals(tableName, System.StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Returns the found entry or NULL.
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public string Get(string tableName, string columnName)
        {
            // Returns the first matching column with case ignored, spelled as stored, or null when
            // nothing matches. For example, Get("T", "x") on an entry T with column X gives "X".
            return this.Where(t => t.TableName.Equals(tableName, System.StringComparison.OrdinalIgnoreCase))
                 .SelectMany(u => u.Columns, (u, col) => new { u, col })
                 .Where(t => t.col.Equals(columnName, System.StringComparison.OrdinalIgnoreCase))
                 .Select(t => t.col)
                 .FirstOrDefault();
        }
    }
}
