/*
 * Reads every row of the template table into its own intermediate object, tags it with the
 * template table and the Template EA type, and attaches it to the reference root as owner while
 * reading. Nothing is stored in the table cache, so the resolve step has no work and is empty.
 */
using App.DataUtilities;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ErrorHandling;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ErrorHandling;
using CYRIVEL.DataModels.EaDb;
using System.Data;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableReader;

public sealed class TemplateTableReader : ITableReader
{
    /// <summary>
    /// The factory is public and settable, so it can be replaced after construction. ReadData uses
    /// whatever factory is set at the moment it runs.
    /// </summary>
    public ISqlFactory SqlFactory { get; set; }

    public TemplateTableReader(ISqlFactory sqlFactory) =>
            SqlFactory = sqlFactory;

    /// <inheritdoc />
    public void ReadAllTableEntries(TableEntry.TableCache tableCache, EaDbReaderBase reader) => ReadData(reader);

    /// <summary>
    /// Runs the full-table statement, with the flag set to true and no where clause, and handles
    /// each row in the callback.
    /// </summary>
    private void ReadData(EaDbReaderBase dbReader)
    {
        //define statement

        string stmt = SqlFactory.ProvideSqlStatement
                    (
                            SqlStatements.t_template,
                            true
                    );

        //read elements

        // execute mass query

        SqlFactory.ExecuteQueryReadingFunc(stmt, reader =>
        {
            // ReSharper disable AccessToDisposedClosure

            string? templateId = ((IDataRecord)reader)["TemplateID"].ToInvariantString();

            string? templateName = ((IDataRecord)reader)["TemplateName"].ToInvariantString();

            string? templateType = ((IDataRecord)reader)["TemplateType"].ToInvariantString();

            string? notes = ((IDataRecord)reader)["Notes"].ToInvariantString();

            string? style = ((IDataRecord)reader)["Style"].ToInvariantString();

            string? templateDefinition =
                    ((IDataRecord)reader)["Template"].ToInvariantString();

            //new intermediate object

            IntermediateObjectBuilder intermediateObject = new((Identifier)templateId);

            MetaInfoBuilder metaInfoBuilder = intermediateObject.MetaInfo;
            metaInfoBuilder.AddEaTableInfoTag(EaTable.t_template);

            intermediateObject.AddStringProperty("Style", style);

            intermediateObject.AddStringProperty("TemplateName", templateName);

            intermediateObject.AddStringProperty("TemplateType", templateType);

            intermediateObject.AddStringProperty("Notes", notes);

            intermediateObject.AddStringProperty("Template", templateDefinition);

            metaInfoBuilder.AddOrUpdateInfoTag("EaType", AllEaTypes.Template.ToInvariantString());

            //add parent reference

            dbReader.AddReference(new((Identifier)templateId, ReferenceData.Instance.Root, "Owner"));

            // The owner reference is added before this check, so it is recorded even when the
            // object is rejected. A false return from AddIntermediateObject is reported as a
            // duplicate-GUID error for t_template.
            if (!dbReader.AddIntermediateObject(intermediateObject.ToIntermediateObject()))
            {
                dbReader.AddError(intermediateObject.Identifier, new DuplicateGuidErrorInfo("t_template", ErrorCode.DuplicateGuid | ErrorCode.EaDb));
            }
            // ReSharper restore AccessToDisposedClosure
        });
    }

    /// <inheritdoc />
    public void ResolveIdToGuidReferencesUsingCache(TableEntry.TableCache tableCache, EaDbReaderBase reader)
    {
    }
}
