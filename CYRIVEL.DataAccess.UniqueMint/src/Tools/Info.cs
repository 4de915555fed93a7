namespace CYRIVEL.DataAccess.UniqueMint.Tools
{
    /// <summary>
    /// Meta info tags read by DiffGenerator.
    /// </summary>
    internal static class Info
    {
        /// <summary>
        /// Comma-separated names of the imported properties and ("p_"-prefixed) tags of an object.
        /// </summary>
        public const string Prop_TagNamesExist = "TagNamesExist";
    }
}
