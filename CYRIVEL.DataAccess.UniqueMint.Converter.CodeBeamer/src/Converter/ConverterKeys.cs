using Keys = CYRIVEL.DataModels.CodeBeamer.StringConstants;

namespace Converter
{
    /// <summary>
    /// Names of the meta info tags, properties and mapping entries that the mapping extensions read.
    /// It derives from the hidden table Text.Strings.ConverterKeys, so ConverterKeys.StringAtN() in
    /// this namespace still reaches that table.
    /// </summary>
    internal class ConverterKeys : Text.Strings.ConverterKeys
    {
        /// <summary>
        /// Meta info tag holding the AllTypes kind of a tracker object.
        /// </summary>
        internal const string AlmType = Keys.CbType;
        /// <summary>
        /// Property namespace of the tracker objects' fields.
        /// </summary>
        internal const string ConfigPropertyGroup = Keys.CB;
        /// <summary>
        /// Prefix of the reference groups the reader makes from reference fields.
        /// </summary>
        internal const string CbRefPrefix = Keys.FieldReferencePrefix;
        /// <summary>
        /// Meta info tag holding the UML type of a model element.
        /// </summary>
        internal const string CodeBeamerItemType = CYRIVEL.DataAccess.UniqueMint.Converter.CodeBeamer.StringConstants.UmlType;
        /// <summary>
        /// Mapping entry naming the kind on each side of a rule (tracker item kind, UML type).
        /// </summary>
        internal const string CodeBeamerTrackerId = "_objectType";
        /// <summary>
        /// Mapping entry naming a stereotype the model element must carry.
        /// </summary>
        internal const string Stereotypes = "_stereotype";
        /// <summary>
        /// Mapping entry naming the tracker field that takes a link.
        /// </summary>
        internal const string CodeBeamerType = "_linkField";
        internal const string DefaultString = "";
    }
}
