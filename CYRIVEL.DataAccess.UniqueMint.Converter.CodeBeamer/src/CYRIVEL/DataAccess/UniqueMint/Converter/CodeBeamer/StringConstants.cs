/*
 * Keeps compile-time key strings and separator characters in one class; only
 * CreatedByCodeBeamerConversion is public, and the rest are visible only inside this assembly.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Converter.CodeBeamer
{
    public class StringConstants
    {
        /// <summary>
        /// As a public const, its value is compiled into referencing assemblies, which must be
        /// rebuilt if it changes.
        /// </summary>
        public const string CreatedByCodeBeamerConversion = "CreatedByCodeBeamerConversion";
        internal const string ImportedValues = "ImportedValues";
        internal const string IsConnectorEnd = "IsConnectorEnd";
        internal const string IsSurrogate = "IsSurrogate";
        internal const string Pos = "Pos";
        internal const string SourceConnectorEnd = "SourceConnectorEnd";
        internal const string TargetConnectorEnd = "TargetConnectorEnd";
        /// <summary>
        /// Lowercase, unlike bool.TrueString ("True").
        /// </summary>
        internal const string TrueString = "true"; 
        internal const string UmlType = "UmlType";
        internal const string model_guid = "model_guid";
        internal const char NameGuidSeparator = ';';
        internal const char PropNamespaceNameSeparator = ':';
    }
}
