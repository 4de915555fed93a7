/*
 * Provides Firebird statements through the base class and differs mainly in escaping: identifiers
 * are not wrapped directly but resolved through DbMapDictionary by table and column, using the
 * Firebird map the constructor loads. Four statement dictionary entries are replaced with Firebird
 * variants, and the write transaction uses EaDbTransaction's defaults.
 */
using System.Data.Common;
using App.Text;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;

namespace EntryTypes
{
    /// <summary>
    ///     Provides specific SQL statements for Firebird.
    /// </summary>
    internal class FirebirdSqlFactory : SqlFactoryBase, ISqlFactory
    {
        /// <summary>
        ///     Creates a new instance of a SQL factory for Firebird.
        /// </summary>
        public FirebirdSqlFactory(string providerName, string connectionString, string username = null,
            string password = null) : base(connectionString, providerName, username, password)
        {
            InitializeSqlStatementDictionary();
            EscapePrefix = StringDecoder.GetString980();
            EscapePostfix = StringDecoder.GetString980();
            DbMapDictionary.InitFirebird();
            EaDbFilter = new EaDbFilter(DbMapDictionary, EscapePrefix, EscapePostfix);
        }

        /// <inheritdoc />
        public override string EscapeReservedKeyWord(string columnName, string tableName = "")
        {
            // The escaped form is whatever DbMapDictionary.Get returns for the table and column
            // pair, so, unlike the other factories, the result can depend on tableName.
            return DbMapDictionary.Get(tableName, columnName);
        }

        /// <inheritdoc />
        public override string EscapeEaDbCondition(EaDbCondition condition, string tableName = "")
        {
            // Conditions use the same table-aware lookup; RequiresConvert and other condition
            // settings are not applied.
            return EscapeReservedKeyWord(condition.Column, tableName);
        }

        /// <inheritdoc />
        protected override sealed void InitializeSqlStatementDictionary()
        {
            // The base statements are loaded first; only the four keys assigned below are
            // overwritten.
            base.InitializeSqlStatementDictionary();
            SqlStatementDictionary[SqlStatements.t_xref_Stereotypes] = StringDecoder.GetString981() +
                                                                       EscapeReservedKeyWord(StringDecoder
                                                                           .GetString718(),
                                                                       StringDecoder.GetString27()) +
                                                                       StringDecoder.GetString982() +
                                                                       EscapeReservedKeyWord(StringDecoder.GetString497(),
                                                                       StringDecoder.GetString27()) + StringDecoder.GetString416();
            SqlStatementDictionary[SqlStatements.t_attributeconstraints_ResolveOwners] = StringDecoder.GetString425() +
                                                                                         EscapeReservedKeyWord(
                                                                                             StringDecoder
                                                                           .GetString426(),
                                                                                             StringDecoder.GetString27()) + StringDecoder.GetString983();
            SqlStatementDictionary[SqlStatements.t_attribute_GetGuidById] = StringDecoder.GetString984() +
                                                            EscapeReservedKeyWord(StringDecoder.GetString426(),
                                                                StringDecoder.GetString27()) + StringDecoder.GetString429();
            SqlStatementDictionary[SqlStatements.GetObjectIdByPackageGuid] = StringDecoder.GetString985();
        }

        /// <inheritdoc />
        public void InitWriteTransaction(DbConnection dbconnection)
        {
            // The connection argument is not used.
            Transaction = new EaDbTransaction();
        }
    }
}
