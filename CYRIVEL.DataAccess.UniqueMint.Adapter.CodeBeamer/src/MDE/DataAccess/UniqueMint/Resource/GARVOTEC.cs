namespace MDE.DataAccess.UniqueMint.Resource
{
    /// <summary>
    /// Hidden error texts of the writer (format strings taking the tracker id). Their bytes are not
    /// in this repository: the accessors only read their cache slot, which nothing fills.
    /// </summary>
    internal static class GARVOTEC
    {
        /// <summary>
        /// One slot per accessor; left unassigned.
        /// </summary>
        internal static string[] CachedStrings;

        public static string CB_FIELDS_NOT_FOUND => CachedStrings[0];
        public static string PARSE_TRACKER_FIELDS_ERROR => CachedStrings[1];
    }
}
