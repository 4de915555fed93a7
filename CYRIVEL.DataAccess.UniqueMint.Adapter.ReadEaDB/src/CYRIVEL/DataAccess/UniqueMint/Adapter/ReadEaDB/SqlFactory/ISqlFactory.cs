using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using CYRIVEL.DataModels.EaDb;

using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Configuration;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory {
    /// <summary>
    /// Builds and runs SQL for a single provider and holds the connection, the current transaction
    /// and the lookup caches.
    /// </summary>
    public interface ISqlFactory {
        /// <summary>
        /// Timeouts for read and write commands, in the units the provider uses.
        /// </summary>
        int ReadingTimeout { get; set; }
        int WritingTimeout { get; set; }

        /// <summary>
        /// Gets or sets the opened database connection to use for executing queries.
        /// </summary>
        DbConnection DbConnection { get; set; }

        /// <summary>
        /// Gets or sets the current database transaction for to use for executing queries.
        /// </summary>
        EaDbTransaction Transaction { get; set; }

        /// <summary>
        /// Commit a command as its own transaction.
        /// If another transaction was in use, it is rolled back in favor of this transaction.
        /// </summary>
        /// <remarks>This should not be used when more than one command should be committed in one go!</remarks>
        /// <param name="writeTask">A command to execute within its own transaction.</param>
        int Commit(EaDbCommand writeTask);

        /// <summary>
        /// Provides the appropriate sql-statement by mapping the type to a statement assigned to the instance of this interface.
        /// </summary>
        /// <param name="statement">The sql-statement provider type</param>
        /// <returns>SQL-Statement for loading EA-Objects</returns>
        string ProvideSqlStatement(SqlStatements statement, bool customizeableFilters = true);

        /// <summary>
        /// Initializes the transaction for the SQL-Execution.
        /// </summary>
        /// <param name="dbconnection">The current open SQL-Connection.</param>
        void InitWriteTransaction(DbConnection dbconnection);

        /// <summary>
        /// A INSERT query built up from a Mapping List.
        /// </summary>
        /// <param name="lst">Mapping List with column names and their values to be inserted.</param>
        /// <param name="tableName">The name of the table.</param>
        /// <returns>A INSERT query.</returns>
        EaDbCommand Insert(ColumnMapList lst, string tableName);

        /// <summary>
        /// Builds an update statement.
        /// </summary>
        /// <param name="lst">The lst.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>An SQL Update Command.</returns>
        EaDbCommand Update(ColumnMapList lst, string tableName, List<EaDbCondition> conditions);

        /// <summary>
        /// Builds a delete statement.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>An SQL Delete Command.</returns>
        EaDbCommand Delete(string tableName, List<EaDbCondition> conditions);

        /// <summary>
        /// Builds a query that reads targetColumn from tableName, filtered by the given conditions.
        /// </summary>
        EaDbCommand Select(string tableName, string targetColumn, List<EaDbCondition> conditions);

        /// <summary>
        /// Looks up the database ids tied to an owner guid in the given table.
        /// </summary>
        ResolveValue ResolveDbIdsForOwnerGuid(string guid, EaTable table);
        ResolveValue ReadXrefDescription(string clientGuid, string name);
        /// <summary>
        /// Runs a single command and returns the first column of the first row as an untyped
        /// object.
        /// </summary>
        object ExecuteScalar(EaDbCommand eaDbCommand);
        /// <summary>
        /// Runs sqlQuery and gives each reader to readingFunc, so the reader is valid only inside
        /// the callback.
        /// </summary>
        void ExecuteQueryReadingFunc(string sqlQuery, Action<IDataReader> readingFunc);

        #region Caching

        /// <summary>
        /// Clears all current available caches.
        /// </summary>
        void ClearCaches();

        /// <summary>
        /// Enables caching on all available caches.
        /// </summary>
        void EnableCaches();

        /// <summary>
        /// Disables caching on all available caches.
        /// </summary>
        void DisableCaches();
        #endregion

        #region Utility
        /// <summary>
        /// Escapes sql-specific reserved keywords for using them as column names.
        /// </summary>
        /// <param name="columnName">The column name.</param>
        string EscapeReservedKeyWord(string columnName, string tableName = "");
        /// <summary>
        /// Returns the largest value of columnName in tableName, as used to choose the next free
        /// id.
        /// </summary>
        int GetMaxValue(string tableName, string columnName);
        string ProviderName { get; }
        string ConnectionString { get; }
        /// <summary>
        /// When false, ReadAutoincrement cannot be relied on to return the id of a new row.
        /// </summary>
        bool SupportsAutoincrementReadback { get; }
        string ReadAutoincrement();
        #endregion
    }
}
