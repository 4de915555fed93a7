/*
 * Brings the named column of the t_connector table to a nullable LONG column on Access or SQLite
 * databases, and wraps a DbConnection so that calls are forwarded to an inner connection. On
 * Access it reads the column schema to choose between adding and altering the column. On SQLite it
 * simply tries to add the column. DDL errors are logged at debug level and never reach the caller.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using NLog;

namespace App.DataUtilities {

    internal static class SchemaMigrations {

        static Logger _logger = LogManager.GetCurrentClassLogger();

        public static void AddColumnIfMissing(ISqlFactory sqlFactory, string columnName) {
            // The name is interpolated straight into the DDL text, so a null name or one that is
            // not a plain identifier ends the call with no change. For example, "Guid2" passes,
            // while "a-b" or "1x" do not.
            if (columnName == null || !Regex.IsMatch(columnName, "^[A-Za-z_][A-Za-z0-9_]*$")) {
                return;
            }
            // Only these two factory types are handled; any other ISqlFactory leaves the schema
            // untouched.
            if (sqlFactory is SqlMsAccessFactory) {
                var restrictions = new string[4];
                // Index 3 of the restriction array filters the "Columns" schema by column name and
                // index 2 by table name; the other entries stay null so every catalog is matched.
                restrictions[2] = "t_connector";
                restrictions[3] = columnName;

                var schema = sqlFactory.DbConnection.GetSchema("Columns", restrictions);
                var isColumnullable = false;
                foreach (DataRow row in schema.Rows) {
                    // A matching row whose field at index 17 is "YES" marks the column as already
                    // nullable; rows with 17 or fewer fields are skipped.
                    if (row.ItemArray.Length > 17 && (string)row.ItemArray.GetValue(17) == "YES") {
                        isColumnullable = true;
                    }
                }
                if (isColumnullable) {
                    return;
                }
                // No rows means the column is absent, so it is added; otherwise it exists but is
                // not nullable and is altered, giving "ALTER TABLE t_connector ALTER COLUMN name
                // LONG NULL;".
                var alterVerb = schema.Rows.Count == 0 ? "ADD" : "ALTER";
                var cmd = new EaDbCommand {
                    Sql = $"ALTER TABLE t_connector {alterVerb} COLUMN {columnName} LONG NULL;"
                };
                try {
                    ((SqlMsAccessFactory)sqlFactory).ExecuteNonQuery(cmd);
                }
                catch (Exception ex) {
                    _logger.Debug(ex, "Change type for ConnectorGuid column: {columnName}", columnName);
                }
            }
            else if (sqlFactory is SqliteFactory) {
                // There is no existence check here: if the column already exists, the ADD fails,
                // and the failure is logged and ignored, so repeated calls do not throw.
                var cmd = new EaDbCommand {
                    Sql = $"ALTER TABLE t_connector ADD COLUMN {columnName} LONG NULL;"
                };
                try {
                    ((SqliteFactory)sqlFactory).ExecuteNonQuery(cmd);
                }
                catch (Exception ex) {
                    _logger.Debug(ex, "Change type for ConnectorGuid column: {columnName}", columnName);
                }
            }
        }
    }
}

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB {

    public class DbConnectionProxy : System.Data.Common.DbConnection {
        public DbConnectionProxy(System.Data.Common.DbConnection connection) {
            DbConnection = connection;
        }
        public System.Data.Common.DbConnection DbConnection { get; }
        public override string ConnectionString { get => DbConnection.ConnectionString; set => DbConnection.ConnectionString = value; }

        public override string Database => DbConnection.Database;

        public override string DataSource => DbConnection.DataSource;

        public override string ServerVersion => DbConnection.ServerVersion;

        public override ConnectionState State => DbConnection.State;

        public override void ChangeDatabase(string databaseName) => DbConnection.ChangeDatabase(databaseName);

        /// <summary>
        /// Only closes the inner connection before the base disposal; the inner connection is not
        /// disposed here.
        /// </summary>
        protected override void Dispose(bool disposing) {
            Close();
            base.Dispose(disposing);
        }

        public override void Close() {
            try {
                if (DbConnection.State != ConnectionState.Closed) {
                    DbConnection.Close();
                }
            } finally {
                // Runs even when closing throws, forcing a collection and waiting for pending
                // finalizers before Close returns.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        public override void Open() => DbConnection.Open();
        
        protected override System.Data.Common.DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => DbConnection.BeginTransaction(isolationLevel);
        protected override System.Data.Common.DbCommand CreateDbCommand() => DbConnection.CreateCommand();
    }
}
