namespace CYRIVEL.DataAccess.UniqueMint
{
    public static class UniqueMintConstants
    {
        /// <summary>
        /// Identifier of the object of the repository's empty model.
        /// </summary>
        public const string ModelsObject = "Models";

        public const string DummyOwnerGuidSeed = "DummyOwner";

        public const string BuiltInProfileGuidSeed = "BuiltInProfile";
        public const string BuiltInProfileName = "Built-in Profile";

        /// <summary>
        /// Meta info tag and value of the profile objects that are put under the built-in profile.
        /// </summary>
        public const string ProfileInfoTag = "ProfileKind";
        public const string ProfileInfoTagValue = "Profile";
    }

    /// <summary>
    /// Schemes a repository is created for (IntermediateRepositoryFactory).
    /// </summary>
    internal static class Scheme
    {
        /// <summary>
        /// The scheme of the back end's repositories: the model injections are added for it.
        /// </summary>
        public const string SatReader = "MyUml";
        public const string SatClipboard = "MyUmlClipboard";
    }

    /// <summary>
    /// Keys of the settings read through UniqueMintSettingsManager.
    /// </summary>
    internal static class UniqueMintSettings
    {
        public const string ReplicateCreated = "UniqueMint.ReplicateCreated";
    }

    /// <summary>
    /// Values of the origin of model artefacts.
    /// </summary>
    internal static class UmlArtefactOrigin
    {
        public const string Internal = "Internal";
    }
}
