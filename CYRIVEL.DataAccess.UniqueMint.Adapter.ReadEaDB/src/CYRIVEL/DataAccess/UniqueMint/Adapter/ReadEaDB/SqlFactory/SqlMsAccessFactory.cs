/*
 * Executes EaDbCommands against MS Access. The constructor fills the statement dictionary, sets
 * the escape delimiters, loads the MS Access column map and builds the EaDbFilter from them.
 * ExecuteNonQuery and ExecuteScalar verify the connection, create a writing or reading command
 * through the base class, and turn every EaDbParameter into a typed DbParameter through
 * HandleTypeMappingForParameters. Failures whose message contains one specific text become
 * ColumnOverflowException, and one further combination of message and SQL is only logged as a
 * warning.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Globalization;
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory
{
    /// <summary>
    ///     Provides specific SQL statements for MS Access.
    /// </summary>
    public class SqlMsAccessFactory : SqlFactoryBase, ISqlFactory
    {
        /// <summary>
        ///     Creates a new instance of a SQL factory for MS Access.
        /// </summary>
        public SqlMsAccessFactory(string providerName, string connectionString, string username = null,
            string password = null) : base(connectionString, providerName, username, password)
        {
            InitializeSqlStatementDictionary();
            EscapePrefix = StringDecoder.GetString161();
            EscapePostfix = StringDecoder.GetString162();
            DbMapDictionary.InitMsAccess();
            // Built last so that the filter receives the MS Access map and the delimiters assigned
            // just above.
            EaDbFilter = new EaDbFilter(DbMapDictionary, EscapePrefix, EscapePostfix);
        }

        /// <inheritdoc />
        public override int ExecuteNonQuery(EaDbCommand eaDbCommand)
        {
            // Stays 0 when the warning path below swallows an exception, so both the return value
            // and AffectedRows then report no rows.
            int result = 0;
            string lastSql = string.Empty;
            try
            {
                VerifyDbConnection();
                using DbCommand command = NewWritingCommand(eaDbCommand.Sql);
                {
                    // lastSql is set only once the command exists; an exception from
                    // VerifyDbConnection or from command creation is tested against the initial
                    // value, which holds no SQL.
                    lastSql = eaDbCommand.Sql;
                    HandleTypeMappingForParameters(eaDbCommand, command);
                    result = command.ExecuteNonQuery();
                }
            }
            catch (CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.Base.Services.GrpcException sqliteException) when
                (sqliteException.Message.Contains(StringDecoder.GetString986()))
            {
                Logger.Error(sqliteException, StringDecoder.GetString376());
                throw new ColumnOverflowException(eaDbCommand.DebugInfo, sqliteException);
            }
                catch (OleDbException oleException) when (oleException.Message.Contains(StringDecoder.GetString986()))
            {
                Logger.Error(oleException, StringDecoder.GetString376());
                throw new ColumnOverflowException(eaDbCommand.DebugInfo, oleException);
            }
            catch (Exception exception)
            {
                // A failure is tolerated only when its message contains one text and the executed
                // SQL contains another. It is then logged as a warning and execution continues on
                // to return 0.
                if (exception.Message.Contains(StringDecoder.GetString987()) &&
                    lastSql.Contains(StringDecoder.GetString233()))
                {
                    Logger.Warn(StringDecoder.GetString988());
                }
                else
                {
                    Logger.Error(exception, StringDecoder.GetString376());
                    // The bare throw keeps the original stack trace.
                    throw;
                }
            }
            // The affected row count is also stored on the command, for callers that keep only the
            // command.
            eaDbCommand.AffectedRows = result;
            return result;
        }

        /// <inheritdoc />
        public override object ExecuteScalar(EaDbCommand eaDbCommand)
        {
            // Only an OleDbException is logged before it is rethrown; other exceptions pass
            // through unlogged, and no message-based mapping happens here.
            object result;
            try
            {
                VerifyDbConnection();
                using (DbCommand command = NewReadingCommand(eaDbCommand.Sql))
                {
                    HandleTypeMappingForParameters(eaDbCommand, command);
                    result = command.ExecuteScalar();
                }
            }
            catch (OleDbException sqlException)
            {
                Logger.Error(sqlException, StringDecoder.GetString376());
                throw;
            }
            return result;
        }

        /// <summary>
        /// Builds one DbParameter per EaDbParameter, named SqlParamNamePrefix plus the parameter
        /// name and typed through ConvertParameterType. The value comes from the first rule that
        /// applies: a special marker value, then IsDbNull, then the DbType. Parameters are added in
        /// the order of eaDbCommand.Parameters, which decides the binding when the provider binds
        /// by position.
        /// </summary>
        private void HandleTypeMappingForParameters(EaDbCommand eaDbCommand, DbCommand command)
        {
            foreach (EaDbParameter parameter in eaDbCommand.Parameters)
            {
                DbParameter fallBackParameter = command.CreateParameter();
                fallBackParameter.ParameterName = SqlParamNamePrefix + parameter.Name;
                fallBackParameter.DbType = ConvertParameterType(parameter.Type);
                // The marker test runs before the IsDbNull test, so a parameter carrying the
                // marker value gets the current time even when it is flagged as null.
                if (parameter.Value.Equals(StringDecoder.GetString378()))
                {
                    // DateTime.Now.ToString() uses the current culture's format, so the bound text
                    // depends on the machine's regional settings.
                    fallBackParameter.Value = StringDecoder.GetString989() + DateTime.Now.ToString() +
                                              StringDecoder.GetString989();
                }
                else if (parameter.IsDbNull)
                {
                    fallBackParameter.Value = DBNull.Value;
                }
                else if (fallBackParameter.DbType == DbType.DateTime)
                {
                    fallBackParameter.Value = parameter.Value.ToLocalDateString(StringDecoder.GetString989() + parameter.Value +
                                                                                StringDecoder.GetString989());
                }
                else if (fallBackParameter.DbType == DbType.Binary)
                {
                    // Binary values arrive as Base64 text; Convert.FromBase64String throws
                    // FormatException for text that is not valid Base64.
                    fallBackParameter.Value = Convert.FromBase64String(parameter.Value);
                }
                else if (fallBackParameter.DbType == DbType.Double)
                {
                    // Invariant parsing is tried first, so "1.5" gives 1.5. "1,5" fails that
                    // attempt because NumberStyles.Float allows no group separator; under a
                    // culture whose decimal separator is a comma, the second attempt then gives
                    // 1.5.
                    if (double.TryParse(parameter.Value.ToInvariantString(), System.Globalization.NumberStyles.Float,
                        provider: System.Globalization.CultureInfo.InvariantCulture, out double d))
                    {
                        fallBackParameter.Value = d;
                    }
                    else if (double.TryParse(parameter.Value.ToInvariantString(),
                        System.Globalization.NumberStyles.Any, provider: System.Globalization.CultureInfo.CurrentCulture,
                        out double d2))
                    {
                        fallBackParameter.Value = d2;
                    }
                    else
                    {
                        // Text that fails both parses is bound unchanged, and the command's
                        // DebugInfo is logged along with the warning.
                        fallBackParameter.Value = parameter.Value;
                        Logger.Warn(eaDbCommand.DebugInfo);
                        Logger.Warn(StringDecoder.GetString379(), parameter.Value,
                            fallBackParameter.ParameterName);
                    }
                }
                else
                {
                    fallBackParameter.Value = parameter.Value;
                }
                command.Parameters.Add(fallBackParameter);
            }
        }

        /// <inheritdoc />
        public override string EscapeReservedKeyWord(string columnName, string tableName = "")
        {
            // tableName is ignored; every name is wrapped in the same delimiters as EscapePrefix
            // and EscapePostfix, with no mapping.
            return StringDecoder.GetString161() + columnName + StringDecoder.GetString162();
        }

        /// <inheritdoc />
        public override string EscapeEaDbCondition(EaDbCondition condition, string tableName = "")
        {
            // Only the column is escaped; other condition settings such as RequiresConvert have no
            // effect here.
            return StringDecoder.GetString161() + condition.Column + StringDecoder.GetString162();
        }

        /// <inheritdoc />
        public void InitWriteTransaction(DbConnection dbconnection)
        {
            // The connection argument is ignored and a default EaDbTransaction is created, unlike
            // the serializable write transaction of SqlOracleFactory.
            Transaction = new EaDbTransaction();
        }
    }
}
