/*
 * Collapses the whole system-options table into a single intermediate object owned by the
 * reference root, with each Property/Value row becoming a tag on it. Nothing from this table is
 * cached. The resolve step instead gives each cached gen-opt entry an Owner reference to the root,
 * and it throws if that cache has not been filled.
 */
using App.DataUtilities;
using EntryTypes;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;
using System;
using System.Collections.Generic;
using System.Data;
using ModelFactory = CYRIVEL.DataModels.EaDb.StringConstants.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader;

public sealed class UsysTableReader : ITableReader
{
    public ISqlFactory SqlFactory { get; set; }

    public UsysTableReader(ISqlFactory sqlFactory) =>
            SqlFactory = sqlFactory;

    /// <inheritdoc />
    public void ReadAllTableEntries(TableEntry.TableCache tableCache, EaDbReaderBase reader) =>
            ReadData(reader);

    private void ReadData(EaDbReaderBase dbReader, string? whereClause = default)
    {
        //define statement

        string stmt = SqlFactory.ProvideSqlStatement
                    (
                            SqlStatements.usys_system,
                            string.IsNullOrEmpty(whereClause)
                    );

        if (!string.IsNullOrEmpty(whereClause))
        {
            stmt += " " + whereClause;
        } //if

        //read system options

        Dictionary<string, string> usysProperties = [];

        // Rows are only collected here, and the object is built after the query finishes. The
        // indexer overwrites, so when a property name repeats, the last row's value wins; a null
        // property name makes the dictionary throw.
        SqlFactory.ExecuteQueryReadingFunc(stmt, reader =>
        {
            // ReSharper disable AccessToDisposedClosure

            string? property = ((IDataRecord)reader)[nameof(ModelFactory.Property)].ToInvariantString();

            string? value = ((IDataRecord)reader)[nameof(ModelFactory.Value)].ToInvariantString();
            usysProperties[property] = value;

            // ReSharper restore AccessToDisposedClosure
        });

        //define final object with all contained information

        string guid = GuidGenerator.GetGuid("usys_system");

        // The identifier is generated from the table name alone, not from any row. The object is
        // built and added even when the query returns no rows, and in that case it carries no
        // property tags.
        IntermediateObjectBuilder intermediateObject = new((Identifier)guid);

        MetaInfoBuilder metaInfoBuilder = intermediateObject.MetaInfo;
        metaInfoBuilder.AddEaTableInfoTag(EaTable.usys_system);

        metaInfoBuilder.AddOrUpdateInfoTag("EaType", AllEaTypes.Template.ToInvariantString());

        foreach (KeyValuePair<string, string> kvp in usysProperties)
        {
            intermediateObject.AddOrUpdateTag(kvp.Key, kvp.Value);
        } //foreach

        dbReader.AddIntermediateObject(intermediateObject.ToIntermediateObject());

        //add parent reference

        dbReader.AddReference(new((Identifier)guid, ReferenceData.Instance.Root, "Owner"));
    }

    /// <inheritdoc />
    public void ResolveIdToGuidReferencesUsingCache(TableEntry.TableCache tableCache, EaDbReaderBase reader)
    {
        // Getting the tableCache for all DbObjectTypes.GenOpts
        Dictionary<string, GenOptEntry>? genOptsTableEntries = tableCache.GenOptTableEntries;

        if (genOptsTableEntries is null)
            throw new ArgumentException(
                    "tableCache.GenOptTableEntries must be not null, but it is. Read the table entries from the DB first."
            );

        Identifier parent = ReferenceData.Instance.Root;

        // Each gen-opt entry gets exactly one Owner reference to the root, whatever it contains.
        foreach (GenOptEntry genOptsTableEntry in genOptsTableEntries.Values)
        {
            reader.AddReference(new(
                genOptsTableEntry.Identifier,
                parent,
                "Owner"
            ));
        } //foreach
    } //ResolveIdToGuidReferencesUsingCache
} //UsysTableReader
