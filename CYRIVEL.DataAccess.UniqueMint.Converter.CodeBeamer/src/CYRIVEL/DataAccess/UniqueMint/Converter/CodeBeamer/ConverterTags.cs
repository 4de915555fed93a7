using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CbKeys = CYRIVEL.DataModels.CodeBeamer.StringConstants;
using MyUml = CYRIVEL.DataModels.MyUml.StringConstants.MyUml;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.CodeBeamer
{
    /// <summary>
    /// Meta info tags and name parts the UML-to-tracker conversion reads.
    /// </summary>
    internal static class MetaInfoTags
    {
        internal const string Suppressed = "Suppressed";
        internal const string IsProxy = "IsProxy";
        internal const string Transient = "Transient";
        internal const string SourceType = "SourceType";
        internal const string CreatedFromChangeType = "CreatedFromChangeType";
        /// <summary>
        /// Prefix of the reference groups the writer turns into reference field values; the field
        /// id follows it.
        /// </summary>
        internal const string ReferencingType = "association_";
        /// <summary>
        /// Splits a reference tag name into prefix, rule and stereotypes.
        /// </summary>
        internal const string RefLinkSeprator = "|";
        /// <summary>
        /// MyUmlName of the mapped reference to the parent; its value is "name;id".
        /// </summary>
        internal const string Parent = CbKeys.Parent;
        internal const string CodeBeamerPropertySeparator = ";";
    }

    /// <summary>
    /// Tracker field names the conversion writes.
    /// </summary>
    internal static class CodeBeamerTags
    {
        internal const string Name = CbKeys.Name;
        internal const string TypeName = CbKeys.TypeName;
        /// <summary>
        /// Property of a model element that names it in a reference value.
        /// </summary>
        internal const string ReferenceName = MyUml.NAME;
    }

    /// <summary>
    /// Property namespaces of the model elements.
    /// </summary>
    internal static class MyUmlTags
    {
        internal const string Name = MyUml.MYUML;
        /// <summary>
        /// Namespace of a property mapped as "prefix:Name".
        /// </summary>
        internal const string Property = MyUml.MYUML;
    }

    /// <summary>
    /// Property namespace of the tracker objects' fields.
    /// </summary>
    internal static class PropertyTypes
    {
        internal const string Text = CbKeys.CB;
    }

    internal static class ModelDataConverter
    {
        /// <summary>
        /// Name prefix of the tags whose value is the id of a referenced element.
        /// </summary>
        internal const string RefLinkPrefix = "RefLink";
        internal static readonly Identifier NullReference = Identifier.Empty;
    }
}
