using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint.Extensions
{
    /// <summary>
    /// Reference groups, property names and namespaces with which stereotypes are applied and
    /// looked up (IntermediateObject_UmlAndModelReaderOrientedExtensions).
    /// </summary>
    internal static class StereotypeNames
    {
        /// <summary>Owner of an element.</summary>
        public const string Owner = ReferenceConstant.OWNER;
        /// <summary>Every stereotype applied to an element.</summary>
        public const string StereotypeApplication = ReferenceConstant.STEREOTYPE_APPLICATION;
        /// <summary>The primary stereotype of an element.</summary>
        public const string PrimaryStereotype = ReferenceConstant.PRIMARY_STEREOTYPE;

        /// <summary>Tag holding the primary stereotype's name (read by the facade's StereotypeString).</summary>
        public const string Stereotype = "EA Specifics 1.0::StereotypeString";

        public const string Namespace = "MyUml";
        public const string UmlNamespace = "MyUmlExt";

        public const string NameProperty = "Name";
        public const string FullQualifiedNameProperty = "StereotypeFullQualifiedName";
        public const string QualifiedNameProperty = "QualifiedName";
        public const string StereotypeNameProperty = "StereotypeName";
        public const string NamespaceStringProperty = "NamespaceString";
        public const string VisibilityProperty = "Visibility";
        public const string GuidProperty = "Guid";
        public const string DocumentationProperty = "Documentation";
        public const string AliasProperty = "Alias";

        /// <summary>The value of a property that is missing.</summary>
        public const string MissingValue = "";

        /// <summary>
        /// A stereotype is identified by its qualified name in braces ("{Profile::Stereotype}").
        /// </summary>
        public const string StereotypeIdStart = "{";
        public const string StereotypeIdEnd = "}";
        public const string ProfileSeparator = Constants.ProfileSeparator;

        /// <summary>
        /// Names starting with this apply a profile, not a stereotype, and are never primary.
        /// </summary>
        public const string ProfilesRoot = "Profile" + Constants.ProfileSeparator;
    }

    internal static class Constants
    {
        /// <summary>
        /// Separates profile and stereotype in a qualified stereotype name.
        /// </summary>
        public const string ProfileSeparator = "::";
    }

    /// <summary>
    /// Log texts of ModelReaderExtensions.
    /// </summary>
    internal static class Strings
    {
        public const string FindUnreferencedElements_null_model_reader = "FindUnreferencedElements: no model reader given.";
        public const string FindUnreferencedElements_no_object_for_root_element = "FindUnreferencedElements: the model holds no object for the root element.";
        public const string FindUnreferencedElements_no_elements_for_the_root = "FindUnreferencedElements: no elements below the root {0}.";
        public const string ModelReaderExtensions_CachedElementsFlow_thread_name = "CachedElementsFlow";
        public const string ModelReaderExtensions_AllElements_duplicate_identifier = "The identifier {0} was reached more than once.";
    }
}
