namespace CYRIVEL.DataModels.MyUml
{
    /// <summary>
    /// Tokens of qualified stereotype and tagged value names (Profile::Stereotype::Tag).
    /// </summary>
    public static class KeyWords
    {
        public const string Empty = "";

        public const string TaggedValueWithStereotypeSeparator = "::";

        /// <summary>
        /// Matches the profile and stereotype part of a qualified name, up to and including the
        /// last separator.
        /// </summary>
        public const string ProfileAndStereotypeNameWithTvSeparator = "^.*" + TaggedValueWithStereotypeSeparator;
    }
}
