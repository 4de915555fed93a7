/*
 * Reads EA operation precondition rows into intermediate objects and groups them in the cache
 * under their OperationID, since one operation can have several rows. ReadAllTableEntries installs
 * the grouping dictionary in the TableCache and fills it. ResolveIdToGuidReferencesUsingCache then
 * walks every group and looks each OperationID up in tableCache.OperationTableEntries, so both
 * caches must be filled first. Each identifier is generated from a constant, the row's ea_guid and
 * the precondition text. Each matched row gets an "Owner" reference to its operation; unset or
 * unmatched ids are logged and skipped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using App.DataUtilities;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.ModelReaders;
using CYRIVEL.DataModels.EaDb;
using LookupEntryTypes;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader {
    public sealed class OperationPresTableReader : ITableReader {
        public ISqlFactory SqlFactory { get; set; }

        public OperationPresTableReader(ISqlFactory sqlFactory) {
            SqlFactory = sqlFactory;
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            // The cache keeps the same dictionary instance that ReadData fills; the key is an
            // operation id, and each value is the list of that operation's rows.
            var allTableEntries = new Dictionary<int, IList<OperationPresEntry>>();
            tableCache.OperationPresTableEntries = allTableEntries;
            ReadData(allTableEntries, reader);
        }

        private void ReadData(Dictionary<int, IList<OperationPresEntry>> allTableEntries, EaDbReaderBase dbReader, string whereClause = null) {
            // With no where clause the flag is true, and the statement is used as provided.
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_operationpres, string.IsNullOrEmpty(whereClause));
            if (!string.IsNullOrEmpty(whereClause)) {
                sql = sql + " " + whereClause;
            }

            SqlFactory.ExecuteQueryReadingFunc(sql, reader => {
                var id = reader["ea_guid"].ToInvariantString();
                var ownerId = reader["OperationID"].ToInvariantString();
                var preCondition = reader["PreCondition"].ToInvariantString();
                var contextType = reader["Type"].ToInvariantString();

                // The identifier comes from the constant "OperationPres", the row's ea_guid and
                // the precondition text, not from ea_guid alone.
                var syntheticOwnId = GuidGenerator.GetGuid("OperationPres", id, preCondition);                
                var element = new IntermediateObjectBuilder((Identifier)syntheticOwnId);
                var metaInfo = element.MetaInfo;

                metaInfo.AddEaTableInfoTag(EaTable.t_operationpres);
                // The Type column is recorded both as an info tag and, below, as a string
                // property.
                metaInfo.AddOrUpdateInfoTag("Type", contextType);

                // Set the properties + p the data members
                element.AddStringProperty("PreCondition", preCondition);
                element.AddInvariantStringFromRecord("Notes", reader);
                element.AddStringProperty("OperationID", ownerId);
                element.AddStringProperty("Type", contextType);
                

                int typedOperationId;
                // A non-integer OperationID logs an Info error and drops the row before it is
                // grouped or traced.
                if (!Int32.TryParse(ownerId, out typedOperationId)) {
                    dbReader.AddError(element.Identifier, new UnexpectedTypeReadErrorInfo("OperationID", ownerId, typeof(int), Category.Info));
                    return;
                }
                                
                // Set remaining meta info
                metaInfo.CalculateEaType();

                // ParentId carries the parsed OperationID, which GetParentIdentifier later looks
                // up among the operations.
                var presEntry = new OperationPresEntry(element.Identifier) { ParentId = typedOperationId };
                IList<OperationPresEntry> presEntries;
                // Rows are grouped by operation. For example, two rows with OperationID 7 end up
                // in one two-entry list under key 7.
                if (allTableEntries.TryGetValue(typedOperationId, out presEntries)) {
                    presEntries.Add(presEntry);
                }
                else {
                    presEntries = new List<OperationPresEntry> { presEntry };
                    allTableEntries.Add(typedOperationId, presEntries);
                }

                dbReader.AddTracedObject(element.ToIntermediateObject());
            });
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var operationPresTableEntries = tableCache.OperationPresTableEntries;

            if (operationPresTableEntries == null) {
                throw new ArgumentException("tableCache.OperationPresTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }

            foreach (var operationGroup in operationPresTableEntries.Values) {
                foreach (var ownTableEntry in operationGroup) {
                    // A null result means the failure was already logged, so the entry simply gets
                    // no Owner reference.
                    var parentIdentifier = GetParentIdentifier(tableCache, reader, ownTableEntry);
                    if (parentIdentifier != null) {
                        reader.AddTracedReference(new IntermediateReference(ownTableEntry.Identifier, parentIdentifier, "Owner"));
                    }
                }
            }
        }

        private Identifier GetParentIdentifier(TableCache tableCache, EaDbReaderBase reader, OperationPresEntry ownTableEntry) {
            // Both 0 and -1 count as unset and lead to a ReferenceNotSet error instead of a
            // lookup.
            if (ownTableEntry.ParentId != 0 && ownTableEntry.ParentId != -1) {
                OperationEntry parentEntry;
                if (tableCache.OperationTableEntries.TryGetValue(ownTableEntry.ParentId, out parentEntry)) {
                    return parentEntry.Identifier;
                }
                else {
                    // The table name is spelled out from EaTable here because this class does not
                    // inherit from TableReaderBase and has no TableName member.
                    reader.AddError(ownTableEntry.Identifier, new MissingReferenceErrorInfo(Category.Info, "Owner", ownTableEntry.ParentId.ToInvariantString()), SqlFactory.DbConnection.DataSource, EaTable.t_operationpres.ToInvariantString());
                    return null;
                }
            }
            else {
                reader.AddError(ownTableEntry.Identifier, new ReferenceNotSetErrorInfo(Category.Info, "Owner", "ParentId", ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, EaTable.t_operationpres.ToInvariantString());
                return null;
            }
        }
    }
}
