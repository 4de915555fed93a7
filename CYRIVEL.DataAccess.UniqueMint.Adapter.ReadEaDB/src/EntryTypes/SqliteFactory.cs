/*
 * Gives a SQLite form of the SQL factory. It builds on SqlFactoryBase, quotes names with double
 * quotes, replaces several base SQL templates with SQLite versions, and ends every statement with
 * a semicolon. The constructor switches the shared column map to pass-through mode and builds the
 * EaDbFilter from that map and the quote characters. After an insert, ReadAutoincrement reads back
 * the new row id.
 */
using System.Data;
using System.Data.SQLite;
using System.Data.Common;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;

namespace EntryTypes
{
    internal class SqliteFactory : SqlFactoryBase, ISqlFactory
    {
        public SqliteFactory(string providerName, string connectionString)
            : base(connectionString, providerName, null, null)
        {
            // Runs before EscapePrefix and EscapePostfix are set. The templates still come out
            // right because EscapeReservedKeyWord here writes the quotes literally and does not
            // use those fields.
            InitializeSqlStatementDictionary();

            EscapePrefix = "\"";
            EscapePostfix = "\"";

            // Puts the shared DbMapDictionary in pass-through mode, so column names reach the SQL
            // as given.
            DbMapDictionary.InitSqlite();

            // Built last because it receives the map and both quote characters, which must already
            // be set.
            EaDbFilter = new EaDbFilter(DbMapDictionary,
                                                       EscapePrefix,
                                                       EscapePostfix);
        }

        /// <summary>
        /// SQLite: Select
        /// </summary>  
        public override string ProvideSqlStatement(SqlStatements statement, bool customizeableFilters = true)
        {
            // Appends a semicolon to every template from the base; for example, a statement ending
            // in = @$(ID) becomes one ending in = @$(ID);.
            return base.ProvideSqlStatement(statement, customizeableFilters) + ";";
        }


        protected override void InitializeSqlStatementDictionary()
        {
            base.InitializeSqlStatementDictionary();

            // Values such as UMLConstraints are written in double quotes. SQLite first resolves a
            // double-quoted token as a column name and treats it as a string only when no column
            // of that name exists.
            SqlStatementDictionary[SqlStatements.t_attributeconstraints] = "SELECT " + EscapeReservedKeyWord("Notes") + " FROM \"t_xref\" WHERE \"Description\" = @$(PrimaryKey) AND \"Type\" = \"UMLConstraints\"";
            SqlStatementDictionary[SqlStatements.t_xref_Stereotypes] = "SELECT " + EscapeReservedKeyWord("Description") + " FROM \"t_xref\" WHERE \"Name\" = \"Stereotypes\" AND \"Client\" = @$(PrimaryKey)";
            SqlStatementDictionary[SqlStatements.t_attributeconstraints_ResolveOwners] = "SELECT " + EscapeReservedKeyWord("ea_guid") + ", " + EscapeReservedKeyWord("Classifier") + " FROM \"t_attributeconstraints\" WHERE \"Notes\" = @$(Notes)";
            SqlStatementDictionary[SqlStatements.t_attribute_GetGuidById] = "SELECT \"ea_guid\" FROM \"t_attribute\" WHERE " + EscapeReservedKeyWord("ID") + " = @$(ID)";
            SqlStatementDictionary[SqlStatements.GetObjectIdByPackageGuid] = "SELECT \"Package_ID\" FROM \"t_package\" WHERE \"ea_guid\" = @$(PackageGUID)";
            SqlStatementDictionary[SqlStatements.ObjectRequiresTableReader] = "SELECT \"Object_ID\" FROM \"t_object\" WHERE \"Object_ID\" = @$(ObjectID) AND " +
            "((\"Object_Type\" = \"Class\" AND \"Abstract\" = \"1\") OR (\"Object_Type\" = \"Class\" AND \"Stereotype\" = \"Record\") OR (\"Object_Type\" = \"Record\")  OR \"Object_Type\" = \"Port\" OR \"Object_Type\" = \"Enumeration\" OR \"Object_Type\" = \"Interface\" OR \"Object_Type\" = \"Datatype\" OR \"Object_Type\" = \"DataType\" OR \"Object_Type\" = \"Text\" OR \"Object_Type\" = \"Component\")";
        }

        /// <summary>
        /// SQLite: Maskiert (escaped) Spalten- und Tabellennamen.
        /// </summary> 
        public override string EscapeReservedKeyWord(string columnName, string tableName = "")
        {
            // Quotes only the column name; tableName is not used.
            return "\"" + columnName + "\"";
        }

        /// <summary>
        /// Maskiert (escaped) die Spalte der Bedingung.
        /// </summary>
        public override string EscapeEaDbCondition(EaDbCondition condition, string tableName = "")
        {
            // Quotes the condition's column as it is and, unlike the SQL Server factory, never
            // wraps it in a conversion.
            return "\"" + condition.Column + "\"";
        }

        public void InitWriteTransaction(DbConnection dbconnection)
        {
            // Write transactions use Serializable isolation, as in the SQL Server factory.
            Transaction = new EaDbTransaction(EaDbTransaction.TransactionType.Write, dbconnection, System.Data.IsolationLevel.Serializable);

        }

        public override bool SupportsAutoincrementReadback
        {
            get { return true; }
        }

        public override string ReadAutoincrement()
        {

            // last_insert_rowid() gives the rowid of the most recent successful insert on the same
            // connection.
            var newId = ExecuteScalar("SELECT last_insert_rowid()");
            if (newId == null)
            {
                // A null scalar result is passed on as null instead of being converted.
                return null;
            }
            return newId.ToInvariantString();

        }

    }
}
