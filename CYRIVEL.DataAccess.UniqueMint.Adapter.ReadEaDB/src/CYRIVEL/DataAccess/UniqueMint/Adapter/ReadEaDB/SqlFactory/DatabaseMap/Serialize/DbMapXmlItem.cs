/*
 * One table name together with its column names, as held in a DbMapXml.
 */
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory.DatabaseMap.Serialize
{
    [System.Serializable]
    public class DbMapXmlItem
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to rebuild items.
        /// </summary>
        public DbMapXmlItem()
        {
        }

        public DbMapXmlItem(string tableName, string[] columns)
        {
            TableName = tableName;
            // Copies the array into the item's own list, so later changes to the array do not
            // reach the item.
            Columns.AddRange(columns);
        }

        public string TableName { get; set; }
        private List<string> _columns = new List<string>();

        public List<string> Columns
        {
            get { return _columns; }
            set { _columns = value; }
        }
    }
}
