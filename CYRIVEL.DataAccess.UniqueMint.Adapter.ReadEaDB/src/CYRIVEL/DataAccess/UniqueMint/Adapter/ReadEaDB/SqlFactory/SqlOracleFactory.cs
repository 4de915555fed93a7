/*
 * Builds and executes SQL for Oracle. Identifiers are uppercased inside delimiters, except for
 * three special column names. Placeholders are numbered, and their form depends on a marker text
 * in the connection string, the same marker that changes SqlParamNamePrefix in the constructor.
 * Insert, Update, Delete and Select fill statement templates by text replacement and bind values
 * as EaDbCommand parameters, and Update carries its placeholder count from the SET list into the
 * WHERE clause. Execution goes through the base class after the same t_object date rewrite as
 * MySQL, and writes use a serializable transaction on the given connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory
{
    /// <summary>
    ///     Provides specific SQL statements for native Oracle connections. Since Oracle treats columns and values with
    ///     lowercase letters as invalid, we need to customize the sql queries to ensure valid sql.
    /// </summary>
    [SuppressMessage("Security", "CA2100:Review SQL queries for security vulnerabilities")]
    public class SqlOracleFactory : SqlFactoryBase, ISqlFactory
    {
        private const string SQL_PARAM_PLACEHOLDER_ORA = ":";
        private const string SQL_UPDATE_SEQUENCE = "select {0}.NEXTVAL from DUAL";

        /// <summary>
        ///     Creates a new instance of a SQL factory for Oracle.
        /// </summary>
        public SqlOracleFactory(string providerName, string connectionString, string username = null,
            string password = null) : base(connectionString, providerName, username, password)
        {
            // Runs before the delimiters and column map are set. Its escapes come from
            // EscapeReservedKeyWord, which uses literal delimiters, so this order does not change
            // the statements.
            InitializeSqlStatementDictionary();
            EscapePrefix = StringDecoder.GetString980();
            EscapePostfix = StringDecoder.GetString980();
            DbMapDictionary.InitOracle();
            // ReturnSqlParameterPlaceholder repeats the same connection-string test, so the
            // parameter name prefix and the placeholder form always switch together.
            if (connectionString.Contains(StringDecoder.GetString36()))
            {
                SqlParamNamePrefix = StringDecoder.GetString27();
            }
            EaDbFilter = new EaDbFilter(DbMapDictionary, EscapePrefix, EscapePostfix);
            // Called only from here. Dictionary.Add throws ArgumentException on a duplicate key,
            // so a repeated table key in InitSequences would make the constructor fail.
            InitSequences();
        }

        /// <inheritdoc />
        public override string EscapeReservedKeyWord(string columnName, string tableName = "")
        {
            // Three column names are matched case-insensitively and treated specially: the first
            // and third keep their given casing inside the delimiters, and the second is replaced
            // by fixed text. Every other name is uppercased, so "Object_ID" becomes OBJECT_ID
            // inside the delimiters. tableName is ignored.
            if (columnName.Equals(StringDecoder.GetString518(), System.StringComparison.OrdinalIgnoreCase))
            {
                return StringDecoder.GetString980() + columnName + StringDecoder.GetString980();
            }
            if (columnName.Equals(StringDecoder.GetString298(), System.StringComparison.OrdinalIgnoreCase))
            {
                return StringDecoder.GetString994();
            }
            if (columnName.Equals(StringDecoder.GetString344(), System.StringComparison.OrdinalIgnoreCase))
            {
                return StringDecoder.GetString980() + columnName + StringDecoder.GetString980();
            }
            return StringDecoder.GetString980() + columnName.ToUpper() + StringDecoder.GetString980();
        }

        /// <inheritdoc />
        public override string EscapeEaDbCondition(EaDbCondition condition, string tableName = "")
        {
            // This initial value is overwritten in every branch below.
            string result = StringDecoder.GetString27();
            if (condition.Column.Equals(StringDecoder.GetString518(), System.StringComparison.OrdinalIgnoreCase))
            {
                result = StringDecoder.GetString980() + condition.Column + StringDecoder.GetString980();
            }
            else if (condition.Column.Equals(StringDecoder.GetString298(), System.StringComparison.OrdinalIgnoreCase))
            {
                result = StringDecoder.GetString994();
            }
            else if (condition.Column.Equals(StringDecoder.GetString344(), System.StringComparison.OrdinalIgnoreCase))
            {
                // This differs from EscapeReservedKeyWord, where the third special column keeps
                // its quoted original name; here it becomes fixed text.
                result = StringDecoder.GetString995();
            }
            else
            {
                result = StringDecoder.GetString980() + condition.Column.ToUpper() + StringDecoder.GetString980();
            }
            // When RequiresConvert is set, the escaped column is wrapped in a fixed prefix and
            // suffix, so the comparison runs on the wrapped expression.
            if (condition.RequiresConvert)
            {
                return StringDecoder.GetString996() + result + StringDecoder.GetString997();
            }
            else
            {
                return result;
            }
            
        }
        /// <inheritdoc />
        public int GetMaxValue(string tableName, string columnName)
        {
            // Every path that returns sets result either to the scalar value or to 0, and every
            // DbException is rethrown, so -1 is never returned.
            int result = -1;
            try
            {
                // The column goes through EscapeReservedKeyWord and the table name is uppercased
                // before both are formatted into the query.
                string sql = string.Format(StringDecoder.GetString998(),
                    EscapeReservedKeyWord(columnName, tableName), tableName.ToUpper());
                VerifyDbConnection();
                using DbCommand command = NewReadingCommand(sql);
                object reuslt = command.ExecuteScalar();
                // A null or DBNull scalar yields 0, and a scalar such as 42 yields 42.
                // Convert.ToInt32 throws for non-numeric values and for values outside the int
                // range, and those exceptions are not caught here.
                if (reuslt != null && reuslt != DBNull.Value)
                {
                    result = Convert.ToInt32(reuslt);
                }
                else
                {
                    result = 0;
                }
            }
            catch (DbException sqlException)
            {
                Logger.Error(sqlException, StringDecoder.GetString999());
                throw;
            }
            return result;
        }

        /// <inheritdoc />
        protected override sealed void InitializeSqlStatementDictionary()
        {
            base.InitializeSqlStatementDictionary();
            // Starts from the base statements and replaces six keys with Oracle variants built
            // through this class's escaping.
            SqlStatementDictionary[SqlStatements.t_attributeconstraints] = StringDecoder.GetString390() + EscapeReservedKeyWord(StringDecoder
                                                                               .GetString298(), StringDecoder.GetString27()) + StringDecoder.GetString1000();

            SqlStatementDictionary[SqlStatements.t_xref_Stereotypes] = StringDecoder.GetString981() +
                                                                       EscapeReservedKeyWord(StringDecoder
                                                                           .GetString718(),
                                                                       StringDecoder.GetString27()) +
                                                                       StringDecoder.GetString982() +
                                                                       EscapeReservedKeyWord(StringDecoder.GetString497(),
                                                                       StringDecoder.GetString27()) + StringDecoder.GetString416();
            SqlStatementDictionary[SqlStatements.t_attributeconstraints_ResolveOwners] = StringDecoder.GetString297() +
                                                                                        EscapeReservedKeyWord(
                                                                                            StringDecoder
                                                                           .GetString496(),
                                                                                            StringDecoder.GetString27()) +
                                                                                        StringDecoder.GetString112() +
                                                                                        EscapeReservedKeyWord(
                                                                                            StringDecoder
                                                                           .GetString426(),
                                                                                            StringDecoder.GetString27()) +
                                                                                        StringDecoder.GetString1001();
            SqlStatementDictionary[SqlStatements.t_attribute_GetGuidById] = StringDecoder.GetString428() +
                                                            EscapeReservedKeyWord(StringDecoder.GetString426(),
                                                                StringDecoder.GetString27()) + StringDecoder.GetString429();
            SqlStatementDictionary[SqlStatements.GetObjectIdByPackageGuid] = StringDecoder.GetString1002();
            SqlStatementDictionary[SqlStatements.ObjectRequiresTableReader] = StringDecoder.GetString1003();

        }
        /// <inheritdoc />
        public override EaDbCommand Select(string tableName, string targetColumn,
            List<EaDbCondition> conditions)
        {
            EaDbCommand result = new EaDbCommand();
            // As in Update and Delete, a condition with an empty value follows its null handling;
            // placeholders are numbered from 1, one per bound condition.
            string whereClause = ConvertConditionsToSqlWhereClause(tableName, conditions, 1, result);
            // The table name is substituted as given, not uppercased, and targetColumn goes in
            // unescaped, because string.Join with a single string returns that string unchanged.
            // The WHERE text built from the conditions is appended last.
            string sql = StringDecoder.GetString445().Replace(StringDecoder.GetString446(), tableName);
            sql = sql.Replace(StringDecoder.GetString447(), string.Join(StringDecoder.GetString341(), targetColumn));
            sql += whereClause;
            result.Sql = sql;
            return result;
        }

        /// <inheritdoc />
        public override EaDbCommand Insert(ColumnMapList lst, string tableName)
        {
            // Placeholders start at 1 and advance only for columns that are actually added.
            EaDbCommand result = new EaDbCommand();
            int counter = 1;
            List<string> items = new List<string>();
            List<string> values = new List<string>();
            foreach (ColumnMapItem item in lst)
            {
                ColumnNameResolver columnNameResolver = new ColumnNameResolver(item.ColumnName);
                string column = EscapeReservedKeyWord(columnNameResolver.Name, tableName);
                // Duplicates are detected on the escaped name. Escaping uppercases, so "Name" and
                // "NAME" collapse into one column and only the first value is kept.
                if (!items.Contains(column))
                {
                    items.Add(column);
                    values.Add(ReturnSqlParameterPlaceholder(counter));
                    // An empty value becomes DbNull only when the map item asks for it; otherwise
                    // the empty value is bound as it is.
                    bool emptyIsNull = item.UseDbNullIfEmpty && string.IsNullOrEmpty(item.Value);
                    result.AddParameter(columnNameResolver.Name, item.ColumnType, item.Value, emptyIsNull);
                    counter++;
                }
            }
            // An empty map list yields null instead of a command, so callers must check for null
            // before executing.
            if (items.Count == 0)
            {
                return null;
            }
            string sql = StringDecoder.GetString448().Replace(StringDecoder.GetString446(), tableName);
            // For t_object (an exact, case-sensitive name match), when the map list lacks the
            // given column, that column and a new Guid literal are written straight into the
            // column and value parts of the template. The GUID is therefore inlined rather than
            // bound, and it differs on every call.
            if (tableName == EaTable.t_object.ToInvariantString() && !lst.ContainsMapItem(StringDecoder.GetString449()))
            {
                sql = sql.Replace(StringDecoder.GetString447(),
                    StringDecoder.GetString450() + EscapeReservedKeyWord(StringDecoder.GetString449(), StringDecoder.GetString27()));
                sql = sql.Replace(StringDecoder.GetString451(), StringDecoder.GetString452() + Guid.NewGuid().ToString() +
                    StringDecoder.GetString108());
            }
            // The joined column and value lists fill the template placeholders. Both lists have
            // the same length and order, which keeps column n paired with placeholder n.
            sql = sql.Replace(StringDecoder.GetString447(), string.Join(StringDecoder.GetString341(), items));
            sql = sql.Replace(StringDecoder.GetString451(), string.Join(StringDecoder.GetString341(), values));
            result.Sql = sql;
            return result;
        }

        /// <inheritdoc />
        public override EaDbCommand Update(ColumnMapList lst, string tableName, List<EaDbCondition> conditions)
        {
            // The counter is shared: with two SET columns and one condition, the SET list uses
            // placeholders 1 and 2 and the WHERE clause starts at 3.
            EaDbCommand result = new EaDbCommand();
            result.Conditions = conditions;
            int counter = 1;
            List<string> items = new List<string>();
            foreach (ColumnMapItem item in lst)
            {
                ColumnNameResolver columnNameResolver = new ColumnNameResolver(item.ColumnName);
                // A duplicate column is skipped by checking its resolved name against the
                // parameters already added.
                if (!result.ParameterExists(columnNameResolver.Name))
                {
                    string column = EscapeReservedKeyWord(columnNameResolver.Name, tableName);
                    items.Add(string.Format(StringDecoder.GetString372(), column, ReturnSqlParameterPlaceholder(
                    counter)));
                    bool emptyIsNull = item.UseDbNullIfEmpty && string.IsNullOrEmpty(item.Value);
                    result.AddParameter(columnNameResolver.Name, item.ColumnType, item.Value, emptyIsNull);
                    counter++;
                }
            }
            // counter is passed by value, so increments inside the WHERE builder do not change it
            // here; nothing is numbered after the WHERE clause.
            string whereClause = ConvertConditionsToSqlWhereClause(tableName, conditions, counter, result);
            string sql = StringDecoder.GetString453().Replace(StringDecoder.GetString446(), tableName);
            sql = sql.Replace(StringDecoder.GetString454(), string.Join(StringDecoder.GetString341(), items));
            sql += whereClause.ToInvariantString();
            result.Sql = sql;
            return result;
        }

        /// <inheritdoc />
        public override EaDbCommand Delete(string tableName, List<EaDbCondition> conditions)
        {
            // Delete has no SET list, so WHERE placeholders are numbered from 1; the table name is
            // used as given.
            EaDbCommand result = new EaDbCommand();
            result.Conditions = conditions;
            int counter = 1;
            string whereClause = ConvertConditionsToSqlWhereClause(tableName, conditions, counter, result);
            string sql = StringDecoder.GetString455().Replace(StringDecoder.GetString446(), tableName);
            sql += whereClause;
            result.Sql = sql;
            return result;
        }

        /// <summary>
        ///     Returns a SQL parameter placeholder for the given counter, depending on the connection.
        /// </summary>
        private string ReturnSqlParameterPlaceholder(int counter)
        {
            // With the marker present, every placeholder is the same fixed text and binding
            // follows parameter order. Otherwise the counter is appended, so counter 3 gives the
            // prefix followed by 3.
            if (ConnectionString.Contains(StringDecoder.GetString36()))
            {
                return StringDecoder.GetString443();
            }
            else
            {
                return StringDecoder.GetString1004() + counter.ToString();
            }
        }

        /// <summary>
        ///     Merges multiple conditions into one where clause.
        /// </summary>
        private string ConvertConditionsToSqlWhereClause(string tableName, IEnumerable<EaDbCondition> conditions,
            int counter, EaDbCommand command)
        {
            // Conditions are joined with a fixed separator in list order. An empty list returns
            // empty text, so Select and Delete then append nothing.
            StringBuilder whereClause = new StringBuilder();
            foreach (EaDbCondition condition in conditions)
            {
                if (whereClause.Length > 0)
                {
                    whereClause.Append(StringDecoder.GetString444());
                }
                // A null or empty value follows its NullHandling. DbNullOrEmpty uses a template
                // with one placeholder bound to the value, DbNull uses a template with no
                // placeholder and binds nothing, and any other setting falls back to the plain
                // comparison.
                if (string.IsNullOrEmpty(condition.Value))
                {
                    if (condition.NullHandling == EaDbCondition.NullCondition.DbNullOrEmpty)
                    {
                        whereClause.AppendFormat(StringDecoder.GetString456(),
                            EscapeEaDbCondition(condition, tableName), ReturnSqlParameterPlaceholder(counter));
                        command.ForceAddParameter(condition.Column, condition.Columntype, condition.Value);
                        counter++;
                    }
                    else if (condition.NullHandling ==
                             EaDbCondition.NullCondition.DbNull)
                    {
                        // No parameter is added and the counter is not advanced, so the next
                        // condition reuses this number.
                        whereClause.AppendFormat(StringDecoder.GetString457(),
                            EscapeEaDbCondition(condition, tableName));
                    }
                    else
                    {
                        whereClause.AppendFormat(StringDecoder.GetString372(), EscapeEaDbCondition(
                            condition, tableName),
                            ReturnSqlParameterPlaceholder(counter));
                        command.ForceAddParameter(condition.Column, condition.Columntype, condition.Value);
                        counter++;
                    }
                }
                else
                {
                    // A non-empty value always uses the plain comparison template with one bound
                    // parameter.
                    whereClause.AppendFormat(StringDecoder.GetString372(), EscapeEaDbCondition(
                        condition, tableName),
                        ReturnSqlParameterPlaceholder(counter));
                    command.ForceAddParameter(condition.Column, condition.Columntype, condition.Value);
                    counter++;
                }
            }
            return whereClause.ToInvariantString();
        }
        /// <inheritdoc />
        public void InitWriteTransaction(DbConnection dbconnection)
        {
            // Unlike the other factories, writes get a Write transaction on the passed connection
            // at Serializable isolation.
            Transaction =
                new EaDbTransaction(EaDbTransaction.TransactionType.Write, dbconnection,
                    IsolationLevel.Serializable);
        }

        /// <summary>
        /// Maps table keys to sequence names; filled only by InitSequences.
        /// </summary>
        private readonly Dictionary<string, string> _sequences = new Dictionary<string, string>();

        private void InitSequences()
        {
            this._sequences.Add(StringDecoder.GetString1005(), StringDecoder.GetString1006());
            this._sequences.Add(StringDecoder.GetString222(), StringDecoder.GetString1007());
            this._sequences.Add(StringDecoder.GetString1008(), StringDecoder.GetString1009());
            this._sequences.Add(StringDecoder.GetString227(), StringDecoder.GetString1010());
            this._sequences.Add(StringDecoder.GetString250(), StringDecoder.GetString1011());
            this._sequences.Add(StringDecoder.GetString219(), StringDecoder.GetString1012());
            this._sequences.Add(StringDecoder.GetString249(), StringDecoder.GetString1013());
            this._sequences.Add(StringDecoder.GetString226(), StringDecoder.GetString1014());
            this._sequences.Add(StringDecoder.GetString1015(), StringDecoder.GetString1016());
            this._sequences.Add(StringDecoder.GetString217(), StringDecoder.GetString1017());
            this._sequences.Add(StringDecoder.GetString235(), StringDecoder.GetString1018());
            this._sequences.Add(StringDecoder.GetString218(), StringDecoder.GetString1019());
            this._sequences.Add(StringDecoder.GetString1020(), StringDecoder.GetString1021());
            this._sequences.Add(StringDecoder.GetString1022(), StringDecoder.GetString1023());
            this._sequences.Add(StringDecoder.GetString231(), StringDecoder.GetString1024());
            this._sequences.Add(StringDecoder.GetString230(), StringDecoder.GetString1025());
            this._sequences.Add(StringDecoder.GetString242(), StringDecoder.GetString1026());
            this._sequences.Add(StringDecoder.GetString1027(), StringDecoder.GetString1028());
            this._sequences.Add(StringDecoder.GetString240(), StringDecoder.GetString1029());
        }

        internal int GetNextSequenceValue(string sequence)
        {
            // An unknown key returns -1 without touching the database.
            if (!this._sequences.ContainsKey(sequence))
            {
                return -1;
            }
            var nameSequence = this._sequences[sequence];
            // The sequence name is formatted into a query and run through the base
            // ExecuteScalar(string). Convert.ToInt32(object) turns a null result into 0.
            string sql = string.Format(StringDecoder.GetString1030(), nameSequence);
            object result = ExecuteScalar(sql);
            return Convert.ToInt32(result);
        }
        /// <inheritdoc />
        public override int ExecuteNonQuery(EaDbCommand eaDbCommand)
        {
            // Same rewrite as in SqlMySqlFactory. A command whose SQL contains t_object, ignoring
            // case, has its modified-date parameter reformatted in place and bound as a string
            // before the base class executes it.
            EaDbCommand extendedEaDbCommand = CreateExtendedEaDbCommand(eaDbCommand);
            return base.ExecuteNonQuery(extendedEaDbCommand);
        }

        /// <inheritdoc />
        public override object ExecuteScalar(EaDbCommand eaDbCommand)
        {
            EaDbCommand extendedEaDbCommand = CreateExtendedEaDbCommand(eaDbCommand);
            return base.ExecuteScalar(extendedEaDbCommand);
        }

        private EaDbCommand CreateExtendedEaDbCommand(EaDbCommand eaDbCommand)
        {
            // This is a substring test, so any statement mentioning t_object is rewritten,
            // including one whose names merely contain it.
            if (eaDbCommand.Sql.ToLower().Contains(EaTable.t_object.ToString().ToLower()))
            {
                EaDbParameter modifiedDate =
                    eaDbCommand.Parameters.FirstOrDefault(param => param.Name.Equals(StringDecoder.GetString888(), System.StringComparison.InvariantCultureIgnoreCase));
                if (modifiedDate != null)
                {
                    modifiedDate.Type = EaDbDataType.String;
                    modifiedDate.Value = modifiedDate.Value.ToDate().ToString(StringDecoder.GetString993());
                }
            }
            return eaDbCommand;
        }
    }
}
