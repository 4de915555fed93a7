/*
 * Reads the EA database operation table in two phases. ReadAllTableEntries puts new id-to-entry
 * and guid-to-id dictionaries into the shared TableCache, then has ReadData fill them while one
 * intermediate object per row goes to the db reader. ResolveIdToGuidReferencesUsingCache must run
 * afterwards, once the object table entries are also cached. It turns each operation's stored
 * parent and classifier ids into Owner and Type references by identifier. Ids that cannot be
 * resolved point to a LostAndFound surrogate and are recorded as errors instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using App.DataUtilities;
using LookupEntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.ModelReaders;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml.Uml2;
using IIntermediateOperation = CYRIVEL.DataModels.EaDb.StringConstants.EaDb;
using MyUmlConstant = CYRIVEL.DataModels.EaDb.StringConstants.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
    /// <summary>
    /// Class containing the logic to fetch a specific table ("<see cref="Enum"/>")
    /// from the EA-DB. 
    /// </summary>
    public sealed class OperationsTableReader : TableReaderBase, ITableReader
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperationsTableReader"/> class.
        /// </summary>
        /// <param name="sqlFactory">The sql factory.</param>
        internal OperationsTableReader(ISqlFactory sqlFactory)
            : base(EaTable.t_operation.ToInvariantString(), sqlFactory)
        {
        }

        /// <summary>
        /// Reads all table entries into given dictionary database.
        /// Also generates Guid->Id dictionary.
        /// </summary>
        /// <param name="tableCache">The allTableEntries.</param>
        /// <param name="reader">The reader.</param>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            // The dictionaries go into the cache before ReadData runs, and ReadData adds to these
            // same instances, so the cache sees every entry as it is added.
            var allTableEntries = new Dictionary<int, OperationEntry>();
            tableCache.OperationTableEntries = allTableEntries;

            var guid2IdDictionary = new Dictionary<Identifier, int>();
            tableCache.OperationsGuid2IdDictionary = guid2IdDictionary;

            ReadData(allTableEntries, guid2IdDictionary, reader);
        }

        /// <summary>
        /// For each stored object the references to other objects are stored as Id, instead of as Guid.
        /// This method resolves these references and adds Intermediate References to the collection in the ModelBluePrint.
        /// </summary>
        /// <param name="tableCache">The table cache.</param>
        /// <param name="reader">The reader.</param>
        /// <exception cref="System.ArgumentException">
        /// tableCache.OperationTableEntries must be not null, but it is. Read the table entries from the DB first.
        /// or
        /// tableCache.ObjectTableEntries must be not null, but it is. Read the table entries from the DB first.
        /// </exception>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var operationTableEntries = tableCache.OperationTableEntries;
            var objectTableEntries = tableCache.ObjectTableEntries;
            // Only null is rejected; an empty operation dictionary passes and simply adds no
            // references.
            if (operationTableEntries == null)
            {
                throw new ArgumentException("tableCache.OperationTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }

            if (objectTableEntries == null)
            {
                throw new ArgumentException("tableCache.ObjectTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }

            foreach (var operationsTableEntry in operationTableEntries.Values)
            {              
                // Both 0 and -1 count as an unset parent, which gives a surrogate owner and a
                // ReferenceNotSet error; any other id is looked up in the object table. For
                // example, ParentObjectId 42 with no object entry 42 gives a surrogate owner and a
                // MissingReference error carrying "42".
                if (operationsTableEntry.ParentObjectId != 0 && operationsTableEntry.ParentObjectId != -1)
                {
                    if (objectTableEntries.TryGetValue(operationsTableEntry.ParentObjectId, out var objId))
                    {
                        reader.AddIntermediateReference(new IntermediateReference(operationsTableEntry.Identifier, objId.Identifier, nameof(IIntermediateOperation.Owner)));
                    }
                    else
                    {
                        // Each branch of the parent check adds exactly one Owner reference, so
                        // every cached operation ends up with an owner, either real or this Class
                        // surrogate.
                        var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Class);
                        reader.AddIntermediateReference(new IntermediateReference(operationsTableEntry.Identifier, surrogate.Identifier, nameof(IIntermediateOperation.Owner)));
                        reader.AddError(operationsTableEntry.Identifier, new MissingReferenceErrorInfo(Category.Reading, nameof(IIntermediateOperation.Owner), operationsTableEntry.ParentObjectId.ToInvariantString()), SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else
                {
                    var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Class);
                    reader.AddIntermediateReference(new IntermediateReference(operationsTableEntry.Identifier, surrogate.Identifier, nameof(IIntermediateOperation.Owner)));
                    reader.AddError(operationsTableEntry.Identifier, new ReferenceNotSetErrorInfo(Category.Reading, nameof(IIntermediateOperation.Owner), nameof(OperationEntry.ParentObjectId), ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, TableName);
                }

                // Unlike the parent, the classifier is optional: 0 or -1 adds no Type reference
                // and no error. A classifier id that is not found gets a surrogate and is reported
                // under Category.Model rather than Category.Reading.
                if (operationsTableEntry.ClassifierObjectId != 0 && operationsTableEntry.ClassifierObjectId != -1)
                {
                    if (objectTableEntries.TryGetValue(operationsTableEntry.ClassifierObjectId, out var objId))
                    {
                        reader.AddIntermediateReference(new IntermediateReference(operationsTableEntry.Identifier, objId.Identifier, nameof(IIntermediateOperation.Type)));
                    }
                    else
                    {
                        var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Class);
                        reader.AddIntermediateReference(new IntermediateReference(operationsTableEntry.Identifier, surrogate.Identifier, nameof(IIntermediateOperation.Type)));
                        reader.AddError(operationsTableEntry.Identifier, new MissingReferenceErrorInfo(Category.Model, nameof(IIntermediateOperation.Type), operationsTableEntry.ClassifierObjectId.ToInvariantString()), SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
            }
        }

        /// <summary>
        /// Read data from table in given case and
        /// adds intermediate objects to Model Repository.
        /// </summary>
        /// <param name="allTableEntries">The all table entries.</param>
        /// <param name="guid2IdDictionary">The Guid 2 id dictionary.</param>
        /// <param name="dbReader">The db reader.</param>
        /// <param name="whereClause">The where clause.</param>
        private void ReadData(IDictionary<int, OperationEntry> allTableEntries, IDictionary<Identifier, int> guid2IdDictionary, EaDbReaderBase dbReader, string whereClause = null)
        {
            // The second argument is true exactly when there is no where clause; a clause is
            // appended after one space. ReadAllTableEntries passes no clause, so the plain
            // statement is used.
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_operation, string.IsNullOrEmpty(whereClause));
            if (!string.IsNullOrEmpty(whereClause))
            {
                sql = sql + " " + whereClause;
            }

            SqlFactory.ExecuteQueryReadingFunc(sql,
                reader =>
                {
                    // The callback reads the current record; every value is turned into an
                    // invariant string first and parsed to int only where an id is needed.
                    var guid = ((IDataRecord)reader)["ea_guid"].ToInvariantString();
                    var intermediateObjectBuilder = new IntermediateObjectBuilder((Identifier)guid);

                    // The stereotype is read once and written twice, as a meta info tag here and
                    // as a string property further down.
                    var stereoType = ((IDataRecord)reader)["Stereotype"].ToInvariantString();

                    var operationId = ((IDataRecord)reader)["OperationID"].ToInvariantString();
                    var objectId = ((IDataRecord)reader)["Object_ID"].ToInvariantString();
                    // The raw Classifier text is kept as a string property below even when it
                    // cannot be parsed as an int.
                    var classifierId = ((IDataRecord)reader)["Classifier"].ToInvariantString();

                    var pMetaInfoBuilder = intermediateObjectBuilder.MetaInfo;
                    pMetaInfoBuilder.AddEaTableInfoTag(EaTable.t_operation);
                    pMetaInfoBuilder.AddOrUpdateInfoTag(nameof(MyUmlConstant.Stereotype), stereoType);

                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.Name), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.Notes), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.Style), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.Scope), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.Type), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.IsStatic), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.Abstract), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.Code), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.Behaviour), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.Const), reader);
                    intermediateObjectBuilder.AddStringProperty(nameof(IIntermediateOperation.Stereotype), stereoType);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.Pos), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.StyleEx), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.IsQuery), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.IsRoot), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.Synchronized), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.StateFlags), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.ReturnArray), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.IsLeaf), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.Pure), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.Concurrency), reader);
                    intermediateObjectBuilder.AddStringProperty(nameof(IIntermediateOperation.Classifier), classifierId);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediateOperation.Throws), reader);

                    // If OperationID or Object_ID is not an int, the row is dropped after an error
                    // is recorded. It gets no table entry, and its built intermediate object is
                    // never added to the reader.
                    if (!int.TryParse(operationId, out var opId))
                    {
                        dbReader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("OperationID", operationId, typeof(int), Category.Reading));
                        return;
                    }

                    if (!int.TryParse(objectId, out var parentObjectId))
                    {
                        dbReader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("Object_ID", objectId, typeof(int), Category.Reading));
                        return;
                    }

                    // -1 means no classifier, and an empty column keeps it. A non-numeric value
                    // such as "abc" records an error but does not stop the row; TryParse then
                    // leaves classifierObjId at 0, which resolution also treats as unset.
                    int classifierObjId = -1;
                    if (!string.IsNullOrEmpty(classifierId) && !int.TryParse(classifierId, out classifierObjId))
                    {
                        dbReader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("Classifier", classifierId, typeof(int), Category.Model));
                    }

                    // The EA type is worked out only after both required ids have parsed, so
                    // rejected rows skip it.
                    pMetaInfoBuilder.CalculateEaType();

                    // Keyed by the database OperationID, which ResolveIdToGuidReferencesUsingCache
                    // later walks and which other readers can look up. A repeated OperationID
                    // makes Dictionary.Add throw.
                    var pOperationEntry = new OperationEntry(intermediateObjectBuilder.Identifier, opId, parentObjectId, classifierObjId);
                    allTableEntries.Add(opId, pOperationEntry);

                    // For a repeated guid the first operation id keeps the guid mapping and an
                    // error is recorded. The later row is still added to the table entries under
                    // its own id and is still offered to the reader.
                    if (!guid2IdDictionary.ContainsKey(intermediateObjectBuilder.Identifier))
                    {
                        // Don't throw an exception, when guid already exists, to get some additional informations (other items in the collection).
                        guid2IdDictionary.Add(intermediateObjectBuilder.Identifier, opId);
                    }
                    else
                    {
                        dbReader.AddError(intermediateObjectBuilder.Identifier, new DuplicateGuidErrorInfo("Operation", ErrorCode.Reader | ErrorCode.EaDb), SqlFactory.DbConnection.DataSource, TableName);
                    }

                    // A false result from the reader is recorded as a second duplicate-guid error,
                    // this one carrying the table name and ErrorCode.DuplicateGuid.
                    if (!dbReader.AddIntermediateObject(intermediateObjectBuilder.ToIntermediateObject()))
                    {
                        dbReader.AddError(intermediateObjectBuilder.Identifier, new DuplicateGuidErrorInfo(TableName, ErrorCode.DuplicateGuid));
                    }
                });
        }
    }
}
