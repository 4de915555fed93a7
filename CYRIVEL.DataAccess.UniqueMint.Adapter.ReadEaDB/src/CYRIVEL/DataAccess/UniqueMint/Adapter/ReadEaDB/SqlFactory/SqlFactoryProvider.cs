/*
 * Chooses the ISqlFactory for a DbConnection by checking, in a fixed order, the ODBC driver name,
 * then the OLE DB Provider keyword, then the concrete connection type or its type name, then the
 * connection string text, and finally whether the connection is or wraps a SQLite connection. The
 * first rule that matches returns a new factory built from providerName and the connection's
 * connection string; the connection object itself is not passed to the factory. The ODBC and OLE
 * DB branches either return or throw, so those connections never reach the later checks. A
 * connection that no rule matches ends in an UnsupportedDatabaseException.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.Odbc;
using App.Text;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using MySqlConnector;
using NLog;
using SQLite = System.Data.SQLite;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory
{
    /// <summary>
    ///     Provides auto-initializer which determines a SQL factory from given DB connection.
    /// </summary>
    public static class SqlFactoryProvider
    {
        /// <summary>
        /// Shared static logger that records the driver or provider name the detection found.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///     Auto-initializes the given DB connection.
        /// </summary>
        public static ISqlFactory InitializeFactory(string providerName, DbConnection dbConnection)
        {
            // An ODBC connection exposes its driver name only once open, so a closed connection is
            // opened just long enough to read it and is then closed again; a connection that was
            // open on entry is left open.
            if (dbConnection is OdbcConnection odbcConnection)
            {
                bool wasClosed = odbcConnection.State.Equals(ConnectionState.Closed);
                if (wasClosed)
                {
                    odbcConnection.Open();
                }
                // Read while the connection is known to be open; the cast refers to the same
                // object as odbcConnection.
                string driver = ((OdbcConnection)dbConnection).Driver;
                if (wasClosed)
                {
                    dbConnection.Close();
                }
                Logger.Info(StringDecoder.GetString463() + driver);
                // Driver names are compared whole and case-insensitively, so a name with any extra
                // prefix or suffix matches none of these groups. The groups are tried in the order
                // MySQL, Oracle, MS Access.
                if (driver.Equals(StringDecoder.GetString464(), StringComparison.OrdinalIgnoreCase) ||
                    driver.Equals(StringDecoder.GetString465(), StringComparison.OrdinalIgnoreCase) ||
                    driver.Equals(StringDecoder.GetString466(), StringComparison.OrdinalIgnoreCase) ||
                    driver.Equals(StringDecoder.GetString467(), StringComparison.OrdinalIgnoreCase) ||
                    driver.Equals(StringDecoder.GetString468(), StringComparison.OrdinalIgnoreCase) ||
                    driver.Equals(StringDecoder.GetString469(), StringComparison.OrdinalIgnoreCase) ||
                    driver.Equals(StringDecoder.GetString470(), StringComparison.OrdinalIgnoreCase) ||
                    driver.Equals(StringDecoder.GetString471(), StringComparison.OrdinalIgnoreCase) ||
                    driver.Equals(StringDecoder.GetString472(), StringComparison.OrdinalIgnoreCase))
                {
                    return new SqlMySqlFactory(providerName, dbConnection.ConnectionString);
                }
                if (driver.Equals(StringDecoder.GetString473(), StringComparison.OrdinalIgnoreCase) ||
                    driver.Equals(StringDecoder.GetString474(), StringComparison.OrdinalIgnoreCase) ||
                    driver.Equals(StringDecoder.GetString475(), StringComparison.OrdinalIgnoreCase) ||
                    driver.Equals(StringDecoder.GetString476(), StringComparison.OrdinalIgnoreCase))
                {
                    return new SqlOracleFactory(providerName, dbConnection.ConnectionString);
                }
                if (driver.Equals(StringDecoder.GetString477(), StringComparison.OrdinalIgnoreCase) ||
                    driver.Equals(StringDecoder.GetString478(), StringComparison.OrdinalIgnoreCase) ||
                    driver.Equals(StringDecoder.GetString479(), StringComparison.OrdinalIgnoreCase) ||
                    driver.Equals(StringDecoder.GetString480(), StringComparison.OrdinalIgnoreCase))
                {
                    return new SqlMsAccessFactory(providerName, dbConnection.ConnectionString);
                }
                // An ODBC driver outside all three groups ends detection here, with the driver
                // name in the message; the type checks and connection-string checks further down
                // are not tried.
                throw new UnsupportedDatabaseException(StringDecoder.GetString481() + driver +
                                                       StringDecoder.GetString482());
            }
            if (dbConnection is OleDbConnection oleConnection)
            {
                // Parsing through DbConnectionStringBuilder finds the provider keyword whatever
                // its case and wherever it sits in the connection string.
                DbConnectionStringBuilder builder = new()
                {
                    ConnectionString = dbConnection.ConnectionString
                };
                builder.TryGetValue(StringDecoder.GetString145(), out object? provider);
                // TryGetValue leaves provider null when the keyword is absent, so an OLE DB
                // connection string without a provider is rejected before any prefix test.
                if (provider is null)
                {
                    throw new UnsupportedDatabaseException(StringDecoder.GetString483());
                }
                string providerValue = provider.ToInvariantString();
                Logger.Info(StringDecoder.GetString484() + providerValue);
                // Unlike the ODBC branch, these are case-insensitive prefix tests, so a provider
                // name that merely begins with one of the listed texts matches. The first matching
                // prefix wins, tried in the order MySQL, Oracle, MS Access, SQL Server.
                if (providerValue.StartsWith(StringDecoder.GetString485(),
                    StringComparison.OrdinalIgnoreCase))
                {
                    return new SqlMySqlFactory(providerName, dbConnection.ConnectionString);
                }
                if (providerValue.StartsWith(StringDecoder.GetString148(),
                    StringComparison.OrdinalIgnoreCase) ||
                    providerValue.StartsWith(StringDecoder.GetString486(),
                    StringComparison.OrdinalIgnoreCase))
                {
                    return new SqlOracleFactory(providerName, dbConnection.ConnectionString);
                }
                if (providerValue.StartsWith(StringDecoder.GetString487(),
                    StringComparison.OrdinalIgnoreCase) ||
                    providerValue.StartsWith(StringDecoder.GetString488(),
                    StringComparison.OrdinalIgnoreCase))
                {
                    return new SqlMsAccessFactory(providerName, dbConnection.ConnectionString);
                }
                if (providerValue.StartsWith(StringDecoder.GetString489(),
                    StringComparison.OrdinalIgnoreCase) ||
                    providerValue.StartsWith(StringDecoder.GetString490(),
                    StringComparison.OrdinalIgnoreCase))
                {
                    return new SqlServerFactory(providerName, dbConnection.ConnectionString);
                }
                throw new UnsupportedDatabaseException(StringDecoder.GetString491() +
                                                       dbConnection.ToInvariantString() + StringDecoder.GetString482());
            }
            // MySqlConnector connections are recognised by their type alone, without inspecting a
            // driver or provider name.
            if (dbConnection is MySqlConnection)
            {
                Logger.Info(StringDecoder.GetString492());
                return new SqlMySqlFactory(providerName, dbConnection.ConnectionString);
            }
            // Fallback on the simple name of the runtime type, for connection classes other than
            // MySqlConnector's whose name contains the given text; the match is case-sensitive.
            if (dbConnection.GetType().Name.Contains(StringDecoder.GetString493()))
            {
                Logger.Info(StringDecoder.GetString494());
                return new SqlMySqlFactory(providerName, dbConnection.ConnectionString);
            }
            // Only Microsoft.Data.SqlClient connections are detected by type here; SQL Server
            // reached through OLE DB is handled in the branch above.
            if (dbConnection is Microsoft.Data.SqlClient.SqlConnection)
            {
                return new SqlServerFactory(providerName, dbConnection.ConnectionString);
            }
            // A plain case-sensitive substring test on the raw connection string, reusing the two
            // texts that the OLE DB branch treats as MS Access provider prefixes.
            if (dbConnection.ConnectionString.Contains(StringDecoder.GetString488()) ||
                dbConnection.ConnectionString.Contains(StringDecoder.GetString487()))
            {
                return new SqlMsAccessFactory(providerName, dbConnection.ConnectionString);
            }
            // Accepts a SQLite connection either directly or wrapped in DbConnectionProxy. For any
            // other type the as-cast yields null, and the null-conditional access then makes the
            // second test false.
            if ((dbConnection is SQLite.SQLiteConnection) ||
                ((dbConnection as CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.DbConnectionProxy)?.DbConnection is SQLite.SQLiteConnection))
            {
                return new SqliteFactory(providerName, dbConnection.ConnectionString);
            }
            // Reached only when no rule applied; the message includes the connection's string
            // form.
            throw new UnsupportedDatabaseException(StringDecoder.GetString495() +
                                                   dbConnection.ToInvariantString() + StringDecoder.GetString482());
        }
    }
}
