using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory
{
    /// <summary>
    /// Object to use in place of the SqlCommand and/or SqliteCommand.
    /// This class contains the SQL as a <see cref="string" />,
    /// The list of conditions to the statement
    /// and the list of needed parameters and it's values.
    /// </summary>
    public class EaDbCommand
    {
        /// <summary>
        /// The list of conditions used to fill Sql with parameters.
        /// </summary>
        public List<EaDbCondition> Conditions
        {
            // The list is replaced as a whole. A null assigned here is stored as is.
            get => _conditions;
            set => _conditions = value;
        }

        /// <summary>
        /// SQL Statement as string, including all place holders (@Name style).
        /// </summary>
        public string Sql { get; set; }

        /// <summary>
        /// A list of needed parameters with names and values.
        /// </summary>
        public IEnumerable<EaDbParameter> Parameters =>
            _parameters.OrderBy(x => x.Value.Index).Select(x => x.Value).ToList();

        /// <summary>
        /// List of conditions that must be used in the SQL.
        /// </summary>
        private List<EaDbCondition> _conditions = new List<EaDbCondition>();

        /// <summary>
        /// A dictionary containing all parameters and their values.
        /// </summary>
        private readonly Dictionary<string, EaDbParameter> _parameters = new Dictionary<string, EaDbParameter>();

        /// <summary>
        /// Adds a new parameter to the parameters dictionary.
        /// </summary>
        /// <param name="column">Name (will always be prefixed by @ in the generated SQL statement)</param>
        /// <param name="type">Type as in <see cref="EaDbDataType" />. Note: Not in any way related to SqlDbType!</param>
        /// <param name="value">The value. Will be put in a string which will be parsed by the Implementation code.</param>
        public void AddParameter(string column, EaDbDataType type, string value)
        {
            AddParameter(column, type, value, false);
        }

        /// <summary>
        /// Adds a new parameter to the parameters dictionary.
        /// If a Parameter with <paramref name="column"/> already exists, the old value will be overwritten.
        /// </summary>
        /// <param name="column"></param>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <param name="useDbNullIfEmpty">If true and value is empty/emptystring, then SQL should set the parameter to DBNull</param>
        public void AddParameter(string column, EaDbDataType type, string value, bool useDbNullIfEmpty)
        {
            // Re-adding an existing name changes only Value and Type. Index and IsDbNull keep what
            // the first add set, so the parameter keeps its original position.
            if (_parameters.ContainsKey(column))
            {
                _parameters[column].Value = value;
                _parameters[column].Type = type;
            }
            else
            {
                // Index is the count before insertion, so Parameters lists entries in first-add
                // order: 0, 1, 2, and so on.
                _parameters.Add(column, new EaDbParameter(column, type, value, _parameters.Count, useDbNullIfEmpty));
            }
        }

        /// <summary>
        /// Forces a new column with a "clean" name, even if the base name already exists.
        /// </summary>
        /// <param name="column"></param>
        /// <param name="type"></param>
        /// <param name="value"></param>
        public void ForceAddParameter(string column, EaDbDataType type, string value)
        {
            // Never overwrites. If "GUID" already exists, the new entry becomes "GUID_", then
            // "GUID__" on the next call. Each new entry gets the next Index.
            var newColName = column;
            while (_parameters.ContainsKey(newColName))
            {
                newColName += "_";
            }
            _parameters.Add(newColName, new EaDbParameter(newColName, type, value, _parameters.Count, false));
        }

        /// <summary>
        /// Returns the value of a parameter
        /// </summary>
        /// <param name="column">Column name ("key")</param>
        /// <returns>value if parameter exists, otherwise <see cref="KeyNotFoundException"/> is thrown</returns>
        public string GetParameterValue(string column)
        {
            return _parameters[column].Value;
        }

        /// <summary>
        /// Checks if a particular parameter is used in the command
        /// </summary>
        /// <param name="column">Column name ("key")</param>
        /// <returns>True if exists, otherwise false</returns>
        public bool ParameterExists(string column)
        {
            return _parameters.ContainsKey(column);
        }

        /// <summary>
        /// Holds affected rows if known.
        /// This variable is used when a command result is being debugged through the Logger.
        /// </summary>
        public int AffectedRows { get; set; }

        /// <summary>
        /// Full log text: the SQL, every parameter in Index order, then AffectedRows. A null Value
        /// shows as TOBENULL and an empty one as EMPTYSTRING, so both differ from real text. A null
        /// can only appear through an overwrite or the setter, because the constructor turns null
        /// into empty.
        /// </summary>
        public string DebugInfo
        {
            get
            {
                var sb = new StringBuilder();
                sb.AppendFormat("SQL: {0}\r\n", Sql);
                // Parameters sorts and builds a new list on each access, so it is read once here.
                var par = Parameters;
                foreach (var parameter in par)
                {
                    var value = parameter.Value == null ? "TOBENULL" :
                        string.IsNullOrEmpty(parameter.Value) ? "EMPTYSTRING" :
                        parameter.Value;

                    sb.AppendFormat("\tParameter: Name: '{0}' Type: '{1}' IsDbNull: '{2}' Value: '{3}'\r\n",
                        parameter.Name, parameter.Type, parameter.IsDbNull, value);
                }
                sb.AppendFormat("AffectedRows: {0}\r\n", AffectedRows);

                return sb.ToInvariantString();
            }
        }

        /// <summary>
        /// Same layout as DebugInfo, but shows only the first parameter named exactly "GUID"
        /// (case-sensitive). If none exists, only the SQL and AffectedRows are written.
        /// </summary>
        public string DebugInfoShort
        {
            get
            {
                var sb = new StringBuilder();
                sb.AppendFormat("SQL: {0}\r\n", Sql);
                var par = Parameters;
                foreach (var parameter in par)
                {
                    if (parameter.Name.Equals("GUID"))
                    {
                        var value = parameter.Value == null ? "TOBENULL" :
                            string.IsNullOrEmpty(parameter.Value) ? "EMPTYSTRING" :
                            parameter.Value;

                        sb.AppendFormat("\tParameter: Name: '{0}' Type: '{1}' IsDbNull: '{2}' Value: '{3}'\r\n",
                        parameter.Name, parameter.Type, parameter.IsDbNull, value);
                        break;
                    }
                }
                sb.AppendFormat("AffectedRows: {0}\r\n", AffectedRows);

                return sb.ToInvariantString();
            }
        }
    }
}
