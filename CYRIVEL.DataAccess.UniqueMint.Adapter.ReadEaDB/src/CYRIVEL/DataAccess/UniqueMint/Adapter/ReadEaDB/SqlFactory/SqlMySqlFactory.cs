/*
 * Executes EaDbCommands against MySQL through the base class, with one change at execution time:
 * any command whose SQL mentions t_object has its modified-date parameter reformatted to a fixed
 * text pattern and bound as a string. The constructor builds the statement dictionary, replacing
 * four statements with MySQL variants. It then sets the same opening and closing delimiter, loads
 * the MySQL column map and builds the EaDbFilter.
 */
using System.Data.Common;
using System.Linq;
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory
{
    /// <summary>
    ///     Provides specific SQL statements for MySQL.
    ///     Date values are formatted before they are written.
    /// </summary>
    public class SqlMySqlFactory : SqlFactoryBase, ISqlFactory
    {
        /// <summary>
        ///     Creates a new instance of a SQL factory for MySQL.
        /// </summary>
        public SqlMySqlFactory(string providerName, string connectionString, string username = null,
            string password = null) : base(connectionString, providerName, username, password)
        {
            // Runs before EscapePrefix is assigned. The override below escapes through
            // EscapeReservedKeyWord, which uses literal delimiters rather than EscapePrefix, so
            // this order does not change its output.
            InitializeSqlStatementDictionary();
            EscapePrefix = StringDecoder.GetString990();
            EscapePostfix = StringDecoder.GetString990();
            DbMapDictionary.InitMySql();
            EaDbFilter = new EaDbFilter(DbMapDictionary, EscapePrefix, EscapePostfix);
        }

        /// <inheritdoc />
        public override string EscapeReservedKeyWord(string columnName, string tableName = "")
        {
            // The same text is placed on both sides of the name, and tableName is ignored.
            return StringDecoder.GetString990() + columnName + StringDecoder.GetString990();
        }

        /// <inheritdoc />
        public override string EscapeEaDbCondition(EaDbCondition condition, string tableName = "")
        {
            return StringDecoder.GetString990() + condition.Column + StringDecoder.GetString990();
        }

        /// <inheritdoc />
        protected override sealed void InitializeSqlStatementDictionary()
        {
            // The base statements are loaded first; the assignments below overwrite only four
            // keys, so every other statement stays as the base class defines it.
            base.InitializeSqlStatementDictionary();
            SqlStatementDictionary[SqlStatements.t_xref_Stereotypes] = StringDecoder.GetString297() + EscapeReservedKeyWord(StringDecoder
                                                                           .GetString291(), StringDecoder.GetString27()) +
                                                                       StringDecoder.GetString415() +
                                                                        EscapeReservedKeyWord(StringDecoder
                                                                           .GetString170(), StringDecoder.GetString27()) + StringDecoder.GetString416();
            SqlStatementDictionary[SqlStatements.t_attributeconstraints_ResolveOwners] = StringDecoder.GetString297() +
                                                                                        EscapeReservedKeyWord(
                                                                                            StringDecoder
                                                                           .GetString758(),
                                                                                            StringDecoder.GetString27()) +
                                                                                         StringDecoder.GetString112() +
                                                                                        EscapeReservedKeyWord(StringDecoder
                                                                           .GetString426(),
                                                                                            StringDecoder.GetString27()) + 
                                                                                         StringDecoder.GetString427();
            SqlStatementDictionary[SqlStatements.t_attribute_GetGuidById] = StringDecoder.GetString428() + EscapeReservedKeyWord(
                                                                StringDecoder.GetString426(),
                                                                StringDecoder.GetString27()) +
                                                            StringDecoder.GetString991();
            SqlStatementDictionary[SqlStatements.GetObjectIdByPackageGuid] = StringDecoder.GetString992();
        }

        /// <inheritdoc />
        public override int ExecuteNonQuery(EaDbCommand eaDbCommand)
        {
            // The rewrite changes the passed command in place and returns the same instance, so
            // the caller's command also carries the reformatted value afterwards.
            EaDbCommand extendedEaDbCommand = CreateExtendedEaDbCommand(eaDbCommand);
            return base.ExecuteNonQuery(extendedEaDbCommand);
        }

        /// <inheritdoc />
        public override object ExecuteScalar(EaDbCommand eaDbCommand)
        {
            EaDbCommand extendedEaDbCommand = CreateExtendedEaDbCommand(eaDbCommand);
            return base.ExecuteScalar(extendedEaDbCommand);
        }

        /// <summary>
        ///     Handles casting of values for MySQL.
        /// </summary>
        /// <param name="eaDbCommand">The command to handle.</param>
        /// <returns>The handled command.</returns>
        private EaDbCommand CreateExtendedEaDbCommand(EaDbCommand eaDbCommand)
        {
            // Detection is a case-insensitive substring test on the whole SQL. A statement that
            // only joins t_object, or names a table such as t_objectproperties, is therefore
            // rewritten too.
            if (eaDbCommand.Sql.ToLower().Contains(EaTable.t_object.ToString().ToLower()))
            {
                // Only the first parameter whose name matches, ignoring case, is changed; a
                // statement without such a parameter passes through untouched.
                EaDbParameter modifiedDate =
                    eaDbCommand.Parameters.FirstOrDefault(param => param.Name.Equals(StringDecoder.GetString888(), System.StringComparison.InvariantCultureIgnoreCase));
                if (modifiedDate != null)
                {
                    modifiedDate.Type = EaDbDataType.String;
                    // The value is parsed with ToDate and reformatted with a fixed pattern.
                    // Switching the type to String makes the base class bind the text rather than
                    // a date.
                    modifiedDate.Value = modifiedDate.Value.ToDate().ToString(StringDecoder.GetString993());
                }
            }
            return eaDbCommand;
        }

        /// <inheritdoc />
        public void InitWriteTransaction(DbConnection dbconnection)
        {
            // The connection is not used; the transaction gets EaDbTransaction's defaults.
            Transaction = new EaDbTransaction();
        }
    }
}
