/*
 * Reads the EA document table and gives each row an identifier generated from its DocID and the
 * table name, rather than reading one from a column. Each row becomes an intermediate object
 * handed to the reader, plus a DocumentEntry in the cache's DocumentTableEntries. That entry is
 * keyed by the generated GUID and keeps the ElementID as its parent.
 * ResolveIdToGuidReferencesUsingCache then gives every document one Owner reference: to that
 * element if the object cache knows its GUID, otherwise to the model root.
 */
using System.Collections.Generic;
using System.Data;
using App.DataUtilities;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
    public sealed class DocumentTableReader : TableReaderBase, ITableReader
    {
        internal DocumentTableReader(ISqlFactory sqlFactory) : base(EaTable.t_document.ToInvariantString(), sqlFactory) { }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            // The dictionary is placed in the cache before it is filled, so the cache sees every
            // row ReadData adds.
            var allTableEntries = new Dictionary<string, DocumentEntry>();
            tableCache.DocumentTableEntries = allTableEntries;

            ReadData(allTableEntries, reader);
        }

        private void ReadData(IDictionary<string, DocumentEntry> allTableEntries, EaDbReaderBase dbReader, string whereClause = null)
        {
            var sqlSt = SqlFactory.ProvideSqlStatement(SqlStatements.t_document, string.IsNullOrEmpty(whereClause));

            if (!string.IsNullOrEmpty(whereClause))
            {
                sqlSt = $"{sqlSt} {whereClause}";
            }

            SqlFactory.ExecuteQueryReadingFunc(sqlSt, reader =>
                                                      {
                                                          var docId = reader["DocID"].ToInvariantString();

                                                          // The GUID generated from DocID serves both as the
                                                          // object's identity and as the dictionary key below.
                                                          var eaGuid = GuidGenerator.GetGuid(docId, "t_document");
                                                          var intermediateObject = new IntermediateObjectBuilder(eaGuid);

                                                          var metInfo = intermediateObject.MetaInfo;
                                                          metInfo.AddEaTableInfoTag(EaTable.t_document);

                                                          intermediateObject.AddInvariantStringFromRecord("DocID", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("DocName", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("Notes", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("Style", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("ElementType", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("StrContent", reader);

                                                          // BinContent is read by ordinal and only when it is
                                                          // not DBNull; a NULL column leaves the property out
                                                          // instead of storing an empty value.
                                                          var ordBinContent = reader.GetOrdinal("BinContent");
                                                          var isBinContentNotNull = !reader.IsDBNull(ordBinContent);

                                                          if (isBinContentNotNull)
                                                          {
                                                              // ReadBinaryData from the base class turns the
                                                              // column's bytes into a string, which is stored as
                                                              // the BinContent property.
                                                              var binContentBase64 = ReadBinaryData(reader, ordBinContent);
                                                              intermediateObject.AddStringProperty("BinContent", binContentBase64);
                                                          }

                                                          // ElementID is kept as text; it is stored as a
                                                          // property and as the entry's ParentGuid, which the
                                                          // resolve step looks up in the object GUID
                                                          // dictionary.
                                                          var elementId = reader["ElementID"].ToInvariantString();

                                                          intermediateObject.AddInvariantStringFromRecord("DocType", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("Author", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("Version", reader);
                                                          intermediateObject.AddInvariantStringFromRecord("IsActive", reader);
                                                          var sequence = reader["Sequence"].ToInvariantString();
                                                          // An empty Sequence becomes "0", so the property
                                                          // never holds an empty string.
                                                          if (sequence == "")
                                                          {
                                                              sequence = "0";
                                                          }

                                                          intermediateObject.AddStringProperty("Sequence", sequence);
                                                          intermediateObject.AddInvariantStringFromRecord("DocDate", reader);
                                                          intermediateObject.AddStringProperty("ElementID", elementId);

                                                          // EaType is set directly to docDocument rather than
                                                          // computed from the row.
                                                          metInfo.AddOrUpdateInfoTag(/*EA Type*/ "EaType", AllEaTypes.docDocument.ToInvariantString());

                                                          var docEntry = new DocumentEntry(intermediateObject.Identifier) { ParentGuid = elementId };

                                                          // Dictionary.Add throws if two rows produce the same
                                                          // generated GUID.
                                                          allTableEntries.Add(eaGuid, docEntry);

                                                          dbReader.AddEntry(intermediateObject.ToIntermediateObject());
                                                      }
            );
        }

        /// <summary>
        /// Requires DocumentTableEntries and ObjectsGuid2IdDictionary to be filled; only the first
        /// is checked.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var docEntries = tableCache.DocumentTableEntries;
            if (docEntries == null) { throw new System.ArgumentException("tableCache.DocumentTableEntries must be not null, but it is. Read the table entries from the DB first."); }

            var modelGuid = ReferenceData.Instance.Root;
            foreach (var doc in docEntries.Values)
            {
                // A document whose ElementID has no matching object in the cache falls back to the
                // model root as its owner.
                if (tableCache.ObjectsGuid2IdDictionary.ContainsKey(doc.ParentGuid))
                {
                    reader.AddEntry(new IntermediateReference(doc.Identifier, doc.ParentGuid, "Owner"));
                }
                else
                {
                    reader.AddEntry(new IntermediateReference(doc.Identifier, modelGuid, "Owner"));
                }
            }
        }
    }
}
