/*
 * Reads connector tag rows through the SQL factory and turns each one into an intermediate object
 * that is handed to the reader. Each parsed row is also recorded in two cache dictionaries: one
 * keyed by PropertyID and one mapping the identifier back to that id. ReadAllTableEntries must run
 * before ResolveIdToGuidReferencesUsingCache, and so must the connector table read. The resolve
 * step then links every cached tag to its connector as Owner. When the connector cannot be found,
 * it links the tag to a placeholder instead and records an error on the same reader.
 */
using System;
using System.Collections.Generic;
using App.DataUtilities;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml.Uml2;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader
{
    /// <summary>
    /// Reads t_connectortag rows and links each tagged value to the connector it belongs to.
    /// </summary>
    public sealed class ConnectorTagsTableReader : TableReaderBase, ITableReader
    {
        /// <summary>
        /// The base receives the invariant string of the t_connectortag enum value as the table
        /// name, and it exposes the factory as SqlFactory.
        /// </summary>
        internal ConnectorTagsTableReader(ISqlFactory sqlFactory)
            : base(EaTable.t_connectortag.ToInvariantString(), sqlFactory)
        {
        }

        public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
        {
            // The dictionaries are stored in the cache before ReadData fills them, so the cache
            // holds the same instances. A read that throws midway leaves them partly filled, and a
            // repeated call replaces them.
            var allTableEntries = new Dictionary<int, ConnectorTagEntry>();
            tableCache.ConnectorTagTableEntries = allTableEntries;
            var dictionary = new Dictionary<Identifier, int>();
            tableCache.ConnectorTagsGuid2IdDictionary = dictionary;
            // No where clause is passed, so the base statement is requested with its customizable
            // filters.
            ReadData(allTableEntries, dictionary, reader);
        }

        /// <summary>
        /// Requires both the tag and connector caches to be read first; a null cache throws
        /// ArgumentException.
        /// </summary>
        public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
        {
            var connectorTagTableEntries = tableCache.ConnectorTagTableEntries;
            // This cache is keyed by Connector_ID, which is the id that ParentId refers to.
            var connectorTableEntries = tableCache.ConnectorTableEntries;
            if (connectorTagTableEntries == null)
            {
                var message = "tableCache.ConnectorTagTableEntries must be not null, but it is. Read the table entries first.";
                throw new ArgumentException(message);
            }

            if (connectorTableEntries == null)
            {
                var message = "tableCache.ConnectorTableEntries must be not null, but it is. Read the table entries first.";
                throw new ArgumentException(message);
            }

            foreach (var tableEntry in connectorTagTableEntries.Values)
            {
                // 0 and -1 mean no parent. An unset or unknown parent links the tag to a Property
                // placeholder and records an error, so every tag gets an Owner reference.
                if (tableEntry.ParentId != 0 && tableEntry.ParentId != -1)
                {
                    // ParentId holds the parsed ElementID, so the lookup goes by connector
                    // database id rather than by identifier.
                    if (connectorTableEntries.TryGetValue(tableEntry.ParentId, out var tableEntry2))
                    {
                        reader.AddReference(new IntermediateReference(tableEntry.Identifier, tableEntry2.Identifier, "Owner"));
                    }
                    else
                    {
                        var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Property);
                        reader.AddReference(new IntermediateReference(tableEntry.Identifier, surrogate.Identifier, "Owner"));
                        // The error carries the unknown id as text. For example, ParentId 42 with
                        // no connector 42 reports "42".
                        var errorInfo = new MissingReferenceErrorInfo(Category.Reading, "Owner", tableEntry.ParentId.ToInvariantString());
                        reader.AddError(tableEntry.Identifier, errorInfo, SqlFactory.DbConnection.DataSource, TableName);
                    }
                }
                else
                {
                    var surrogate = LostAndFound.Instance.GetSurrogate(AllUmlTypes.Property);
                    reader.AddReference(new IntermediateReference(tableEntry.Identifier, surrogate.Identifier, "Owner"));
                    // Unlike the missing case, this error names the ParentId field instead of a
                    // value and adds the EaDb and Reader error codes.
                    var errorInfo = new ReferenceNotSetErrorInfo(Category.Reading, "Owner", "ParentId", ErrorCode.EaDb | ErrorCode.Reader);
                    reader.AddError(tableEntry.Identifier, errorInfo, SqlFactory.DbConnection.DataSource, TableName);
                }
            }
        }

        private void ReadData(IDictionary<int, ConnectorTagEntry> allTableEntries, IDictionary<Identifier, int> guid2IdDictionary, EaDbReaderBase dbReader, string whereClause = null)
        {
            // customizeableFilters is true only when no where clause is given. Otherwise the
            // clause is appended after the statement.
            var stmt = SqlFactory.ProvideSqlStatement(SqlStatements.t_connectortag, customizeableFilters: string.IsNullOrEmpty(whereClause));
            if (!string.IsNullOrEmpty(whereClause))
            {
                stmt += " " + whereClause;
            }

            SqlFactory.ExecuteQueryReadingFunc(stmt, delegate (System.Data.IDataReader reader)
            {
                // The raw column values are read as invariant strings. ElementID and PropertyID
                // are stored as text properties before they are parsed.
                var origModelElementId = reader["ea_guid"].ToInvariantString();
                var value = reader["ElementID"].ToInvariantString();
                var value2 = reader["PropertyID"].ToInvariantString();
                // The builder derives the identifier from ea_guid. That identifier also tags the
                // errors of rows that are skipped below.
                var intermediateObjectBuilder = new IntermediateObjectBuilder(origModelElementId);
                var metaInfo = intermediateObjectBuilder.MetaInfo;
                metaInfo.AddEaTableInfoTag(EaTable.t_connectortag);
                intermediateObjectBuilder.AddStringProperty("ElementID", value);
                // Each of these calls reads the column whose name matches the property name.
                intermediateObjectBuilder.AddInvariantStringFromRecord("Property", reader);
                intermediateObjectBuilder.AddInvariantStringFromRecord("Notes", reader);
                intermediateObjectBuilder.AddStringProperty("PropertyID", value2);
                intermediateObjectBuilder.AddInvariantStringFromRecord("Value", reader);
                // PropertyID is the cache key and ElementID the parent connector id; if either
                // does not parse, an error is recorded and the row is skipped entirely.
                if (!int.TryParse(value2, out var result))
                {
                    dbReader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("PropertyID", value2, typeof(int), Category.Reading));
                    return;
                }

                if (!int.TryParse(value, out var result2))
                {
                    dbReader.AddError(intermediateObjectBuilder.Identifier, new UnexpectedTypeReadErrorInfo("ElementID", value, typeof(int), Category.Reading));
                    return;
                }

                // The EA type is only computed for rows whose two ids parsed.
                metaInfo.CalculateEaType();
                // The entry keeps the identifier and the parsed ElementID, which becomes the
                // parent connector id used during resolution.
                var connectorTagTableEntry = new ConnectorTagEntry(intermediateObjectBuilder.Identifier, result2);
                // A repeated identifier is added to neither dictionary, so the first row wins; the
                // object itself is still emitted. A repeated PropertyID under a new identifier
                // still makes Add throw.
                if (!guid2IdDictionary.ContainsKey(intermediateObjectBuilder.Identifier))
                {
                    // The entry is keyed by PropertyID, while the reverse dictionary maps the
                    // identifier back to that same key.
                    allTableEntries.Add(result, connectorTagTableEntry);
                    guid2IdDictionary.Add(intermediateObjectBuilder.Identifier, result);
                }

                // The object is emitted even when its identifier was already cached, so duplicates
                // reach the reader.
                dbReader.AddObjects(intermediateObjectBuilder.ToIntermediateObject());
            });
        }
    }
}
