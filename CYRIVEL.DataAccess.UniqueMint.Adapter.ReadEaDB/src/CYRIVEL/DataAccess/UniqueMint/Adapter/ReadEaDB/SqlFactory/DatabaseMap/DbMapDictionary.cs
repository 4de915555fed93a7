using System.Collections.Generic;
using App.DataUtilities;
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory.DatabaseMap.Serialize;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory.DatabaseMap
{
    /// <summary>
    /// Maps a table name and column name to the column casing the active database expects. Exactly
    /// one Init method sets the mode.
    /// </summary>
    public class DbMapDictionary
    {
        private readonly Dictionary<string, string> _columnMap =
            new Dictionary<string, string>();
        private bool _allUppercase;
        /// <summary>
        /// The map starts out as not used, so Get returns names unchanged until InitFirebird runs.
        /// </summary>
        private bool _columnMapEmpty = true;

        /// <summary>
        /// Initialises the ColumnMap using the predefined DbMap entries.
        /// </summary>
        public void InitFirebird()
        {

            // This is the only mode that fills the map. Keys are the lower-cased table name, a
            // separator and the lower-cased column name.
            _allUppercase = false;
            _columnMapEmpty = false;
            _columnMap.Clear();
            var dbMapXml = new DbMapXml();
            DbMapPopulator.Populate(dbMapXml);
            foreach (DbMapXmlItem item in dbMapXml)
            {
                foreach (string col in item.Columns)
                {
                    // Add throws if the same table and column pair appears twice, ignoring case.
                    _columnMap.Add(item.TableName.ToLower() + StringDecoder.GetString323() + col.ToLower(), col);
                }
            }
        }

        public void InitOracle()
        {
            // Trotz case-sensitiv - der DbConnector hat die Spaltenamen nur großgeschrieben - vermutlich automatisch
            _allUppercase = true;
            // In upper-case mode the map is never consulted, so it is left empty.
            _columnMapEmpty = true;
            _columnMap.Clear();
        }

        public void InitSqlServer()
        {
            // Trotz case-sensitiv - die Spalten sind gleich als Escape-Pfade repräsentiert.
            // Das Mapping findet für die Spalten nicht statt (jedenfalls wenn man die Spalten mit Escape - also in Anführungszeichen - schreibt)
            _allUppercase = false;
            _columnMapEmpty = true;
            _columnMap.Clear();
        }

        public void InitMsAccess()
        {
            // Trotz case-sensitiv - die Spalten sind gleich als Escape-Pfade repräsentiert.
            // Das Mapping findet für die Spalten nicht statt (jedenfalls wenn man die Spalten mit Escape - also in Anführungszeichen - schreibt)
            _allUppercase = false;
            _columnMapEmpty = true;
            _columnMap.Clear();

        }

        public void InitMySql()
        {
            // Trotz case-sensitiv - die Spalten sind gleich als Escape-Pfade repräsentiert.
            // Das Mapping findet für die Spalten nicht statt (jedenfalls wenn man die Spalten mit Escape - also in Anführungszeichen - schreibt)
            _allUppercase = false;
            _columnMapEmpty = true;
            _columnMap.Clear();
        }

        public void InitSqlite()
        {
            // Trotz case-sensitiv - die Spalten sind gleich als Escape-Pfade repräsentiert.
            // Das Mapping findet für die Spalten nicht statt (jedenfalls wenn man die Spalten mit Escape - also in Anführungszeichen - schreibt)
            _allUppercase = false;
            _columnMapEmpty = true;
            _columnMap.Clear();
        }

        /// <summary>
        /// Upper-case mode takes priority over the map. For example, "Name" gives "NAME" whatever
        /// the table.
        /// </summary>
        public string Get(string tableName, string columnName)
        {
            if (_allUppercase)
            {
                return columnName.ToUpper();
            }
            
            if (_columnMapEmpty)
            {
                return columnName;
            }
            else
            {
                // Lookup is case-insensitive. For example, "T_OBJECT" and "Name" find the entry
                // stored for t_object and name, and return its stored casing.
                var key = tableName.ToLower() + StringDecoder.GetString323() + columnName.ToLower();
                if (_columnMap.ContainsKey(key))
                {
                    return _columnMap[key];
                }

                // An unknown pair falls back to the name the caller passed in.
                return columnName;
            }
        }

        /// <summary>
        /// Checks if the Table and Column exists in the db map.
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public bool Exists(string tableName, string columnName)
        {
            // This consults only the map. After any Init method other than InitFirebird it always
            // returns false.
            var key = tableName.ToLower() + StringDecoder.GetString323() + columnName.ToLower();
            return _columnMap.ContainsKey(key);
        }
    }
}
