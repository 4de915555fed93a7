/*
 * Reads the lists table through the SQL factory and turns each row into an intermediate object
 * whose id is the row's ListID, tagged as a list option. It also adds an "Owner" reference from
 * that object to the shared root identifier. Reading and ownership happen in one pass, so nothing
 * is put into the table cache and the resolve step has nothing to do.
 */
using App.DataUtilities;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
    public sealed class ListsTableReader : ITableReader
    {
        public ISqlFactory SqlFactory { get; set; }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            ReadData(reader);
        }

        private void ReadData(EaDbReaderBase dbReader, string whereClause = null)
        {
            // The flag passed to the factory is true only when no where clause is given; a
            // non-empty clause is appended after a single space.
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_lists, string.IsNullOrEmpty(whereClause));
            if (!string.IsNullOrEmpty(whereClause))
            {
                sql += " " + whereClause;
            }
            // The root identifier is fetched once, before the query runs, and every owner
            // reference the callback creates points to it.
            var rootIdentifier = ReferenceData.Instance.Root;
            SqlFactory.ExecuteQueryReadingFunc(sql, reader =>
            {
                string listId = reader["ListID"].ToInvariantString();
                string category = reader["Category"].ToInvariantString();
                string name = reader["Name"].ToInvariantString();
                string nVal = reader["NVal"].ToInvariantString();
                string notes = reader["Notes"].ToInvariantString();

                // Unlike the other readers, which build a GUID from several columns, this one uses
                // the ListID text directly as the object id.
                string id = listId;
                var idBuilder = new IntermediateObjectBuilder(id);
                var metaInfoBuilder = idBuilder.MetaInfo;
                metaInfoBuilder.AddEaTableInfoTag(EaTable.t_lists);

                idBuilder.AddStringProperty("Category", category);
                idBuilder.AddStringProperty("Name", name);
                idBuilder.AddStringProperty("NVal", nVal);
                idBuilder.AddStringProperty("Notes", notes);

                // The EaType tag is the list-option type's invariant string, whatever the row
                // contains.
                metaInfoBuilder.AddOrUpdateInfoTag("EaType", AllEaTypes.ListOption.ToInvariantString());

                dbReader.AddReadedObject(idBuilder.ToIntermediateObject());

                dbReader.AddReadedObject(new IntermediateReference(
                    idBuilder.Identifier, rootIdentifier, "Owner"));
            });
        }

        /// <summary>
        /// Left empty because owner references were already emitted during reading and no entries
        /// were cached.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
        }

        public ListsTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }
    }
}
