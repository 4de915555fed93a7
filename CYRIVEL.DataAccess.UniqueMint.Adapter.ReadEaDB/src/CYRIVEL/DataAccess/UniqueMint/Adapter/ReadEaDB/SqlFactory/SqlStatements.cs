/*
 * Keys passed to ISqlFactory.ProvideSqlStatement, which maps each one to SQL text held by that
 * factory instance, so callers choose a statement by key instead of writing provider-specific SQL
 * themselves.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory {

    #region Enum of Provider depending sql-statements
    /// <summary>
    /// The Typed enumeration to easy access a provider depending sql-string.
    /// </summary>
    public enum SqlStatements {
        /// <summary>
        /// Members get implicit values counted from 0 in declaration order, so inserting one in the
        /// middle renumbers every member after it; anything that stores these as integers would
        /// then point at different statements.
        /// </summary>
        GetObjectIdByPackageGuid,
        ObjectRequiresTableReader,
        t_attribute,
        t_attributeconstraints,
        t_attributeconstraints_ResolveOwners,
        t_attributetag,
        t_attribute_GetGuidById,
        t_connector,
        t_connectorconstraint,
        t_connectortag,
        t_connector_GetGuidById,
        t_diagram,
        t_diagramlinks,
        t_diagramobjects,
        t_diagramobjects_FindTableEntriesWhichHaveReferenceTo,
        t_diagramobjects_Where,
        t_document,
        t_glossary,
        t_image,
        t_object,
        t_objectconstraint,
        t_objectfiles,
        t_objectproperties,
        t_objectscenarios,
        t_object_GetGuidById,
        t_operation,
        t_operationparams,
        t_operationpres,
        t_operationtag,
        t_package,
        t_stereotypes,
        t_stereotypes_HasTableEntryWithGuid,
        t_taggedvalue,
        t_trxtypes,
        /// <summary>
        /// Declaration order is not alphabetical here, and moving this line would change its
        /// numeric value and that of the members after it.
        /// </summary>
        t_taggedvalue_FindTableEntriesWhichHaveReferenceTo,
        t_xref,
        t_xref_HasTableEntryWithGuid,
        t_xref_Stereotypes,
        t_statustypes,
        t_genopt,
        t_constrainttypes,
        t_requiretypes,
        t_scenariotypes,
        t_lists,
        t_xrefsystem,
        t_propertytypes,
        t_objecttests,
        usys_system,
        t_script,
        t_template
    }
    #endregion
}
