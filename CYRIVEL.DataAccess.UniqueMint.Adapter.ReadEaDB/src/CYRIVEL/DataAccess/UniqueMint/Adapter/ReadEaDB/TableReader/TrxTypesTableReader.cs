/*
 * Reads the transaction-type table into intermediate objects and into a cache keyed by each row's
 * numeric TRX_ID, then makes the reference root the owner of every cached entry. Each object's
 * identifier is generated from the TRX column text and the table name, not read from the database.
 * ReadAllTableEntries replaces the cache dictionary and must run before
 * ResolveIdToGuidReferencesUsingCache, which throws if that dictionary is null.
 */
using App.DataUtilities;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataModels.EaDb;
using LookupEntryTypes;
using System;
using System.Collections.Generic;
using System.Data;
using ModelFactory = CYRIVEL.DataModels.EaDb.StringConstants.EaDb;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader;

public sealed class TrxTypesTableReader : ITableReader
{
    public ISqlFactory SqlFactory { get; set; }

    public TrxTypesTableReader(ISqlFactory sqlFactory) =>
            SqlFactory = sqlFactory;

    /// <inheritdoc />
    public void ReadAllTableEntries(TableEntry.TableCache tableCache, EaDbReaderBase reader)
    {
        // The new empty dictionary is both stored in the cache and passed to ReadData, so rows
        // read there become visible through tableCache.
        Dictionary<int, TrxTypeEntry>? allTableEntries =
                tableCache.TrxTypesTableEntries = [];

        ReadData(allTableEntries, reader);
    }

    /// <summary>
    /// Without a where clause, the flag passed to ProvideSqlStatement is true. With one, the flag
    /// is false and the clause is appended after a space.
    /// </summary>
    private void ReadData(Dictionary<int, TrxTypeEntry> allTableEntries,
            EaDbReaderBase dbReader, string? whereClause = default)
    {
        //define statement

        string stmt = SqlFactory.ProvideSqlStatement(SqlStatements.t_trxtypes, string.IsNullOrEmpty(whereClause));

        if (!string.IsNullOrEmpty(whereClause))
        {
            stmt += " " + whereClause;
        } //if

        //execute mass query

        SqlFactory.ExecuteQueryReadingFunc(stmt, reader =>
        {
            // ReSharper disable AccessToDisposedClosure

            string? description = ((IDataRecord)reader)[nameof(ModelFactory.Description)].ToInvariantString();

            string? trx = ((IDataRecord)reader)[nameof(ModelFactory.TRX)].ToInvariantString();

            string? tableEaId = ((IDataRecord)reader)["TRX_ID"].ToInvariantString();

            string? notes = ((IDataRecord)reader)[nameof(ModelFactory.Notes)].ToInvariantString();

            string? numericWeight = ((IDataRecord)reader)[nameof(ModelFactory.NumericWeight)].ToInvariantString();

            string? style = ((IDataRecord)reader)[nameof(ModelFactory.Style)].ToInvariantString();

            // trx is asserted non-null here. The identifier comes from GuidGenerator using the TRX
            // text and the table name, not from the TRX_ID column.
            string guid = GuidGenerator.GetGuid(trx!, $"t_trxtypes");

            //new intermediate object

            IntermediateObjectBuilder intermediateObject = new((Identifier)guid);

            MetaInfoBuilder metaInfo = intermediateObject.MetaInfo;
            metaInfo.AddEaTableInfoTag(EaTable.t_trxtypes);

            intermediateObject.AddStringProperty(nameof(ModelFactory.TRX), trx);

            intermediateObject.AddStringProperty(nameof(ModelFactory.Notes), notes);

            intermediateObject.AddStringProperty(nameof(ModelFactory.NumericWeight), numericWeight);

            intermediateObject.AddStringProperty(nameof(ModelFactory.Style), style);

            intermediateObject.AddStringProperty(nameof(ModelFactory.Description), description);

            metaInfo.AddOrUpdateInfoTag("EaType", AllEaTypes.Template.ToInvariantString());

            //save reference in table cache (we do not cache all object properties, just what we need later)

            TrxTypeEntry tableEntry = new(intermediateObject.Identifier);

            int modelValueId;

            // TRX_ID must parse as an int; for example, "12" is cached under 12. A value that does
            // not parse is reported as an invalid-input error, and the row is dropped: it is
            // neither cached nor added as an intermediate object.
            if (!int.TryParse(tableEaId, out modelValueId))
            {
                dbReader.AddError(intermediateObject.Identifier,
                        new UnexpectedTypeReadErrorInfo("Object_ID", tableEaId, typeof(int),
                                Category.InvalidInput));
                return;
            }

            // Dictionary.Add throws ArgumentException if two rows share the same TRX_ID.
            allTableEntries.Add(modelValueId, tableEntry);

            dbReader.AddIntermediateObject(intermediateObject.ToIntermediateObject());

            // ReSharper restore AccessToDisposedClosure
        });
    }

    /// <inheritdoc />
    public void ResolveIdToGuidReferencesUsingCache(TableEntry.TableCache tableCache, EaDbReaderBase reader)
    {
        Dictionary<int, TrxTypeEntry>? trxTypesTableEntries = tableCache.TrxTypesTableEntries;

        if (trxTypesTableEntries is null)
            throw new ArgumentException(
                    "tableCache.TrxTypesTableEntries must be not null, but it is. Read the table entries from the DB first."
            );

        Identifier parent = ReferenceData.Instance.Root;

        // Every cached entry gets one Owner reference to the root. Rows dropped during reading get
        // none.
        foreach (TrxTypeEntry trxTypesTableEntry in trxTypesTableEntries.Values)
        {
            reader.AddReference(new(
                    trxTypesTableEntry.Identifier,
                    parent,
                    "Owner"
            ));
        } //foreach
    } //ResolveIdToGuidReferencesUsingCache
} //TrxTypesTableReader
