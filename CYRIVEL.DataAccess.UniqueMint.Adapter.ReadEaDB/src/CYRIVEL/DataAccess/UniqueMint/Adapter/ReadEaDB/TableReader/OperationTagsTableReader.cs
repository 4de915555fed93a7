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
using IIntermediatePropertyTagValue = CYRIVEL.DataModels.EaDb.StringConstants.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
    /// <summary>
    /// Class containing the logic to fetch a specific table ("<see cref="Enum"/>")
    /// from the EA-DB. 
    /// </summary>
    public sealed class OperationTagsTableReader : TableReaderBase, ITableReader
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OperationTagsTableReader"/> class.
        /// </summary>
        /// <param name="sqlFactory">The sql factory.</param>
        internal OperationTagsTableReader(ISqlFactory sqlFactory)
            : base(EaTable.t_operationtag.ToInvariantString(), sqlFactory)
        {
        }

        /// <summary>
        /// Reads all table entries into given dictionary database.
        /// Also generates Guid->Id dictionary.
        /// </summary>
        /// <param name="tableCache">The tableCache.</param>
        /// <param name="reader">The reader.</param>
        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            // The dictionaries are stored on the cache before reading, so rows added during
            // ReadData are visible through the cache even if the read stops partway.
            var allTableEntries = new Dictionary<int, OperationTagEntry>();
            tableCache.OperationTagTableEntries = allTableEntries;

            var guid2IdDictionary = new Dictionary<Identifier, int>();
            tableCache.OperationTagsGuid2IdDictionary = guid2IdDictionary;

            ReadData(allTableEntries, guid2IdDictionary, reader);
        }

        /// <summary>
        /// For each stored object the references to other objects are stored as Id, instead of as Guid.
        /// This method resolves these references and adds Intermediate References to the collection in the ModelBluePrint.
        /// </summary>
        /// <param name="tableCache">The table cache.</param>
        /// <param name="reader">The reader.</param>
        /// <exception cref="System.ArgumentException">
        /// tableCache.OperationTagTableEntries must be not null, but it is. Read the table entries from the DB first.
        /// or
        /// tableCache.OperationTableEntries must be not null, but it is. Read the table entries from the DB first.
        /// </exception>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var operationTagTableEntries = tableCache.OperationTagTableEntries;
            var operationTableEntries = tableCache.OperationTableEntries;
            if (operationTagTableEntries == null)
            {
                throw new ArgumentException("tableCache.OperationTagTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }

            if (operationTableEntries == null)
            {
                throw new ArgumentException("tableCache.OperationTableEntries must be not null, but it is. Read the table entries from the DB first.");
            }

            // Each tag is owned by an operation; the operation cache must be filled before this
            // runs.
            foreach (var connectorTableEntry in operationTagTableEntries.Values)
            {
                // Both 0 and -1 mean no owning operation; only other values are looked up by
                // OperationID.
                if (connectorTableEntry.ParentId != 0 && connectorTableEntry.ParentId != -1)
                {
                    if (operationTableEntries.TryGetValue(connectorTableEntry.ParentId, out var operationEntry))
                    {
                        reader.AddIntermediateReference(new IntermediateReference(connectorTableEntry.Identifier, operationEntry.Identifier, nameof(IIntermediatePropertyTagValue.Owner)));
                    }
                    else
                    {
                        // A missing owner is replaced by the shared PropertyTagValue surrogate so
                        // the tag keeps an Owner reference, and the gap is reported.
                        var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Property);
                        reader.AddIntermediateReference(new IntermediateReference(connectorTableEntry.Identifier, surrogate.Identifier, nameof(IIntermediatePropertyTagValue.Owner)));
                        reader.AddError(connectorTableEntry.Identifier, new MissingReferenceErrorInfo(Category.Reading, nameof(IIntermediatePropertyTagValue.Owner), connectorTableEntry.ParentId.ToInvariantString()), SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else
                {
                    // A tag with no owner id is also linked to the surrogate but reported as
                    // "reference not set".
                    var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Property);
                    reader.AddIntermediateReference(new IntermediateReference(connectorTableEntry.Identifier, surrogate.Identifier, nameof(IIntermediatePropertyTagValue.Owner)));
                    reader.AddError(connectorTableEntry.Identifier, new ReferenceNotSetErrorInfo(Category.Reading, nameof(IIntermediatePropertyTagValue.Owner), nameof(OperationTagEntry.ParentId), ErrorCode.EaDb | ErrorCode.Reader), SqlFactory.DbConnection.DataSource, TableName);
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
        private void ReadData(IDictionary<int, OperationTagEntry> allTableEntries, IDictionary<Identifier, int> guid2IdDictionary, EaDbReaderBase dbReader, string whereClause = null)
        {
            var sql = SqlFactory.ProvideSqlStatement(SqlStatements.t_operationtag, string.IsNullOrEmpty(whereClause));
            if (!string.IsNullOrEmpty(whereClause))
            {
                sql = sql + " " + whereClause;
            }

            SqlFactory.ExecuteQueryReadingFunc(sql,
                reader =>
                {
                    var guid = ((IDataRecord)reader)["ea_guid"].ToInvariantString();
                    var intermediateObjectBuilder = new IntermediateObjectBuilder((Identifier)guid);

                    var pMetaInfoBuilder = intermediateObjectBuilder.MetaInfo;
                    pMetaInfoBuilder.AddEaTableInfoTag(EaTable.t_operationtag);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediatePropertyTagValue.Property), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediatePropertyTagValue.Notes), reader);
                    intermediateObjectBuilder.AddInvariantStringFromRecord(nameof(IIntermediatePropertyTagValue.Value), reader);

                    // PropertyID is the key of the tag table; ElementID is the id of the owning
                    // operation.
                    var parametersProperty = ((IDataRecord)reader)["PropertyID"].ToInvariantString();
                    var sourceIdProperty = ((IDataRecord)reader)["ElementID"].ToInvariantString();

                    // A row with a non-integer PropertyID or ElementID is reported and skipped,
                    // producing no entry and no object.
                    if (!int.TryParse(parametersProperty, out var opTagTableIndex))
                    {
                        dbReader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("PropertyID", parametersProperty, typeof(int), Category.Reading));
                        return;
                    }

                    if (!int.TryParse(sourceIdProperty, out var sourceId))
                    {
                        dbReader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("ElementID", sourceIdProperty, typeof(int), Category.Reading));
                        return;
                    }

                    pMetaInfoBuilder.CalculateEaType();

                    var pOperationTagEntry = new OperationTagEntry(intermediateObjectBuilder.Identifier, sourceId);

                    // For a duplicate guid the row is left out of both dictionaries without an
                    // error here, so only the first row is resolved; the intermediate object is
                    // still offered to the reader below.
                    if (!guid2IdDictionary.ContainsKey(intermediateObjectBuilder.Identifier))
                    {
                        // Dictionary.Add throws if two rows with different guids share the same
                        // PropertyID.
                        allTableEntries.Add(opTagTableIndex, pOperationTagEntry);

                        // Don't throw an exception, when guid already exists, to get some additional informations (other items in the collection).
                        guid2IdDictionary.Add(intermediateObjectBuilder.Identifier, opTagTableIndex);
                    }

                    // The result is ignored, so a rejected duplicate object is not reported by
                    // this reader.
                    dbReader.AddIntermediateObject(intermediateObjectBuilder.ToIntermediateObject());
                });
        }
    }
}
