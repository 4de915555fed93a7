/*
 * Loads tagged-value rows from the EA database into intermediate objects and a table cache, then
 * links each tag to the operation parameter or connector that owns it. ReadAllTableEntries
 * replaces the cache's two tagged-value dictionaries with new empty ones and fills them through
 * ReadData, which runs one query and handles each row in a callback. The cache keys entries by a
 * running row counter, and a second dictionary maps each tag identifier to that counter.
 * ResolveIdToGuidReferencesUsingCache throws ArgumentException unless this reader, the
 * operation-parameter reader and the connector reader have already filled the cache.
 */
using App.DataUtilities;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;
using LookupEntryTypes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ModelData = CYRIVEL.DataModels.EaDb.StringConstants.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader;

public sealed class TaggedValueTableReader : TableReaderBase, ITableReader
{
    /// <summary>
    /// Constructor for <see cref="TaggedValueTableReader"/>
    /// </summary>
    /// <param name="sqlFactory">SQL provider needed by the table reader</param>
    internal TaggedValueTableReader(ISqlFactory sqlFactory)
    : base(EaTable.t_attributetag.ToInvariantString(), sqlFactory)
    {
    }

    /// <inheritdoc />
    public void ReadAllTableEntries(TableEntry.TableCache tableCache, EaDbReaderBase reader) =>
            ReadData(
                tableCache.TaggedValueTableEntries = [],
                tableCache.TaggedValueGuid2IdDictionary = [],
                reader
            );

    /// <inheritdoc />
    public void ResolveIdToGuidReferencesUsingCache(TableEntry.TableCache tableCache, EaDbReaderBase reader)
    {
        //collect references

        Dictionary<int, TaggedValueEntry>? taggedValueEntries =
                tableCache.TaggedValueTableEntries;

        Dictionary<int, OperationParamEntry>? operationParamEntries =
                tableCache.OperationParamTableEntries;

        Dictionary<int, ConnectorEntry>? connectorEntries =
                tableCache.ConnectorTableEntries;

        //evaluate tag entries

        if (taggedValueEntries is null)
            throw new ArgumentException(
                    "tableCache.TaggedValueTableEntries must be not null, but it is. Read the table entries from the DB first."
            );

        if (operationParamEntries is null)
            throw new ArgumentException(
                    "tableCache.OperationParamTableEntries must be not null, but it is. Read the table entries from the DB first."
            );

        if (connectorEntries is null)
            throw new ArgumentException(
                    "tableCache.ConnectorTableEntries must be not null, but it is. Read the table entries from the DB first."
            );

        // A tag whose parent GUID matches neither an operation parameter nor a connector gets no
        // reference at all.
        foreach (TaggedValueEntry tag in taggedValueEntries.Values)
        {
            // This is a linear search over all cached parameters for each tag. When nothing
            // matches, FirstOrDefault returns a default KeyValuePair whose Value is null, and that
            // sends the tag to the connector lookup. Parameters are checked first, so a GUID found
            // in both caches links only to the parameter.
            OperationParamEntry? operationParamEntry =
                    operationParamEntries.FirstOrDefault(t => t.Value.Identifier == tag.ParentGuid)
                        .Value;

            if (operationParamEntry is not null)
            {
                // Each matched owner receives two references with the same ends, one labelled
                // Owner and one labelled TaggedValueOwner.
                reader.AddReference(new(
                    tag.Identifier,
                    operationParamEntry.Identifier,
                    "Owner"
                ));

                reader.AddReference(new(
                    tag.Identifier,
                    operationParamEntry.Identifier,
                    "TaggedValueOwner"
                ));
            }
            else
            {
                ConnectorEntry? connectorEntry =
                        connectorEntries.FirstOrDefault(t => t.Value.Identifier == tag.ParentGuid).Value;

                if (connectorEntry is not null)
                {
                    reader.AddReference(new(
                        tag.Identifier,
                        connectorEntry.Identifier,
                        "Owner"
                    ));

                    reader.AddReference(new(
                        tag.Identifier,
                        connectorEntry.Identifier,
                        "TaggedValueOwner"
                    ));
                } //if
            } //if
        } //foreach
    } //ResolveIdToGuidReferencesUsingCache

    /// <summary>
    /// whereClause is optional. Without it, the flag passed to ProvideSqlStatement is true. With
    /// it, the flag is false and the clause is appended after a single space.
    /// </summary>
    private void ReadData(
            //Caches
            IDictionary<int, TaggedValueEntry> allTableEntries,
            IDictionary<Identifier, int> guid2IdDictionary,
            EaDbReaderBase dbReader,
            string? whereClause = default
    )
    {
        //define statement

        string stmt
                = SqlFactory.ProvideSqlStatement(SqlStatements.t_taggedvalue, string.IsNullOrEmpty(whereClause));

        if (!string.IsNullOrEmpty(whereClause))
        {
            stmt += " " + whereClause;
        } //if

        //execute mass query

        int fictiveTagId = 0;

        // The callback runs once per row, and fictiveTagId is captured by the closure, so it keeps
        // counting across rows.
        SqlFactory.ExecuteQueryReadingFunc(stmt, reader =>
        {
            // ReSharper disable AccessToDisposedClosure

            string? tagId = ((IDataRecord)reader)[nameof(ModelData.PropertyID)].ToInvariantString();

            IntermediateObjectBuilder intermediateObject = new((Identifier)tagId);

            MetaInfoBuilder metaInfo = intermediateObject.MetaInfo;
            metaInfo.AddEaTableInfoTag(EaTable.t_attributetag);

            string? parentGuid = ((IDataRecord)reader)[nameof(ModelData.ElementID)].ToInvariantString();

            intermediateObject.AddInvariantStringFromRecord(nameof(ModelData.TagValue), reader);

            intermediateObject.AddInvariantStringFromRecord(nameof(ModelData.Notes), reader);

            intermediateObject.AddStringProperty(nameof(ModelData.PropertyID), tagId);

            intermediateObject.AddStringProperty(nameof(ModelData.ElementID), parentGuid);

            // Standard attributes are EA.Property with non-null BaseClass otherwise they are AttributeTags so we must distinguish between them
            string? baseClass = ((IDataRecord)reader)[nameof(ModelData.BaseClass)].ToInvariantString();

            intermediateObject.AddStringProperty(nameof(ModelData.BaseClass), baseClass);

            // The cache entry keeps only the tag identifier and the parent GUID, which is all the
            // resolve step reads.
            TaggedValueEntry tableEntry = new(intermediateObject.Identifier, (Identifier)parentGuid);

            // This runs after all properties, BaseClass included, have been added to the builder.
            metaInfo.CalculateEaType();

            //save reference

            if (!guid2IdDictionary.ContainsKey(intermediateObject.Identifier))
            {
                // Only the first row with a given identifier is cached. Later rows with the same
                // identifier are skipped here, but they are still added as intermediate objects
                // below.
                allTableEntries.Add(fictiveTagId, tableEntry);
                guid2IdDictionary.Add(intermediateObject.Identifier, fictiveTagId);
            }

            // The counter advances on every row, duplicates included, so keys can have gaps. For
            // example, rows with identifiers A, A, B are cached under 0 and 2.
            fictiveTagId++;

            dbReader.AddIntermediateObject(intermediateObject.ToIntermediateObject());

            // ReSharper restore AccessToDisposedClosure
        });
    }
} //TaggedValueTableReader
