/*
 * Reads EA operation parameters into intermediate objects and a cache, then resolves each
 * parameter's owning operation and its classifier type. ReadAllTableEntries installs new
 * dictionaries in the TableCache and fills them. ResolveIdToGuidReferencesUsingCache needs those
 * together with the operation and object caches, and throws if any is null. It emits "Owner"
 * references to operations and "Type" references to objects. Cache keys come from a running
 * counter rather than a database column, so each guid maps to its position among the accepted
 * rows. Failed lookups are only logged; no LostAndFound surrogate is used, so a parameter can end
 * up without an owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.DataUtilities;
using EntryTypes;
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
    public sealed class OperationParamsTableReader : TableReaderBase, ITableReader {
        internal OperationParamsTableReader(ISqlFactory sqlFactory)
            : base(EaTable.t_operationparams.ToInvariantString(), sqlFactory) {
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            // The dictionaries are stored in the cache before ReadData fills them, so the cache
            // sees the filled instances.
            var allTableEntries = new Dictionary<int, OperationParamEntry>();
            tableCache.OperationParamTableEntries = allTableEntries;
            var guid2IdDictionary = new Dictionary<Identifier, int>();
            tableCache.OperationParamsGuid2IdDictionary = guid2IdDictionary;
            ReadData(allTableEntries, guid2IdDictionary, reader);
        }

        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var operationParamTableEntries = tableCache.OperationParamTableEntries;
            var operationTableEntries = tableCache.OperationTableEntries;
            var objectTableEntries = tableCache.ObjectTableEntries;

            if (operationParamTableEntries == null) {
                throw new ArgumentException("tableCache.OperationParamTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }
            else     if (operationTableEntries == null) {
                throw new ArgumentException("tableCache.OperationTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }
            else if (objectTableEntries == null) {
                throw new ArgumentException("tableCache.ObjectTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }

            // ParentId references to operation entries
            foreach (var ownTableEntry in operationParamTableEntries.Values) {
                // A ParentObjectId of 0 or -1 counts as unset and logs ReferenceNotSet; an
                // unmatched id logs MissingReference. In both cases no Owner reference is added
                // for this parameter.
                if (ownTableEntry.ParentObjectId != 0 && ownTableEntry.ParentObjectId != -1) {
                    OperationEntry parentTableEntry;
                    if (operationTableEntries.TryGetValue(ownTableEntry.ParentObjectId, out parentTableEntry)) {
                        reader.AddTracedReference(new IntermediateReference(ownTableEntry.Identifier, parentTableEntry.Identifier, "Owner"));
                    }
                    else {
                        reader.AddError(ownTableEntry.Identifier, new MissingReferenceErrorInfo(Category.Info, "Owner", ownTableEntry.ParentObjectId.ToInvariantString()), SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else {
                    reader.AddError(ownTableEntry.Identifier, new ReferenceNotSetErrorInfo(Category.Info, "Owner", "ParentObjectId", ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, TableName);
                }

                // ClassifierObjectId references to object entries; a param of basic type may have no classifier
                if (ownTableEntry.ClassifierObjectId != 0 && ownTableEntry.ClassifierObjectId != -1) {
                    // The classifier check runs independently of the owner result, so a parameter
                    // with a missing owner can still get its Type reference.
                    ObjectEntry parentTableEntry;
                    if (objectTableEntries.TryGetValue(ownTableEntry.ClassifierObjectId, out parentTableEntry)) {
                        reader.AddTracedReference(new IntermediateReference(ownTableEntry.Identifier, parentTableEntry.Identifier, "Type"));
                    }
                    else {
                        // An unmatched classifier is logged as InvalidInput, a higher category
                        // than the Info used for owner problems.
                        reader.AddError(ownTableEntry.Identifier, new MissingReferenceErrorInfo(Category.InvalidInput, "Type", ownTableEntry.ClassifierObjectId.ToInvariantString()), SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
            }
        }

        private void ReadData(IDictionary<int, OperationParamEntry> allTableEntries, IDictionary<Identifier, int> guid2IdDictionary, EaDbReaderBase dbReader, string whereClause = null) {
            // The flag is true when no where clause is given, which is the case for the only
            // caller.
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_operationparams, string.IsNullOrEmpty(whereClause));
            if (!String.IsNullOrEmpty(whereClause)) {
                sql = sql + " " + whereClause;
            }


            // The lambda captures the counter, so it persists across rows. It only advances after
            // a row is accepted. For rows A (ok), B (bad OperationID) and C (ok), A gets key 0 and
            // C gets key 1.
            var fictiveParamId = 0;

            // Via ea, the params are unnamed and can't be distiguished by guids. All values are equal accitentally in the nested col "null".
            // => Creating a fictive param id so that we can use the dictionaries further used in this reader.


            SqlFactory.ExecuteQueryReadingFunc(sql, reader => {
                var id = reader["ea_guid"].ToInvariantString();
                var identifier = (Identifier)id;

                var element = new IntermediateObjectBuilder(identifier);
                var metaInfo = element.MetaInfo;

                metaInfo.AddEaTableInfoTag(EaTable.t_operationparams);

                // Set the properties
                element.AddInvariantStringFromRecord("Name", reader);
                element.AddInvariantStringFromRecord("Notes", reader);
                element.AddInvariantStringFromRecord("Type", reader);
                element.AddInvariantStringFromRecord("Kind", reader);
                element.AddInvariantStringFromRecord("Const", reader);
                element.AddInvariantStringFromRecord("Default", reader);
                element.AddInvariantStringFromRecord("Pos", reader);
                element.AddInvariantStringFromRecord("Style", reader);
                element.AddInvariantStringFromRecord("StyleEx", reader);

                // Classifier is read once because the same string is stored as a property and then
                // parsed below.
                var classifier = reader["Classifier"].ToInvariantString();
                element.AddStringProperty("Classifier", classifier);

                var columnName = "StyleEx";
                // Besides the raw StyleEx value added above, its contents are split into
                // name/value pairs, and each pair becomes a separate string property.
                var tuples = StyleColumnParser.StyleColumn2NameValueTuples(reader["StyleEx"].ToInvariantString(), columnName, false);
                foreach (var tuple in tuples) {
                    element.AddStringProperty(tuple.Item1, tuple.Item2);
                }


                var operationId = reader["OperationID"].ToInvariantString();

                int typedOperationId;
                // A non-integer OperationID logs an error and drops the row before it is traced or
                // cached, so the counter does not advance.
                if (!Int32.TryParse(operationId, out typedOperationId)) {
                    dbReader.AddError(element.Identifier, new UnexpectedTypeReadErrorInfo("OperationID", operationId, typeof(int), Category.Info));
                    return;
                }

                // An empty classifier leaves -1. A non-empty, non-integer one makes TryParse set 0
                // and logs InvalidInput, but the row continues. The resolve step treats both -1
                // and 0 as "no classifier".
                int typedClassifierOrZero = -1;
                if (!string.IsNullOrEmpty(classifier) && !Int32.TryParse(classifier, out typedClassifierOrZero)) {
                    dbReader.AddError(element.Identifier, new UnexpectedTypeReadErrorInfo("Classifier", classifier, typeof(int), Category.InvalidInput));
                }
                // Set remaining meta info
                metaInfo.CalculateEaType();

                var paramEntry = new OperationParamEntry(element.Identifier, typedOperationId, typedClassifierOrZero);
                // If AddTracedObject returns false, the row is reported as a duplicate guid and
                // left out of both dictionaries, so its counter value is reused by the next row.
                if (!dbReader.AddTracedObject(element.ToIntermediateObject())) {
                    dbReader.AddError(element.Identifier, new DuplicateGuidErrorInfo(TableName, ErrorCode.DuplicateGuid));
                    return;
                }

                // The keys are the counter values, which are unique per accepted row.
                allTableEntries.Add(fictiveParamId, paramEntry);
                guid2IdDictionary.Add(element.Identifier, fictiveParamId);
                fictiveParamId++; 
            });
        }
    }
}
