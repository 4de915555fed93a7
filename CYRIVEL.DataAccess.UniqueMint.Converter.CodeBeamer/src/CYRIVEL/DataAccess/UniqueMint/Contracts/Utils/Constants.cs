using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CbKeys = CYRIVEL.DataModels.CodeBeamer.StringConstants;
using ConversionKeys = CYRIVEL.DataAccess.UniqueMint.Converter.CodeBeamer.StringConstants;
using MyUml = CYRIVEL.DataModels.MyUml.StringConstants.MyUml;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts.Utils
{
    /// <summary>
    /// Names and texts the tracker-to-UML conversion uses: tags, property names and namespaces,
    /// reference groups and fixed identifiers.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Names on the tracker objects the reader builds.
        /// </summary>
        internal static class Converter
        {
            /// <summary>
            /// Property namespace of the tracker objects' fields.
            /// </summary>
            internal const string PropertyValue = CbKeys.CB;
            /// <summary>
            /// The name field's id: the reader keys a field by its id from FieldNameToId.
            /// </summary>
            internal const string PropertyName = "3";
            internal const string ObjectVersionNumber = CbKeys.Version;
            /// <summary>
            /// Meta info tag of a tracker object holding its item id.
            /// </summary>
            internal const string OriginatorName = CbKeys.cb_id;
            /// <summary>
            /// Tag of a model element holding the item id it came from.
            /// </summary>
            internal const string ObjectName = CbKeys.cb_id;
            /// <summary>
            /// Meta info tag listing, comma-separated, the properties and ("T:" prefixed) tags that
            /// came from the tracker.
            /// </summary>
            internal const string AppliedExternalProperties = ConversionKeys.ImportedValues;
        }

        /// <summary>
        /// Names on the model elements the conversion builds.
        /// </summary>
        internal static class ToUmlConverter
        {
            /// <summary>
            /// Property namespace of the UML properties.
            /// </summary>
            internal const string PropertyValue = MyUml.MYUML;
            /// <summary>
            /// Namespace of a property mapped as "Prefix:Name".
            /// </summary>
            internal const string QualifiedPropertyValue = MyUml.MYUML;
            internal const string PropertyName = MyUml.NAME;
            internal const string PropertyIsNavigable = MyUml.IS_NAVIGABLE;
            internal const string PropertyAggregation = MyUml.AGGREGATION_KIND;
            /// <summary>
            /// Mapping entry naming the kind on each side of a rule.
            /// </summary>
            internal const string PropertyType = "_objectType";
            /// <summary>
            /// Tracker field that holds an exported element's UML type.
            /// </summary>
            internal const string ExternalPropertyName = CbKeys.TypeName;
            /// <summary>
            /// Keys of the value converters (MyUmlName of the mapped property).
            /// </summary>
            internal const string PropertyLastChange = "LastChange";
            internal const string PropertyVersionDate = "VersionDate";

            internal const string Version = CbKeys.Version;
            internal const string Description = CbKeys.Description;
            internal const string AppliedTaggedValuePrefix = "T:";
            internal const string AppliedExternalPropertyVersionNumber = AppliedTaggedValuePrefix + Version;
            internal const string AppliedExternalPropertyDescription = AppliedTaggedValuePrefix + Description;
            /// <summary>
            /// MyUmlName of the mapped reference to another item; its value is "name;id".
            /// </summary>
            internal const string AppliedExternalPropertyReference = CbKeys.Parent;

            internal const string ClientReference = ReferenceConstant.OWNER;
            internal const string SourceReference = ReferenceConstant.SOURCE;
            internal const string TargetReference = ReferenceConstant.TARGET;
            internal const string ReferenceTypeReference = ReferenceConstant.TYPE;
            internal const string ReferenceTargetReference = ReferenceConstant.CONNECTED_OBJECT;
            internal const string MemberEndReference = ReferenceConstant.SOURCE_CONNECTOR_END_OWNER;
            internal const string NavigableEndReference = ReferenceConstant.TARGET_CONNECTOR_END_OWNER;

            /// <summary>
            /// Seeds of the association end ids.
            /// </summary>
            internal const string SourceEnd = "SourceEnd";
            internal const string TargetEnd = "TargetEnd";

            internal const string IsAssociationEndInformationTag = "IsAssociationEnd";
            internal const string IsDirtyModelInformationTag = "IsDirty";
            internal const string PlaceholderTypeInformationTag = "PlaceholderType";
            internal const string ExternalReferencePlaceholder = "ExternalReference";

            /// <summary>
            /// Fixed ids of the implicit model root and of the model holding the placeholders.
            /// </summary>
            internal const string ImplicitModelRootObject = "ImplicitModelRoot";
            internal const string AliasModelElement = "ExternalReferencesModel";
            internal const string ExternalReferencesModelElementName = "External References";
        }

        internal static class Exporter
        {
            internal const string RootPackageString = "Model";
        }

        internal static class Exceptions
        {
            internal const string ConverterFailedToResolveMappingRuleForObject = "No mapping rule found for {0}.";
            internal const string ConverterFailedToConvertToMyUmlInstanceOf = "Cannot convert to the UML type {0}.";
        }

        internal static class Strings
        {
            internal const string Empty = "";
            internal const string Comma = ",";
            internal const string True = "true";
        }
    }
}
