using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint.Parser
{
    /// <summary>
    /// Property namespaces, property names and values of the objects the repository builds itself
    /// (the built-in profile and the owner-less dummy object of each read).
    /// </summary>
    internal static class XmiConstants
    {
        public const string NsUml = "MyUml";
        public const string NsExtension = "MyUmlExt";
        public const string NsUniqueMint = "UniqueMint";

        /// <summary>
        /// Group name of the reference from an element to its owner.
        /// </summary>
        public const string OwningReferenceGroup = ReferenceConstant.OWNER;

        public const string NameProperty = "Name";
        public const string AliasProperty = "Alias";
        public const string VisibilityProperty = "Visibility";
        public const string NotesProperty = "Notes";
        public const string StereotypeProperty = "Stereotype";

        public const string VisibilityPublic = "Public";
        public const string ProfileStereotype = "profile";

        /// <summary>
        /// Set on the dummy owner of a read, whose roots are the read model's top elements.
        /// </summary>
        public const string FragmentModePropertyId = "FragmentMode";
        public const string FragmentModeOn = "true";
    }
}
