// Names and marker values that the reader, the writer and the table writers use and that no file declared.
// Column names are those of the EA repository tables; where a writer names a column of its own, the value is that name.
using App.Text;

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory
{
    /// <summary>
    /// Every member is a const, so its value is copied into each use at compile time.
    /// PARAM_PLACEHOLDER binds by position: parameters must be added in the same order as the "?"
    /// marks in the SQL text. NOT_RESOLVEABLE is the text "0", not a number.
    /// </summary>
    internal static class Constants
    {
        /// <summary>Positional parameter marker, bound by order (OLE DB, ODBC, SQLite, MySQL).</summary>
        public const string PARAM_PLACEHOLDER = "?";

        /// <summary>Id given to guids that have no row of their own (VirtualObjects): EA's "no object".</summary>
        public const string NOT_RESOLVEABLE = "0";

        /// <summary>Column aliases of the owner statements (InitializeOwnerSqlStatements).</summary>
        public const string COLUMN_OWNERID = "id";
        /// <summary>
        /// The second owner-statement alias; readers must ask for exactly "columnGuid".
        /// </summary>
        public const string COLUMN_GUID_NAME = "columnGuid";

        /// <summary>A parameter of this value is written as the current time.</summary>
        public const string EA_DATEFORMAT = "yyyy-MM-dd HH:mm:ss";

        /// <summary>SQLSTATE "string data, right truncation".</summary>
        public const string COLUMN_OVERFLOW_SQLSTATE = "22001";
    }
}

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping
{
    /// <summary>
    /// Most values equal their member names. Object_GUID_True gives "ea_guid" and GuidTypeItemNr
    /// gives "0", so go by the value when matching columns.
    /// </summary>
    internal static class TableReferenceConstants
    {
        public const string Aggregation = "Aggregation";
        public const string Alias = "Alias";
        public const string Constraint = "Constraint";
        public const string Container = "Container";
        public const string IsOrdered = "IsOrdered";
        public const string Key = "Key";
        public const string MultiplicityString = "MultiplicityString";
        public const string Navigable = "Navigable";
        public const string Object_ID = "Object_ID";
        /// <summary>
        /// The same text as EaColumn.Guid and EaColumn.ea_guid.
        /// </summary>
        public const string Object_GUID_True = "ea_guid";
        public const string Qualifier = "Qualifier";
        public const string RoleName = "RoleName";
        public const string RoleType = "RoleType";
        public const string RoleTypeGuid = "RoleTypeGuid";
        public const string Style = "Style";
        public const string Submitter = "Submitter";
        public const string TypeRef = "TypeRef";
        public const string UMLReference = "UMLReference";
        public const string Value = "Value";
        public const string VisibilityString = "VisibilityString";
        public const string Guid1 = "Guid1";
        public const string Guid1Id = "Guid1Id";
        public const string Guid2 = "Guid2";
        public const string GuidType = "GuidType";
        public const string GuidTypeItem = "GuidTypeItem";
        /// <summary>
        /// A string, not a number; it shares its text with ValueNames.int_0 and
        /// Constants.NOT_RESOLVEABLE.
        /// </summary>
        public const string GuidTypeItemNr = "0";
        public const string GpId = "GpId";
        public const string EmptyGuid = "{00000000-0000-0000-0000-000000000000}";

        /// <summary>Reference name of a column that takes no reference (as AddColumn gives).</summary>
        public const string Reference = "";
    }
}

namespace App.DataUtilities
{
    /// <summary>
    /// Two members, Guid and ea_guid, both give "ea_guid". InstanceID gives "Instance_ID", with an
    /// underscore its name lacks.
    /// </summary>
    internal static class EaColumn
    {
        public const string Attribute = "Attribute";
        public const string Author = "Author";
        public const string ConstraintID = "ConstraintID";
        public const string ConstraintType = "ConstraintType";
        public const string Database = "Database";
        public const string Diagram_ID = "Diagram_ID";
        public const string EaObjectId = "EaObjectId";
        public const string Guid = "ea_guid";
        public const string GuidValue = "GuidValue";
        public const string Height = "Height";
        public const string InstanceID = "Instance_ID";
        public const string MetaType = "MetaType";
        public const string Name = "Name";
        public const string Notes = "Notes";
        public const string OIID0 = "OIID0";
        public const string OIID2 = "OIID2";
        public const string OIID3 = "OIID3";
        public const string OType = "OType";
        public const string Object_ID = "Object_ID";
        public const string OwnerID = "OwnerID";
        public const string PDATA1 = "PDATA1";
        public const string PDATA2 = "PDATA2";
        public const string PDATA3 = "PDATA3";
        public const string PDATA4 = "PDATA4";
        /// <summary>
        /// PackageID and Package_ID are different column texts; use the one the target table
        /// spells.
        /// </summary>
        public const string PackageID = "PackageID";
        public const string Package_ID = "Package_ID";
        public const string ParentID = "ParentID";
        public const string RectBottom = "RectBottom";
        public const string RectLeft = "RectLeft";
        public const string Sequence = "Sequence";
        public const string TPos = "TPos";
        public const string Type = "Type";
        public const string Version = "Version";
        public const string Weight = "Weight";
        public const string Width = "Width";
        /// <summary>
        /// desc and notes are lower case, unlike Notes; whether "notes" and "Notes" meet depends on
        /// the database's case rules.
        /// </summary>
        public const string desc = "desc";
        public const string ea_guid = "ea_guid";
        public const string ea_object_id = "ea_object_id";
        public const string notes = "notes";
    }

    /// <summary>
    /// ValueNull is the null reference itself, unlike ValueNames.NullValue, which is the
    /// four-letter text "NULL".
    /// </summary>
    internal static class EaCommonConstants
    {
        /// <summary>Default value "none": the column is written as NULL.</summary>
        public const string ValueNull = null;
    }

    internal static class EaConstants
    {
        /// <summary>EA guids are written "{...}".</summary>
        public const string EA_GUID_PREFIX = "{";
    }
}

namespace EaDbMapping
{
    /// <summary>
    /// Values are column names, and several differ from member names: Ea_obj_Type gives
    /// "Object_Type", Ea_obj_tagvalue gives "Tagged", Ea_obj_DiagramID gives "Diagram_ID".
    /// </summary>
    internal static class FieldNames
    {
        public const string Ea_obj_Abstract = "Abstract";
        public const string Ea_obj_Alias = "Alias";
        public const string Ea_obj_Author = "Author";
        public const string Ea_obj_Backcolor = "Backcolor";
        public const string Ea_obj_BorderStyle = "BorderStyle";
        public const string Ea_obj_BorderWidth = "BorderWidth";
        public const string Ea_obj_Cardinality = "Cardinality";
        public const string Ea_obj_Complexity = "Complexity";
        public const string Ea_obj_CreatedDate = "CreatedDate";
        public const string Ea_obj_DiagramID = "Diagram_ID";
        public const string Ea_obj_Effort = "Effort";
        public const string Ea_obj_Fontcolor = "Fontcolor";
        public const string Ea_obj_GenFile = "GenFile";
        public const string Ea_obj_IsLeaf = "IsLeaf";
        public const string Ea_obj_IsRoot = "IsRoot";
        public const string Ea_obj_ModifiedDate = "ModifiedDate";
        public const string Ea_obj_NType = "NType";
        public const string Ea_obj_Note = "Note";
        public const string Ea_obj_Object_ID = "Object_ID";
        /// <summary>
        /// The member names carry two digits, but the columns use one: PDATA01 gives "PDATA1", and
        /// likewise up to Ea_obj_pdata04 and PDATA05.
        /// </summary>
        public const string Ea_obj_PDATA01 = "PDATA1";
        public const string Ea_obj_PDATA02 = "PDATA2";
        public const string Ea_obj_PDATA03 = "PDATA3";
        public const string Ea_obj_pdata04 = "PDATA4";
        public const string Ea_obj_PDATA05 = "PDATA5";
        public const string Ea_obj_Phase = "Phase";
        public const string Ea_obj_Runstate = "RunState";
        public const string Ea_obj_Scope = "Scope";
        public const string Ea_obj_Stereotype = "Stereotype";
        public const string Ea_obj_StyleEx = "StyleEx";
        public const string Ea_obj_Type = "Object_Type";
        public const string Ea_obj_ValidFrom = "ValidFrom";
        public const string Ea_obj_ValidUntil = "ValidUntil";
        public const string Ea_obj_lastloaddate = "LastLoadDate";
        public const string Ea_obj_lastsavedate = "LastSaveDate";
        public const string Ea_obj_multiplicity = "Multiplicity";
        public const string Ea_obj_tagvalue = "Tagged";
        public const string Ea_pkg_Alias = "Alias";
        /// <summary>
        /// The value is "PkgOwner", not "Author".
        /// </summary>
        public const string Ea_pkg_Author = "PkgOwner";
        public const string Ea_pkg_ExtendedStyle = "StyleEx";
        public const string Ea_pkg_Flags = "Flags";
        public const string Ea_pkg_LastLoadDate = "LastLoadDate";
        public const string Ea_pkg_LastSaveDate = "LastSaveDate";
        /// <summary>
        /// Ea_pkg_NExtendedStyle gives "BatchSave" and Ea_pkg_NFlags gives "BatchLoad", unrelated
        /// to the member names.
        /// </summary>
        public const string Ea_pkg_NExtendedStyle = "BatchSave";
        public const string Ea_pkg_NFlags = "BatchLoad";
        public const string Ea_pkg_NIsControlled = "IsControlled";
        public const string Ea_pkg_NIsNamespace = "Namespace";
        public const string Ea_pkg_NIsProtected = "Protected";
        /// <summary>
        /// The value is "UMLVersion".
        /// </summary>
        public const string Ea_pkg_NPkgVersion = "UMLVersion";
        public const string Ea_pkg_NUseDTD = "UseDTD";
        public const string Ea_pkg_Name = "Name";
        public const string Ea_pkg_PackageGuid = "ea_guid";
        public const string Ea_pkg_Package_ID = "Package_ID";
        public const string Ea_pkg_Packageflags = "PackageFlags";
        /// <summary>
        /// "Parent_ID" here, while EaColumn.ParentID gives "ParentID"; the two are different texts.
        /// </summary>
        public const string Ea_pkg_ParentID = "Parent_ID";
        public const string Ea_pkg_Version = "Version";
    }

    internal static class ValueNames
    {
        /// <summary>
        /// Defined from EA_DATEFORMAT, so both always hold the same text and change together.
        /// </summary>
        public const string DateValue = CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory.Constants.EA_DATEFORMAT;
        public const string Guid = "Guid";
        public const string Info_ParentPackageGuid = "ParentPackageGuid";
        /// <summary>
        /// The text "NULL", not the null reference that EaCommonConstants.ValueNull holds.
        /// </summary>
        public const string NullValue = "NULL";
        public const string PackageId = "PackageId";
        public const string const_DefaultIntValue = "0";
        /// <summary>
        /// Both package members give "-1", kept apart from the "0" in const_DefaultIntValue and
        /// int_0.
        /// </summary>
        public const string const_EaPackageConstDictIntNull = "-1";
        public const string const_EapPackageConstDictIntNull = "-1";
        public const string const_ObjectTypePackage = "Package";
        public const string const_varstring_40 = "";
        public const string empty_string = "";
        public const string int_0 = "0";
    }
}

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TransactionBuilder
{
    internal static class MdaFeatures
    {
        /// <summary>The info tag naming an element's EA table (as the readers and the back end read it).</summary>
        public const string TagAdapterConvertElementToType = "EaTable";
    }

    /// <summary>
    /// The lower-case members (alias, stereotype, extensions) and the capitalised element__ members
    /// are different keys. identifier gives "Identifier", and listOrder gives "Pos".
    /// </summary>
    internal static class MdmProperties
    {
        public const string alias = "alias";
        public const string stereotype = "stereotype";
        public const string extensions = "extensions";
        public const string identifier = "Identifier";
        public const string listOrder = "Pos";
        public const string element__alias = "Alias";
        public const string element__stereotype = "Stereotype";
        public const string element__style = "Style";
        public const string element__styleEx = "StyleEx";
        public const string element__type = "Type";
    }

    /// <summary>
    /// System and id are properties, not constants: System is fetched from StringDecoder on every
    /// access, and id builds a new string each time by appending ".id". Neither can stand where C#
    /// requires a constant, such as a case label or an attribute argument.
    /// </summary>
    internal static class Namespaces
    {
        /// <summary>The namespace the readers store the column values in.</summary>
        public static string System => StringDecoder.GetString286();

        /// <summary>Namespace.Name key of the id property.</summary>
        public static string id => System + ".id";
    }

    /// <summary>
    /// IsCollection and IsOrdered hold whole "key=1" texts, not bare key names.
    /// </summary>
    internal static class EaAttributeTagValueTag
    {
        public const string EACodeGen_Datatypes = "EACodeGen_Datatypes";
        public const string IsCollection = "IsCollection=1";
        public const string IsOrdered = "IsOrdered=1";
    }

    /// <summary>
    /// The values are the texts "Java" and "C#".
    /// </summary>
    internal static class EaAttributeTagValueType
    {
        public const string EAJava = "Java";
        public const string EACSharp = "C#";
    }

    internal static class EaTagValue
    {
        public const string Root = "Root";
    }

    internal static class IdentifierConverter
    {
        /// <summary>Identifiers of the surrogates (LostAndFound) start with it; they are not written to EA.</summary>
        public const string ErrorPrefix = "LaF";
    }
}

namespace CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB
{
    /// <summary>
    /// Key names for stereotype meta information: the metafile, the stereotype's ea_guid and its
    /// fully qualified name.
    /// </summary>
    internal static class StereotypeMetaInfo
    {
        public const string Metafile = "Metafile";
        public const string StereotypeEaGuid = "StereotypeEaGuid";
        public const string StereotypeFqn = "StereotypeFqn";
    }
}

namespace App.DataUtilities
{
    /// <summary>
    /// A composite format with two placeholders; string.Format given fewer than two arguments
    /// throws FormatException.
    /// </summary>
    internal static class Resources
    {
        public const string Warn_TablesTDiagram_DefaultValue = "Could not resolve the database id of '{0}' for {1}; the column keeps its default value.";
    }
}
