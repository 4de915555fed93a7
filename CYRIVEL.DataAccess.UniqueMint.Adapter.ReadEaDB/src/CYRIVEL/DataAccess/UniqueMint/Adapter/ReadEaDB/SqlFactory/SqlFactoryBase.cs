using CYRIVEL.DataAccess.UniqueMint;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory.DatabaseMap;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Globalization;
using System.Text;
using System.Threading;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory
{
	/// <summary>
	/// The Sql-Factory provides a (not so) low level 
	/// interface for reading and writing sql statements to the database.
	/// </summary>
	public abstract class SqlFactoryBase
	{
		public const string UNIQUEMINT_ADAPTER_READEADB_READING_TIMEOUT = "UniqueMint.Adapter.ReadEaDB.ReadingTimeout";
		public const string UNIQUEMINT_ADAPTER_READEADB_WRITING_TIMEOUT = "UniqueMint.Adapter.ReadEaDB.WritingTimeout";
		public const string UNIQUEMINT_ADAPTER_READEADB_READING_FILTER = "UniqueMint.Adapter.ReadEaDB.ReadingFilter";
		private bool _cacheDisabled;

		protected static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();


		/// <summary>
		/// Low-level connection
		/// </summary>
		protected DbConnection _dbConnection = null;

		/// <summary>
		/// Filter who define wich tables and attributes are to query
		/// </summary>
		protected EaDbFilter EaDbFilter;

		protected string EscapePrefix;
		protected string EscapePostfix;

		/// <summary>
		/// Sql structure for insert statements
		/// </summary>
		/// 
		protected const string SQL_INSERT = "INSERT INTO #tableName# (#column#) VALUES (#value#)";

		/// <summary>
		/// Sql structure for update statements
		/// </summary>
		protected const string SQL_UPDATE = "UPDATE #tableName# SET #column_value# WHERE ";

		/// <summary>
		/// Sql structure for delete statements
		/// </summary>
		protected const string SQL_DELETE = "DELETE FROM #tableName# WHERE ";

		/// <summary>
		/// Sql structure for select statements
		/// </summary>
		protected const string SQL_SELECT = "SELECT #column# FROM #tableName# WHERE ";

		/// <summary>
		/// Sql structure for the where clause in select, update and delete statements
		/// ie. ch.id NOT NULL
		/// </summary>
		protected const string SQL_WHERE_CLAUSE = "{0}={1}";
		/// <summary>
		/// Format argument 0 is the column and argument 1 is the placeholder. The column appears
		/// twice but only one parameter is bound.
		/// </summary>
		protected const string SQL_WHERE_CLAUSE_NULL_OR_EMPTY = "({0} is null OR {0}={1})";
		protected const string SQL_WHERE_CLAUSE_NULL = "({0} is null)";

		/// <summary>
		/// Default prefix and suffix for parameters
		/// </summary>
		protected const string SQL_PARAM_PLACEHOLDER = "?";

		/// <summary>
		/// Sql statements for resolving database ids by guid
		/// </summary>
		protected readonly Dictionary<EaTable, string> ResolveOwnerSqlStatements = new Dictionary<EaTable, string>();

		/// <summary>
		/// Stores the complete sql statements
		/// </summary>
		protected Dictionary<SqlStatements, string> SqlStatementDictionary = new Dictionary<SqlStatements, string>();

		/// <summary>
		/// Stores the Csharp to Database column and table mapping
		/// </summary>
		protected DbMapDictionary DbMapDictionary = new DbMapDictionary();

		/// <summary>
		/// This is prepended to every parameter name. Empty by default, which suits positional "?"
		/// binding.
		/// </summary>
		protected string SqlParamNamePrefix = "";

		/// <summary>
		/// Implementations quote identifiers that clash with the database's reserved words. The
		/// table name lets them decide per table.
		/// </summary>
		public abstract string EscapeReservedKeyWord(string columnName, string tableName = "");
		public abstract string EscapeEaDbCondition(EaDbCondition condition, string tableName = "");



		/// <summary>
		/// The key is the guid followed by the table name. For example, guid "{A}" and t_object
		/// give "{A}t_object". A null value is a cached "not found". TryAdd keeps the first value
		/// stored under a key, so later results never replace it.
		/// </summary>
		private ConcurrentDictionary<string, ResolveValue> _resolveCache = new ConcurrentDictionary<string, ResolveValue>();

		internal SqlFactoryBase(string con, string prov, string user = null, string pwd = null)
		{
			ConnectionString = con;
			ProviderName = prov;
			Username = user;
			Password = pwd;

			InitializeOwnerSqlStatements();

			// A timeout of -1 means "keep the provider's default": the command factories only set
			// CommandTimeout when the value is greater than -1.
			ReadingTimeout = -1;
			WritingTimeout = -1;

			//load the configured timeout values, if any
			SetDbCommandTimeouts();

		}

		public DbConnection DbConnection { get => _dbConnection; set => _dbConnection = value; }
		public string ConnectionString { get; private set; }
		public string ProviderName { get; private set; }

		protected string Username { get; set; }
		protected string Password { get; set; }

		public int ReadingTimeout { get; set; }
		public int WritingTimeout { get; set; }

		/// <summary>
		/// Executes the given sql query and returns the result as datatable
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		protected internal DataTable ExecuteQuery(string sql)
		{
			// The keyInfo argument is ignored by the overload it calls.
			return this.ExecuteQuery(sql, false);
		}

		protected internal DataTable ExecuteQuery(string sql, bool keyInfo)
		{
			DataTable data = new DataTable();
			// load values in InvariantCulture, see #150
			data.Locale = CultureInfo.InvariantCulture;
			VerifyDbConnection();
			using (DbCommand dbCommand = NewReadingCommand(sql))
			{
				using (IDataReader reader = dbCommand.ExecuteReader())
				{
					// DataTable.Load reads the whole result into memory before the connection is
					// used again.
					data.Load(reader);
				}
			}
			return data;
		}


		/// <summary>
		/// Executes a sql write statement together with its parameters
		/// </summary>
		/// <param name="eaDbCommand">Command containing the sql write statement as well as the replacement values</param>
		/// <returns>Number of affected rows</returns>
		public virtual int ExecuteNonQuery(EaDbCommand eaDbCommand)
		{
			int retVal = -1;

			try
			{
				VerifyDbConnection();
				using (DbCommand cmd = NewWritingCommand(eaDbCommand.Sql))
				{
					AddParameters(eaDbCommand, cmd);

					retVal = cmd.ExecuteNonQuery();
				}
			}
			catch (OleDbException e) // catching the field size constraint violation
			{
				Logger.Error(e, "Database command failed");

				// if a table has a column with increased size, the overall DB will have this size
				// because DBs are bad with mixed column sizes within a table
				// catch only the size error cases
				foreach (OleDbError olee in e.Errors)
				{
					if (olee.SQLState == Constants.COLUMN_OVERFLOW_SQLSTATE)  // Microsoft JET indicator of overflow
					{
						throw new ColumnOverflowException(olee.Message, e);
					}
				}
				// The whole exception's ErrorCode is checked only when no single error carries the
				// overflow SQLSTATE.
				if (e.ErrorCode == -2147217833) // other indicator of overflow
					throw new ColumnOverflowException(e.Message, e);
				throw;
			}
			catch (OdbcException e) // catching the field size constraint violation
			{
				Logger.Error(e, "Database command failed");

				// if a table has a column with increased size, the overall DB will have this size
				// because DBs are bad with mixed column sizes within a table
				// catch only the size error cases
				foreach (OdbcError olee in e.Errors)
				{
					if (olee.SQLState == Constants.COLUMN_OVERFLOW_SQLSTATE)  // Microsoft JET indicator of overflow
					{
						throw new ColumnOverflowException(olee.Message, e);
					}
				}
				if (e.ErrorCode == -2147217833) // other indicator of overflow
					throw new ColumnOverflowException(e.Message, e);
				throw;
			}
			// AffectedRows is only set when the command succeeds. On any exception the command
			// object keeps its previous value.
			eaDbCommand.AffectedRows = retVal;
			return retVal;
		}

		/// <summary>
		/// Adds the parameters of the given command to the database command
		/// </summary>
		/// <param name="eaDbCommand"></param>
		/// <param name="cmd"></param>
		private void AddParameters(EaDbCommand eaDbCommand, DbCommand cmd)
		{
			foreach (EaDbParameter item in eaDbCommand.Parameters)
			{
				DbParameter par = cmd.CreateParameter();

				// OLE DB and ODBC bind "?" placeholders by position, not by name. Parameters must
				// therefore be added in the same order as their placeholders appear in the SQL.
				par.ParameterName = SqlParamNamePrefix + item.Name;
				//maps the EaDbColumn types to .NET-Types
				par.DbType = ConvertParameterType(item.Type);

				//setting the value
				//if the value is EA_DATEFORMAT, then we need datetime.now 
				//converted to the current database format
				if (item.Value.Equals(Constants.EA_DATEFORMAT))
					par.Value = DateTime.Now;
				//DBNull?
				else if (item.IsDbNull)
					par.Value = DBNull.Value;
				//BLOB?
				else if (par.DbType == DbType.Binary)
					par.Value = Convert.FromBase64String(item.Value);
				// double?
				else if (par.DbType == DbType.Double)
				{
					double value;
					//invariant works, CurrentCulture on dev works, but not on testserver!?
					if (Double.TryParse(item.Value.ToInvariantString(), NumberStyles.Any, CultureInfo.InvariantCulture, out value))
						par.Value = value;
					else if (Double.TryParse(item.Value.ToInvariantString(), NumberStyles.Any, CultureInfo.CurrentCulture, out value))
						par.Value = value;
					else
					{
						par.Value = item.Value;
						Logger.Warn(eaDbCommand.DebugInfo);
						Logger.Warn("Could not convert '{0}' to double for column {1}. It might be the wrong culture or has invalid content", item.Value, par.ParameterName);
					}
				}
				//DateTime and Database column Type "Date" (no time)
				//somehow convert DateTime.MinValue to 1200-12-31
				else if (par.DbType == DbType.DateTime || par.DbType == DbType.Date)
				{
					// Values that parse to DateTime.MinValue or earlier are passed as the raw
					// string. Later values are sent as local time.
					var datetime = item.Value.ToDate();
					if (datetime > DateTime.MinValue)
						par.Value = datetime.ToLocalTime();
					else
						par.Value = item.Value;
				}
				else
					par.Value = item.Value;

				cmd.Parameters.Add(par);
			}
		}

		/// <summary>
		/// Executes the given sql query and returns the result
		/// as a scalar value
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		protected object ExecuteScalar(string sql)
		{
			object retVal;
			try
			{
				VerifyDbConnection();
				using (DbCommand cmd = NewReadingCommand(sql))
				{
					retVal = cmd.ExecuteScalar();
				}
			}
			catch (OleDbException e)
			{
				Logger.Error(e, "Database command failed");
				throw;
			}
			return retVal;
		}

		/// <summary>
		/// Executes the given sql query and returns the result
		/// as a scalar value
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public virtual object ExecuteScalar(EaDbCommand eaDbCommand)
		{
			object retVal;
			try
			{
				VerifyDbConnection();
				using (DbCommand cmd = NewReadingCommand(eaDbCommand.Sql))
				{
					AddParameters(eaDbCommand, cmd);

					retVal = cmd.ExecuteScalar();
				}
			}
			catch (OleDbException e)
			{
				Logger.Error(e, "Database command failed");
				throw;
			}
			return retVal;
		}

		/// <summary>
		/// Makes shure the database connection is ready for read/write access
		/// </summary>
		protected virtual void VerifyDbConnection()
		{
			// Only Broken and Closed connections are reopened. Connecting or Executing states fall
			// through to the wait loop below.
			if (_dbConnection.State == ConnectionState.Broken
					|| _dbConnection.State == ConnectionState.Closed)
			{
				Logger.Warn("DBConnection not in valid state, trying to reopen");
				_dbConnection.Open();
			}

			// This waits with no upper bound until the connection reports Open. A connection that
			// never opens blocks the calling thread here.
			while (_dbConnection.State != ConnectionState.Open
					|| _dbConnection.State == ConnectionState.Connecting)
			{
				Thread.Sleep(10);
			}
		}

		/// <summary>
		/// Converst from EaDbColumn-Type to DbType
		/// </summary>
		/// <param name="paramType"></param>
		/// <returns></returns>
		protected DbType ConvertParameterType(EaDbDataType paramType)
		{

			switch (paramType)
			{
				case EaDbDataType.Binary:
					return DbType.Binary;
				case EaDbDataType.Integer:
					return DbType.Int32;
				case EaDbDataType.Guid:
					return DbType.Guid;
				case EaDbDataType.DateTime:
					return DbType.DateTime;
				case EaDbDataType.Undefined:
					return DbType.String;
				case EaDbDataType.Double:
					return DbType.Double;
				default:
					return DbType.String;
			}
		}

		/// <summary>
		/// Initializes the sql statments for resolving database ids
		/// if only the ea guid is available
		/// </summary>
		internal void InitializeOwnerSqlStatements()
		{
			ResolveOwnerSqlStatements.Add(EaTable.t_operationtag, "select operationid as id, guid as columnGuid FROM t_operationtag WHERE guid='{0}'");
			ResolveOwnerSqlStatements.Add(EaTable.t_attributetag, "select ElementID as id, guid as columnGuid FROM t_attributetag WHERE guid='{0}'");
			ResolveOwnerSqlStatements.Add(EaTable.t_package, "select Package_ID as id, ea_guid as columnGuid FROM t_package WHERE ea_guid='{0}'");
			ResolveOwnerSqlStatements.Add(EaTable.t_diagram, "select Diagram_ID as id, ea_guid as columnGuid FROM t_diagram WHERE ea_guid='{0}'");
			ResolveOwnerSqlStatements.Add(EaTable.t_xref, "select effectid as id, guid as columnGuid FROM t_xref WHERE guid='{0}'");
			ResolveOwnerSqlStatements.Add(EaTable.t_object, "select Object_ID as id, ea_guid as columnGuid FROM t_object WHERE ea_guid='{0}'");
			ResolveOwnerSqlStatements.Add(EaTable.t_connector, "select Connector_ID as id, ea_guid as columnGuid FROM t_connector WHERE ea_guid='{0}'");
			ResolveOwnerSqlStatements.Add(EaTable.t_operation, "select OperationID as id, ea_guid as columnGuid FROM t_operation WHERE ea_guid='{0}'");
		}

		/// <param name="sqlQuery">Sql query</param>
		/// <param name="readingFunc">Delegate to parse an IDataReader</param>
		public void ExecuteQueryReadingFunc(string sqlQuery,
											System.Action<System.Data.IDataReader> readingFunc)
		{
			VerifyDbConnection();

			using (DbCommand dbCommand = NewReadingCommand(sqlQuery))
			{
				try
				{
					using (IDataReader reader = dbCommand.ExecuteReader())
					{
						while (reader.Read())
						{
							readingFunc(reader);
						}
					}
				}
				catch (DbException e)
				{
					// The original exception is rethrown after logging, so the reader is still
					// disposed by the using block.
					Logger.Error(e, string.Format(
						   "Database call failed [Type: {0} Source: {1} ErrorCode: {2}] {3}",
						   e.GetType(), e.Source, e.ErrorCode, e.Message
					   ));
					throw;
				}
			}
		}


		/// <summary>
		/// Returns the Sql-Statement identified by  the given enum
		/// which is customizable by the adapters filter possibilteies.
		/// Is used by various managers to query data from the database
		/// </summary>
		/// <param name="statement"></param>
		/// <returns></returns>
		public virtual string ProvideSqlStatement(SqlStatements statement, bool customizeableFilters = true)
		{
			// With filters enabled, EaDbFilter must already be set, otherwise this dereferences
			// null. An unknown statement throws KeyNotFoundException in both branches.
			if (!customizeableFilters)
				return SqlStatementDictionary[statement];
			else
				return EaDbFilter.AppendFilter(statement, SqlStatementDictionary[statement]);
		}

		/// <summary>
		/// Initializes the dictionaries of needed and predefined sql statements
		/// to load and manage all needed data
		/// </summary>
		protected virtual void InitializeSqlStatementDictionary()
		{
			//Do not forget to update SqlStatements Enum too
			//using/not using the customizable filter method
			SqlStatementDictionary.Add(SqlStatements.t_attributeconstraints, "SELECT * FROM " + this.EscapeReservedKeyWord("t_attributeconstraints") + " WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_attribute, "select * FROM t_attribute WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_attributetag, "select * FROM t_attributetag WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_connector, "select * FROM t_connector WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_connectortag, "select * FROM t_connectortag WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_diagramlinks, "select * FROM t_diagramlinks WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_diagramobjects, "select * FROM t_diagramobjects WHERE ");
			// This statement joins each diagram object to its diagram, and callers
			// append their conditions after the trailing AND.
			SqlStatementDictionary.Add(SqlStatements.t_diagramobjects_Where, "select * FROM t_diagramobjects do, t_diagram d WHERE do.Diagram_ID = d.Diagram_ID AND ");
			SqlStatementDictionary.Add(SqlStatements.t_diagramobjects_FindTableEntriesWhichHaveReferenceTo, "select * FROM t_diagramobjects WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_diagram, "select * FROM t_diagram WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_object, "select * FROM t_object WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_objectproperties, "select * FROM t_objectproperties WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_objectconstraint, "select * FROM t_objectconstraint WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_objectfiles, "select * FROM t_objectfiles WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_operationparams, "select * FROM t_operationparams WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_taggedvalue, "select * FROM t_taggedvalue WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_taggedvalue_FindTableEntriesWhichHaveReferenceTo, "select * FROM t_taggedvalue WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_operation, "select * FROM t_operation WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_operationtag, "select * FROM t_operationtag WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_operationpres, "select * FROM t_operationpres WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_package, "select * FROM t_package WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_stereotypes, "select * FROM t_stereotypes WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_trxtypes, "select * FROM t_trxtypes WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_stereotypes_HasTableEntryWithGuid, "select * FROM t_stereotypes WHERE ");
			// This statement is complete and has no trailing WHERE, so no condition may be
			// appended to it.
			SqlStatementDictionary.Add(SqlStatements.t_xref_Stereotypes, "select x.*, o.ea_guid FROM " + EscapeReservedKeyWord("t_xref") + " x, t_object o WHERE x.secondaryclass = 'Stereotype' AND x." + EscapeReservedKeyWord("Client") + " = o.ea_guid");
			SqlStatementDictionary.Add(SqlStatements.t_xref, "select * FROM t_xref WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_xref_HasTableEntryWithGuid, "select * FROM t_xref WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_connectorconstraint, "select * FROM t_connectorconstraint WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_document, "select * FROM t_document WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_image, "select * FROM t_image WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_objectscenarios, "select * FROM t_objectscenarios WHERE ");
			SqlStatementDictionary.Add(SqlStatements.t_glossary, "select * FROM t_glossary WHERE ");
			SqlStatementDictionary.Add(SqlStatements.ObjectRequiresTableReader, "select * FROM t_objectrequires WHERE ");

			//Not customizeable
			SqlStatementDictionary.Add(SqlStatements.t_attributeconstraints_ResolveOwners, "SELECT t_attribute.ID, t_attribute.Object_ID, t_attributeconstraints." + EscapeReservedKeyWord("Guid") + " from t_attribute left join" + " (t_attributeconstraints) on (t_attributeconstraints.Attribute_ID = t_attribute.ID) where t_attribute.ea_guid IN (");
			// These "GetGuidById" statements end in "=" and expect the caller to append the id
			// value.
			SqlStatementDictionary.Add(SqlStatements.t_attribute_GetGuidById, "SELECT ea_guid from t_attribute where " + EscapeReservedKeyWord("Object_ID") + "=");
			SqlStatementDictionary.Add(SqlStatements.t_connector_GetGuidById, "SELECT ea_guid from t_connector where Connector_ID=");
			SqlStatementDictionary.Add(SqlStatements.t_object_GetGuidById, "SELECT ea_guid from t_object where Object_ID=");
			SqlStatementDictionary.Add(SqlStatements.GetObjectIdByPackageGuid, @"SELECT Object_ID FROM t_object WHERE PDATA1 =");
			SqlStatementDictionary.Add(SqlStatements.t_statustypes, "SELECT * FROM t_statustypes");
			SqlStatementDictionary.Add(SqlStatements.t_genopt, "SELECT * FROM t_genopt");
			SqlStatementDictionary.Add(SqlStatements.t_constrainttypes, "SELECT * FROM t_constrainttypes");
			SqlStatementDictionary.Add(SqlStatements.t_requiretypes, "SELECT * FROM t_requiretypes");
			SqlStatementDictionary.Add(SqlStatements.t_scenariotypes, "SELECT * FROM t_scenariotypes");
			SqlStatementDictionary.Add(SqlStatements.t_lists, "SELECT * FROM t_lists");
			SqlStatementDictionary.Add(SqlStatements.t_xrefsystem, "SELECT * FROM t_xrefsystem");
			SqlStatementDictionary.Add(SqlStatements.t_propertytypes, "SELECT * FROM t_propertytypes");
			SqlStatementDictionary.Add(SqlStatements.t_objecttests, "SELECT * FROM t_objecttests");
			SqlStatementDictionary.Add(SqlStatements.usys_system, "SELECT * From usys_system");
			SqlStatementDictionary.Add(SqlStatements.t_script, "SELECT * FROM t_script");
			SqlStatementDictionary.Add(SqlStatements.t_template, "SELECT * FROM t_template");
		}

		/// <summary>
		/// Executes the given insert/update statement
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public int Commit(EaDbCommand writeTask)
		{
			// This is only a pass-through, so overriding ExecuteNonQuery also changes Commit.
			return this.ExecuteNonQuery(writeTask);
		}

		/// <summary>
		/// The base always returns the same placeholder for every column. Derived factories may
		/// return named or typed placeholders instead.
		/// </summary>
		public virtual string GetParameterPlaceholder(string column)
		{
			return Constants.PARAM_PLACEHOLDER;
		}

		/// <summary>
		/// Convenience method which executes a select statment
		/// with given parameters and conditions
		/// </summary>
		/// <param name="tableName"></param>
		/// <param name="column"></param>
		/// <param name="where"></param>
		/// <returns></returns>
		public virtual EaDbCommand Select(string tableName, string targetColumn,
										  List<EaDbCondition> conditions)
		{
			EaDbCommand cmd = new EaDbCommand();
			StringBuilder sb = new StringBuilder();
			//generate condition sql string
			foreach (EaDbCondition item in conditions)
			{
				if (sb.Length > 0)
					sb.Append(" AND ");
				// Select checks no null handling. Every condition becomes "column=?" with one
				// parameter, in the same order.
				sb.AppendFormat(SQL_WHERE_CLAUSE, EscapeEaDbCondition(item, tableName), GetParameterPlaceholder(item.Column));
				//add to the command
				cmd.AddParameter(item.Column, item.Columntype, item.Value);
			}

			string sql = SQL_SELECT.Replace("#tableName#", tableName);
			// Exactly one target column is selected.
			sql = sql.Replace("#column#", string.Join(", ", new string[] { targetColumn }));
			sql += sb.ToInvariantString();
			cmd.Sql = sql;
			return cmd;
		}

		/// <summary>
		/// Convenience method which executes an insert
		/// 
		/// </summary>
		/// <param name="lst"></param>
		/// <param name="tableName"></param>
		/// <returns></returns>
		public virtual EaDbCommand Insert(ColumnMapList lst, string tableName)
		{

			EaDbCommand cmd = new EaDbCommand();

			var cols = new List<string>();
			var vals = new List<string>();
			//iterate through all columns to find all columns
			//and sets the corresponding values
			foreach (ColumnMapItem item in lst)
			{
				ColumnNameResolver nameRes = new ColumnNameResolver(item.ColumnName);
				string resolvedcolumn = EscapeReservedKeyWord(nameRes.Name, tableName);

				// Duplicate columns are detected after escaping. Only the first item for a column
				// gets a placeholder and a parameter, which keeps the number of columns, values
				// and parameters equal.
				if (!cols.Contains(resolvedcolumn))
				{
					cols.Add(resolvedcolumn);
					vals.Add(this.GetParameterPlaceholder(nameRes.Name));
					bool useDbNull = (item.UseDbNullIfEmpty && string.IsNullOrEmpty(item.Value));
					cmd.AddParameter(nameRes.Name, item.ColumnType, item.Value, useDbNull);
				}
			}

			// An empty column list yields null instead of an INSERT with no columns, so callers
			// must handle null.
			if (cols.Count == 0)
				return null;

			string sql = SQL_INSERT.Replace("#tableName#", tableName);

			//hack for t_attribute, ea_guid is never set when the row is created, we need this column as it can be used by scripts,
			//set default to {xxx}
			if (tableName == EaTable.t_attribute.ToInvariantString() && !lst.ContainsMapItem("ea_guid"))
			{
				sql = sql.Replace("#column#", "#column#, " + EscapeReservedKeyWord("ea_guid"));
				sql = sql.Replace("#value#", "#value#, '" + Guid.NewGuid() + "'");
			}

			sql = sql.Replace("#column#", string.Join(", ", cols));

			sql = sql.Replace("#value#", string.Join(", ", vals));

			cmd.Sql = sql;
			return cmd;
		}

		/// <summary>
		/// Convenience method which executes an update statement
		/// using the given parameters and conditions
		/// </summary>
		/// <param name="lst"></param>
		/// <param name="tableName"></param>
		/// <param name="conditions"></param>
		/// <returns></returns>
		public virtual EaDbCommand Update(ColumnMapList lst, string tableName, List<EaDbCondition> conditions)
		{
			EaDbCommand cmd = new EaDbCommand();
			cmd.Conditions = conditions;
			var cols = new List<string>();
			//iterate through all columns to find all columns
			//and sets the corresponding values
			foreach (ColumnMapItem item in lst)
			{
				ColumnNameResolver nameRes = new ColumnNameResolver(item.ColumnName);
				var sqlCol = EscapeReservedKeyWord(nameRes.Name, tableName);
				//avoid duplicates
				if (!cmd.ParameterExists(nameRes.Name))
				{
					cols.Add(string.Format(SQL_WHERE_CLAUSE, sqlCol, GetParameterPlaceholder(sqlCol)));
					bool useDbNull = (item.UseDbNullIfEmpty && string.IsNullOrEmpty(item.Value));
					cmd.AddParameter(nameRes.Name, item.ColumnType, item.Value, useDbNull);
				}
			}

			//build where clause
			string where = BuildWhereClause(tableName, conditions, cmd);
			// The where clause is built after the SET loop, so its parameters follow the SET
			// parameters. This matches the positional order of the placeholders.
			string sql = SQL_UPDATE.Replace("#tableName#", tableName);
			sql = sql.Replace("#column_value#", string.Join(", ", cols));
			sql += where.ToInvariantString();

			cmd.Sql = sql;
			return cmd;
		}

		/// <summary>
		/// Creates a generic Delete statement
		/// </summary>
		/// <param name="sb"></param>
		/// <param name="conditions"></param>
		/// <returns></returns>
		public virtual EaDbCommand Delete(string tableName, List<EaDbCondition> conditions)
		{
			EaDbCommand cmd = new EaDbCommand() { Conditions = conditions };
			//build where clause
			string where = BuildWhereClause(tableName, conditions, cmd);
			string sql = SQL_DELETE.Replace("#tableName#", tableName);
			sql += where;
			cmd.Sql = sql;
			return cmd;
		}

		/// <summary>
		/// Build generic where clause for select, update or delete statements
		/// </summary>
		/// <param name="tableName"></param>
		/// <param name="conditions"></param>
		/// <returns></returns>
		private string BuildWhereClause(string tableName,
			IEnumerable<EaDbCondition> conditions, EaDbCommand cmd)
		{
			StringBuilder sb = new StringBuilder();

			//generate condition sql string
			foreach (EaDbCondition item in conditions)
			{
				//add an "and" between each condition
				if (sb.Length > 0)
					sb.Append(" AND ");

				// An empty or null value follows the condition's NullHandling. Only the DbNull
				// branch adds no parameter, because "is null" has no placeholder.
				if (string.IsNullOrEmpty(item.Value))
				{
					//value of an empty condition  is not specified! we query DbNULL default
					if (item.NullHandling == EaDbCondition.NullCondition.DbNullOrEmpty)
					{
						//(column1 is null or column1="")
						sb.AppendFormat(SQL_WHERE_CLAUSE_NULL_OR_EMPTY, EscapeEaDbCondition(item, tableName), GetParameterPlaceholder(item.Column));
						//add to the command
						cmd.ForceAddParameter(item.Column, item.Columntype, item.Value);
					}
					else if (item.NullHandling == EaDbCondition.NullCondition.DbNull)
					{
						//value of an empty condition  is not specified! we query DbNULL explicit
						//(column1 is null)
						sb.AppendFormat(SQL_WHERE_CLAUSE_NULL, EscapeEaDbCondition(item, tableName));

					}
					else
					{
						//expected behaviour - query for an empty string
						sb.AppendFormat(SQL_WHERE_CLAUSE, EscapeEaDbCondition(item, tableName), GetParameterPlaceholder(item.Column));
						//add to the command
						cmd.ForceAddParameter(item.Column, item.Columntype, item.Value);
					}
				}
				else
				{
					sb.AppendFormat(SQL_WHERE_CLAUSE, EscapeEaDbCondition(item, tableName), GetParameterPlaceholder(item.Column));
					//add to the command
					cmd.ForceAddParameter(item.Column, item.Columntype, item.Value);
				}
			}

			return sb.ToInvariantString();
		}

		private void SetDbCommandTimeouts()
		{

			var connectionReadingTimeout = UniqueMintSettingsManager.GetSetting(UNIQUEMINT_ADAPTER_READEADB_READING_TIMEOUT);
			if (!string.IsNullOrEmpty(connectionReadingTimeout))
			{
				int connectionReadingTimeoutInt;
				// If the setting is not a valid integer, TryParse leaves 0 and 0 is still
				// assigned. Because 0 is greater than -1 it is applied, and in ADO.NET a
				// CommandTimeout of 0 means no limit.
				int.TryParse(connectionReadingTimeout, out connectionReadingTimeoutInt);
				ReadingTimeout = connectionReadingTimeoutInt;
			}

			var connectionWritingTimeout = UniqueMintSettingsManager.GetSetting(UNIQUEMINT_ADAPTER_READEADB_WRITING_TIMEOUT);
			if (!string.IsNullOrEmpty(connectionWritingTimeout))
			{
				int connectionWritingTimeoutInt;
				int.TryParse(connectionWritingTimeout, out connectionWritingTimeoutInt);
				WritingTimeout = connectionWritingTimeoutInt;
			}
		}

		protected DbCommand NewReadingCommand(string sql)
		{
			DbCommand dbCommand = _dbConnection.CreateCommand();
			dbCommand.CommandText = sql;
			dbCommand.CommandType = System.Data.CommandType.Text;
			// Commands join the transaction only when it is not of the Default type. Otherwise
			// they run outside any explicit transaction.
			if (Transaction != null && Transaction.Type != EaDbTransaction.TransactionType.Dummy)
			{
				dbCommand.Transaction = Transaction.DbTransaction;
			}
			// Reading and writing commands differ only in which timeout they apply.
			if (ReadingTimeout > -1)
			{
				dbCommand.CommandTimeout = ReadingTimeout;
			}
			return dbCommand;
		}
		protected DbCommand NewWritingCommand(string sql)
		{
			DbCommand dbCommand = _dbConnection.CreateCommand();
			dbCommand.CommandText = sql;
			dbCommand.CommandType = System.Data.CommandType.Text;
			if (Transaction != null && Transaction.Type != EaDbTransaction.TransactionType.Dummy)
			{
				dbCommand.Transaction = Transaction.DbTransaction;
			}
			if (WritingTimeout > -1)
			{
				dbCommand.CommandTimeout = WritingTimeout;
			}
			return dbCommand;
		}

		public ResolveValue ReadXrefDescription(string clientGuid, string name)
		{
			VerifyDbConnection();

			//xref supplier does not contain names so we filter only by client guid

			var sql = (string.IsNullOrEmpty(name) ?
				string.Format(@"SELECT {2} FROM {0} WHERE Client='{1}'", EscapeReservedKeyWord("t_xref"), EscapeSqlLiteral(clientGuid), EscapeReservedKeyWord("Description")) :
				string.Format(@"SELECT {4} FROM {0} WHERE {2}='{1}' AND Name='{3}'", EscapeReservedKeyWord("t_xref"), EscapeSqlLiteral(clientGuid), EscapeReservedKeyWord("Client"), EscapeSqlLiteral(name), EscapeReservedKeyWord("Description")));

			// ExecuteScalar returns the first column of the first row. If several rows match, only
			// that value is used.
			var result = ExecuteScalar(sql);
			if (result != null && result != DBNull.Value)
			{
				return new ResolveValue(result.ToInvariantString(), null);
			}
			return ResolveValue.Empty;
		}

		/// <summary>
		/// Escapes single quotes of a value used inside a sql string literal
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string EscapeSqlLiteral(string value)
		{
			// A null value stays null and is formatted into the SQL as an empty literal.
			return value?.Replace("'", "''");
		}

		/// <summary>
		/// Resolves database ids for the corresponding ea guid
		/// </summary>
		/// <remarks>Caches a successful resolution</remarks>
		/// <remarks>Uses all tables which contain an Guid column</remarks>
		/// <param name="guid"></param>
		/// <returns></returns>
		public ResolveValue ResolveDbIdsForOwnerGuid(string guid, EaTable table)
		{
			ResolveValue resolvedValue;
			//Use the 'Not-Found caching'
			if (TryGetCachedResolveValue(guid, table, out resolvedValue))
			{
				if (resolvedValue == null)
				{
					// Guid not existing and cached as "not to resolve" 
					throw new DatabaseIdNotResolvedException(table, guid);
				}
				else
				{
					//Guid resolved from cache
					return resolvedValue;
				}
			}
			resolvedValue = null;
			//Guid pointing to not ea-specific object
			if (VirtualObjects.Objects.ContainsKey(guid))
				return new ResolveValue(Constants.NOT_RESOLVEABLE, Constants.NOT_RESOLVEABLE);

			VerifyDbConnection();

			// The indexer throws KeyNotFoundException for any table not registered in
			// InitializeOwnerSqlStatements. The guid goes into a string literal, so its single
			// quotes are doubled first.
			var sql = string.Format(ResolveOwnerSqlStatements[table], EscapeSqlLiteral(guid));

			var data = ExecuteQuery(sql);

			// A row counts if either the id or the guid column is non-null. If several rows match,
			// the last one wins.
			foreach (DataRow row in data.Rows)
			{
				if (row[Constants.COLUMN_OWNERID] != DBNull.Value
					 || row[Constants.COLUMN_GUID_NAME] != DBNull.Value /*ea guid for t_xref*/)
				{
					resolvedValue = new ResolveValue(row[Constants.COLUMN_OWNERID].ToInvariantString(), row[Constants.COLUMN_GUID_NAME].ToInvariantString());
				}
			}

			//cache result
			CacheResolveValue(resolvedValue, guid, table);

			if (resolvedValue != null)
				return resolvedValue;
			throw new DatabaseIdNotResolvedException(table, guid);
		}

		/// <summary>
		/// Caches on successfull lookup of database ids
		/// </summary>
		/// <param name="value"></param>
		/// <param name="guid"></param>
		/// <param name="table"></param>
		protected void CacheResolveValue(ResolveValue value, string guid, EaTable table)
		{
			// Disabling only stops new entries from being stored. Entries already in the cache are
			// still read by TryGetCachedResolveValue.
			if (!_cacheDisabled)
				_resolveCache.TryAdd(guid + _fastEaTableToString(table), value);
		}

		private static Func<EaTable, string> _fastEaTableToString = EnumMethodBuider.GetFastToString<EaTable>();

		/// <summary>
		/// Try to get the databaseids of a cached guid
		/// </summary>
		/// <param name="guid"></param>
		/// <param name="table"></param>
		/// <param name="resolvedValue"></param>
		/// <returns>True on success, otherwise false</returns>
		protected bool TryGetCachedResolveValue(string guid, EaTable table, out ResolveValue resolvedValue)
		{
			return _resolveCache.TryGetValue(guid + _fastEaTableToString(table), out resolvedValue);
		}

		/// <summary>
		/// Clears all cached data
		/// </summary>
		public void ClearCaches()
		{
			_resolveCache.Clear();
		}

		public void EnableCaches()
		{
			_cacheDisabled = false;
		}

		public void DisableCaches()
		{
			_cacheDisabled = true;
		}
		#region ITransactionalDbAccess

		public EaDbTransaction Transaction { get; set; }


		#endregion
		#region IAutoincrementSupport

		/// <summary>
		/// Allows to read back an autoincremented value from previous insert statement
		/// </summary>
		public virtual bool SupportsAutoincrementReadback => false;
		/// <summary>
		/// Reads last autoincremented value, to be called after an insert.
		/// Abstract DB mysql implementation
		/// </summary>
		/// <returns></returns>
		public virtual string ReadAutoincrement()
		{
			// The base class cannot read back autoincrement values, which matches
			// SupportsAutoincrementReadback being false.
			return null;
		}

		/// <summary>
		/// Returns a max possible value for the given field based
		/// on the size defined in the db schema
		/// </summary>
		/// <param name="tableName"></param>
		/// <param name="columnName"></param>
		/// <returns></returns>
		public virtual int GetMaxValue(string tableName, string columnName)
		{
			// -1 means that no size limit is known for the column.
			return -1;
		}

		#endregion

	}
}
