/*
 * Loads per-statement SQL reading filters from a custom settings section once, at construction.
 * Each valid key that parses as a SqlStatements value has its filter text rewritten: every
 * "(Attribute)" placeholder becomes the mapped database column, wrapped in the escape prefix and
 * postfix. The rewritten filters are kept in a dictionary. AppendFilter later joins the matching
 * one onto a statement's SQL with AND, or returns the SQL untouched when none exists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory.DatabaseMap;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using NLog;
using ArgumentException = System.ArgumentException;
using Enum = System.Enum;


namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory
{
    /// <summary>
    /// A filter for the read adapter.
    /// </summary>
    public class EaDbFilter
    {
        //Key where an addition to an sql statement can be found
        public const string UNIQUEMINT_ADAPTER_READEADB_READING_FILTER = "UniqueMint.Adapter.ReadEaDB.ReadingFilter";

        protected static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        readonly DbMapDictionary _dbMapDictionary;

        readonly string _escapePrefix;
        readonly string _escapePostfix;

        /// <summary>
        /// Filled only by ReadCustomSection during construction, so it is complete before any
        /// AppendFilter call.
        /// </summary>
        readonly Dictionary<SqlStatements, string> _readAdapterFilters = new Dictionary<SqlStatements, string>();
  
        // A placeholder is a parenthesised attribute name that does not follow a name, so value
        // lists such as "IN ('a', 'b')" and function arguments such as "UPPER(x)" stay as written.
        readonly Regex _filterRegex = new Regex(@"(?<!\w)\(([A-Za-z_]\w*)\)");

        public EaDbFilter( DbMapDictionary dbMapdictionary, string escapePrefix, string escapePostfix)
        {
            _dbMapDictionary = dbMapdictionary;
            _escapePrefix = escapePrefix;
            _escapePostfix = escapePostfix;

            // Must run after the three fields above are assigned, because placeholder rewriting
            // reads the map and the escape strings.
            ReadCustomSection();
        }

        public Dictionary<SqlStatements, string> ReadAdapterFilters
        {
            get
            {
                return _readAdapterFilters;
            }
        }

        private void ReadCustomSection()
        {
            // A missing section leaves the dictionary empty, so AppendFilter then always returns
            // its input unchanged.
            var section = UniqueMintSettingsManager.GetCustomSection(UNIQUEMINT_ADAPTER_READEADB_READING_FILTER);

            if (section != null)
            {
                foreach (var keyvaluepair in section)
                {
                    // Only characters after the first two are checked, so "Ab_C" is skipped while
                    // keys of two characters or fewer pass this test.
                    if (keyvaluepair.Key.Length > 2 && keyvaluepair.Key.Substring(2).Contains("_"))
                    {
                        Logger.Warn("Sql statement name should not contain underscores, skipping this key:{0}", keyvaluepair.Key);
                        continue;
                    }

                    // A blank or whitespace-only filter is skipped, so no dangling " AND " is ever
                    // appended.
                    if (keyvaluepair.Value.Trim().Length == 0)
                    {
                        Logger.Warn("Custom sql_reading_filter has no value, skipping this SqlStatement:{0}", keyvaluepair.Key);
                        continue;
                    }

                    SqlStatements sqlstatement;
                    // Keys that do not name a SqlStatements member are logged and skipped, not
                    // treated as errors.
                    if (Enum.TryParse(keyvaluepair.Key, out sqlstatement))
                    {
                        var filter = GetFilter(keyvaluepair.Key, keyvaluepair.Value);
                        _readAdapterFilters.Add(sqlstatement, filter);
                        Logger.Trace("Adding custom sql_reading_filter for {0} ====> {1}", keyvaluepair.Key, filter);
                    }
                    else
                    {
                        Logger.Warn("Custom sql_reading_filter {0} is not a existing Sql Statement, skipping this key", keyvaluepair.Key);
                    }
                }
            }
        }

        private string GetFilter(string statement, string filter)
        {
            var filters = GetFilters(statement, filter);
            foreach (var keyvaluepair in filters)
            {
                // Each placeholder is replaced everywhere it appears. With prefix "[", postfix "]"
                // and a map giving "COL", the text "(Stereotype) = 'x'" becomes "[COL] = 'x'".
                filter = filter.Replace(keyvaluepair.Key, keyvaluepair.Value);
            }

            return filter;
        }

        private Dictionary<string, string> GetFilters(string statement, string filter)
        {
            var filters = new Dictionary<string, string>();

            // Walks every match. A placeholder repeated in the text is resolved only once, because
            // the dictionary already holds its key.
            var filterMatch = _filterRegex.Match(filter);
            while (filterMatch.Success)
            {
                // The regex matches only placeholders, so each match is looked up as an attribute.
                var found = filterMatch.Value;
                // Takes the found match and trims parentheses
                if (!filters.ContainsKey(found) && found.Length > 2)
                {
                    //Extract Attributename out of '(Attributename)'.Results in 'Attributename'
                    var attributeName = found.Substring(1, found.Length - 2);
                    //Get the database column by name
                    attributeName = _dbMapDictionary.Get(statement, attributeName);
                    //Fill filters entry
                    filters.Add(found, _escapePrefix + attributeName + _escapePostfix);
                }
                filterMatch = filterMatch.NextMatch();
            }

            return filters;
        }

        public string AppendFilter(SqlStatements sqlStatement, string sql)
        {
            if (_readAdapterFilters.ContainsKey(sqlStatement))
            {
                var filter = _readAdapterFilters[sqlStatement];
                Logger.Debug("Sql statement {0} has a custom sql_reading_filter: {1}", sqlStatement, filter);

                // The incoming SQL should already end in a condition. "... WHERE a = 1" becomes
                // "... WHERE a = 1 AND [COL] = 'x'".
                return sql + " AND " + filter;
            }

            return sql;
        }
    }
}
