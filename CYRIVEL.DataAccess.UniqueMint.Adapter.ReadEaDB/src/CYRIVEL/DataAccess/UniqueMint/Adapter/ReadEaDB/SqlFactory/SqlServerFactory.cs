using System;
using System.Data.Common;
using System.Data.SqlClient;
using App.Text;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory
{
    /// <summary>
    /// SQL Server factory. Every name it writes is wrapped in double quotes, and column names are
    /// passed through unchanged.
    /// </summary>
    public class SqlServerFactory : SqlFactoryBase, ISqlFactory
    {
        public SqlServerFactory(string providerName, string connectionString, string username = null, string password = null)
            : base(connectionString, providerName, username, password)
        {
            // EscapePrefix and EscapePostfix must be set before InitializeSqlStatementDictionary
            // runs, because the overridden statements call EscapeReservedKeyWord, which reads
            // these fields.
            EscapePrefix = "\"";
            EscapePostfix = "\"";

            // This fills the statement table first, then applies the SQL Server overrides on top
            // of the base entries.
            InitializeSqlStatementDictionary();

            // Von der DbMapDictionary werden die Tabellen- und Spaltennamen verwaltet (es handelt sich im Prinzip um eine KeyValue-Liste).
            // Hier wird der Datenbanktyp für die DbMapDictionary explizit festgelegt.
            DbMapDictionary.InitSqlServer();

            // The filter takes the current map and escape characters, so it has to be built after
            // both are set.
            EaDbFilter = new EaDbFilter(DbMapDictionary,
                                                       EscapePrefix,
                                                       EscapePostfix);
        }

        public override string GetParameterPlaceholder(string column)
        {
            // Only the provider returned by this call gets "@" placeholders. All other providers
            // use the base form.
            if (ProviderName == StringDecoder.GetString34())
            {
                // Ein Escape-Präfix und -Suffix muss bei der Zuordnung zur Parameter-Variable entfernt werden.
                // Das Zuordnen der Variablen-Werte erfolg (außerhalb dieser Klasse/Methode) über den Spaltennamen (bzw. den Parameter-Variablen-Namen).
                // Dabei sind die Escape-Zeichen nicht enthalten.
                //
                // Demnach: Wenn ein Spaltenname die Escape-Zeichen enthält, dann wird eine Parameter-Variable erzeugt, welche diese Zeichen nicht enthält
                if (column.StartsWith(EscapePrefix) && column.EndsWith(EscapePostfix))
                {
                    
                    // This assumes a one-character prefix and suffix. For example, "\"Notes\""
                    // becomes "@Notes". A column of exactly one quote character matches both
                    // StartsWith and EndsWith, gives Length - 2 = -1, and throws.
                    return "@" + column.Substring(1, column.Length - 2);
                }
                // The placeholder name has to match the unescaped column name, because values are
                // later bound by that name.
                return "@" + column;
            }
            return base.GetParameterPlaceholder(column);
        }

        /// <summary>
        /// MS SQL Server
        /// </summary> 
        public override string EscapeReservedKeyWord(string columnName, string tableName = "")
        {
            // The table name is ignored. A quote character inside the name is not doubled.
            return EscapePrefix + columnName + EscapePostfix;
        }

        /// <summary>
        /// MS SQL Server
        /// </summary> 
        public override string EscapeEaDbCondition(EaDbCondition condition, string tableName = "")
        {
            // The CONVERT to nvarchar(max) lets the column be compared as text when the condition
            // asks for it.
            if (condition.RequiresConvert)
            {
                return "CONVERT(nvarchar(max), " + EscapeReservedKeyWord(condition.Column, string.Empty) + ")";
            }
            return EscapeReservedKeyWord(condition.Column, string.Empty);
        }

        /// <summary>
        /// MS SQL Server
        /// </summary> 
        protected sealed override void InitializeSqlStatementDictionary()
        {
            // The base statements are loaded first, so the assignments below replace them and
            // never get overwritten.
            base.InitializeSqlStatementDictionary();

            // The string literal uses single quotes here, because SQL Server reads double quotes
            // as identifiers.
            SqlStatementDictionary[SqlStatements.t_attributeconstraints] = "SELECT " + EscapeReservedKeyWord("Notes") + " FROM \"t_xref\" WHERE \"Description\" = @$(PrimaryKey) AND \"Type\" = 'UMLConstraints'";
            SqlStatementDictionary[SqlStatements.GetObjectIdByPackageGuid] = "SELECT \"Package_ID\" FROM \"t_package\" WHERE \"ea_guid\" = @$(PackageGUID)";
        }

        /// <summary>
        /// Serializable isolation keeps a concurrent INSERT from creating a second attribute ID
        /// when one already exists.
        /// </summary>
        public void InitWriteTransaction(DbConnection dbconnection)
        {
            // SqlServer benötigt ein leicht anderes Locking, da sonst auch bei bestehender Attribute-ID eine neue Attribute-ID per INSERT erzeugt wird
            Transaction = new EaDbTransaction(EaDbTransaction.TransactionType.Write, dbconnection, System.Data.IsolationLevel.Serializable);

        }
    }
}
