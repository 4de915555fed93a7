/*
 * Reads cross-reference rows into intermediate objects and a cache, then links each one to the
 * object named in its Client column. ReadAllTableEntries resets both cross-reference dictionaries
 * and fills the entry dictionary through ReadData, keyed by a running row counter.
 * ResolveIdToGuidReferencesUsingCache then calls GetClientObjectCore for each entry. That method
 * picks one of the attribute, connector, element, operation, parameter or diagram caches by the
 * row's Type text and looks the client up there. Those tables must already be cached, and the
 * method throws if the cross-reference cache is null.
 */
using App.DataUtilities;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableEntry;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;
using LookupEntryTypes;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using ModelFactory = CYRIVEL.DataModels.EaDb.StringConstants.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader;

public sealed class XRefsTableReader : ITableReader
{
    /// <summary>
    /// Used only for debug messages about clients that cannot be found.
    /// </summary>
    private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

    public ISqlFactory SqlFactory { get; set; }

    /// <summary>
    /// Constructor for <see cref="XRefsTableReader"/>
    /// </summary>
    /// <param name="sqlFactory">SQL provider needed by the table reader</param>
    internal XRefsTableReader(ISqlFactory sqlFactory) =>
            SqlFactory = sqlFactory;

    public void ReadAllTableEntries(TableCache tableCache, EaDbReaderBase reader)
    {
        // The new empty dictionary is stored in the cache and also handed to ReadData, which fills
        // it in place.
        Dictionary<int, XRefEntry>? allTableEntries =
                tableCache.XRefTableEntries = [];

        //we always assume no GUIDs are known, reload everything
        tableCache.XRef2IdDictionary = [];

        ReadData(allTableEntries, reader);
    }

    public void ResolveIdToGuidReferencesUsingCache(TableCache tableCache, EaDbReaderBase reader)
    {
        Dictionary<int, XRefEntry>? xRefsTableEntries =
                tableCache.XRefTableEntries;

        if (xRefsTableEntries is null)
            throw new ArgumentException("tableCachen.XRefTableEntries must be not null, but it is. Read the table entries from the DB first.");

        foreach (XRefEntry xRefsTableEntry in xRefsTableEntries.Values)
        {
            // A null owner means either the client was not found or the type is not handled. Such
            // entries get no reference.
            Identifier? owner = GetClientObjectCore(tableCache, xRefsTableEntry);

            if (owner is not null)
            {
                // A found owner is recorded twice, with the same ends, as Owner and as XrefOwner.
                reader.AddReference(new(xRefsTableEntry.Identifier, owner, "Owner"));
                reader.AddReference(new(xRefsTableEntry.Identifier, owner, "XrefOwner"));
            }
        } //foreach
    } //ResolveIdToGuidReferencesUsingCache

    /// <summary>
    /// Returns the identifier of the cached entry that matches the row's Type and Client, or null.
    /// For example, Type "connectorSrcEnd property" looks up the Client GUID among the connector
    /// entries.
    /// </summary>
    private static Identifier? GetClientObjectCore(TableCache tableCache,
            XRefEntry xRefsTableEntry)
    {
        // This flag is set only for Type values the switch does not list, so those return null
        // without any log message.
        bool disregardError = false;

        IIdentifiable? clientObject;

        switch (xRefsTableEntry.Type)
        {
            case "attribute property":
                clientObject = tableCache.GetTableEntry<AttributeEntry>(xRefsTableEntry.Client);

                break;
            case "connector property":
            case "connectorDestEnd property":
            case "connectorSrcEnd property":
                clientObject = tableCache.GetTableEntry<ConnectorEntry>(xRefsTableEntry.Client);

                break;
            case "element property":
                clientObject = tableCache.GetTableEntry<ObjectEntry>(xRefsTableEntry.Client);

                break;
            //check if it's in fact an element client
            case "ownedelement property":
                // The cast to TableEntryBase gives both sides of ?? a common type. An element is
                // tried first, and a connector only when no element has that GUID.
                clientObject = (TableEntryBase)tableCache.GetTableEntry<ObjectEntry>(xRefsTableEntry.Client)
                               ?? tableCache.GetTableEntry<ConnectorEntry>(xRefsTableEntry.Client);

                break;
            case "operation property":
                clientObject = tableCache.GetTableEntry<OperationEntry>(xRefsTableEntry.Client);

                break;
            case "parameter property":
                clientObject = tableCache.GetTableEntry<OperationParamEntry>(xRefsTableEntry.Client);

                break;
            // Matrix items and swimlanes are both resolved against diagram entries.
            case "matrixitem":
            case "swimlane":
                clientObject = tableCache.GetTableEntry<DiagramEntry>(xRefsTableEntry.Client);

                break;
            default:
                clientObject = default;
                disregardError = true;
                break;
        } //switch

        Identifier? owner = default;

        if (clientObject is not null)
        {
            owner = clientObject.Identifier;
        }
        else if (!disregardError)
        {
            // Reached only for a listed type whose client is missing from the cache.
            _logger.Debug($"'{xRefsTableEntry.Type}' with GUID {xRefsTableEntry.Client} referenced in t_xRef as Client not found");
        }

        return owner;
    } //GetClientObjectCore

    #region reading ea table

    /// <summary>
    /// Without a where clause, the flag passed to ProvideSqlStatement is true. With one, the flag
    /// is false and the clause is appended after a space.
    /// </summary>
    private void ReadData(IDictionary<int, XRefEntry> allTableEntries,
            EaDbReaderBase dbReader, string? whereClause = default)
    {
        //define statement

        string stmt = SqlFactory.ProvideSqlStatement(SqlStatements.t_xref,
                string.IsNullOrEmpty(whereClause));

        if (!string.IsNullOrEmpty(whereClause))
        {
            stmt += " " + whereClause;
        } //if

        //execute mass query

        int fictiveXRefId = 0;

        // The callback runs once per row, and fictiveXRefId is captured by the closure, so
        // numbering continues across rows.
        SqlFactory.ExecuteQueryReadingFunc(stmt, reader =>
        {
            // ReSharper disable AccessToDisposedClosure

            string? xRefId = ((IDataRecord)reader)["XrefID"].ToInvariantString();

            IntermediateObjectBuilder intermediateObject = new((Identifier)xRefId);

            MetaInfoBuilder metaInfo = intermediateObject.MetaInfo;
            metaInfo.AddEaTableInfoTag(EaTable.t_xref);

            // Every cross-reference object gets EaType None, regardless of its Type column.
            metaInfo.AddOrUpdateInfoTag("EaType", "None");

            // Type and Client are read into locals because they go into both the object and the
            // cache entry. The ! asserts they are non-null.
            string type = ((IDataRecord)reader)[nameof(ModelFactory.Type)].ToInvariantString()!;

            string? client = ((IDataRecord)reader)[nameof(ModelFactory.Client)].ToInvariantString()!;

            intermediateObject.AddInvariantStringFromRecord(nameof(ModelFactory.Name), reader);

            intermediateObject.AddInvariantStringFromRecord(nameof(ModelFactory.Namespace), reader);

            intermediateObject.AddStringProperty(nameof(ModelFactory.Type), type);

            intermediateObject.AddInvariantStringFromRecord(nameof(ModelFactory.Description), reader);

            intermediateObject.AddInvariantStringFromRecord(nameof(ModelFactory.Behavior), reader);

            intermediateObject.AddInvariantStringFromRecord(nameof(ModelFactory.Supplier), reader);

            intermediateObject.AddStringProperty(nameof(ModelFactory.Client), client);

            intermediateObject.AddInvariantStringFromRecord(nameof(ModelFactory.Link), reader);

            intermediateObject.AddInvariantStringFromRecord(nameof(ModelFactory.Partition), reader);

            intermediateObject.AddInvariantStringFromRecord(nameof(ModelFactory.Visibility), reader);

            intermediateObject.AddInvariantStringFromRecord(nameof(ModelFactory.Requirement), reader);

            //XRefID is unreliable, we assign a fictive id. Later analysis will determine we XRef really points to

            XRefEntry tableEntry = new(intermediateObject.Identifier)
            {
                XRefId = xRefId,
                Type = type,
                Client = Identifier.Create(client),
            };

            // Keys run 0, 1, 2 in row order within one ReadData call, so Add never meets an
            // existing key. Unlike the tagged-value reader, this reader does not deduplicate rows
            // by identifier.
            allTableEntries.Add(fictiveXRefId, tableEntry);

            fictiveXRefId++;

            dbReader.AddIntermediateObject(intermediateObject.ToIntermediateObject());

            // ReSharper restore AccessToDisposedClosure
        });
    } //ReadData

    #endregion reading ea table
} //xRefsTableReader
