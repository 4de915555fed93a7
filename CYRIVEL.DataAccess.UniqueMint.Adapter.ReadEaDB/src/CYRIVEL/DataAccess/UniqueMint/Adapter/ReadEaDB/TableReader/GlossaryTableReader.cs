/*
 * Reads glossary terms and, for each row, emits an intermediate object plus an Owner reference to
 * the model root, all during ReadAllTableEntries. Nothing is cached, so the resolve step has no
 * work to do. Unlike the other readers, it does not derive from TableReaderBase and keeps the SQL
 * factory in a settable property.
 */
using System.Data;
using App.DataUtilities;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
    public sealed class GlossaryTableReader : ITableReader
    {
        public GlossaryTableReader(ISqlFactory sqlFactory)
        {
            SqlFactory = sqlFactory;
        }

        public ISqlFactory SqlFactory { get; set; }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            // tableCache is not used; no glossary data is kept for later steps.
            ReadData(reader);
        }

        private void ReadData(EaDbReaderBase dbReader, string whereClause = null)
        {
            var sqlSt = SqlFactory.ProvideSqlStatement(SqlStatements.t_glossary, string.IsNullOrEmpty(whereClause));

            if (!string.IsNullOrEmpty(whereClause))
            {
                sqlSt = $"{sqlSt} {whereClause}";
            }
            SqlFactory.ExecuteQueryReadingFunc(sqlSt, reader =>
                                                      {
                                                          var term  = reader["Term"].ToInvariantString();
                                                          // The identifier is generated from the table name
                                                          // and the term text, so the term itself determines
                                                          // the object's identity.
                                                          var guid  = GuidGenerator.GetGuid("t_glossary", term);
                                                          var intermediateObject  = new IntermediateObjectBuilder(guid);
                                                          var metInfo = intermediateObject.MetaInfo;
                                                          {
                                                              metInfo.AddEaTableInfoTag(EaTable.t_glossary);

                                                              // Term is written from the value already read, under
                                                              // the EADB group, instead of being read again from
                                                              // the record.
                                                              intermediateObject.AddOrUpdateProperty("Term", "EADB", term);
                                                              intermediateObject.AddInvariantStringFromRecord("Type", reader);
                                                              intermediateObject.AddInvariantStringFromRecord("Meaning", reader);
                                                              // Glossary entries get the same docDocument EA type
                                                              // as documents.
                                                              metInfo.AddOrUpdateInfoTag(/*EA Type*/ "EaType", AllEaTypes.docDocument.ToInvariantString());
                                                          }
                                                          dbReader.AddEntry(intermediateObject.ToIntermediateObject());
                                                          // The Owner reference is added at once, since each
                                                          // glossary entry is owned by the model root and
                                                          // needs no id lookup.
                                                          dbReader.AddEntry(new IntermediateReference(guid, ReferenceData.Instance.Root, "Owner"));
                                                      }
            );
        }

        /// <summary>
        /// Empty: owner references were already added in ReadData, and nothing was cached to
        /// resolve.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
        }
    }
}
