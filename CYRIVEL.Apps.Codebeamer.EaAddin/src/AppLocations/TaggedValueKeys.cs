namespace AppLocations
{
    /// <summary>
    /// Names of the tagged values the back end writes on synchronised elements.
    /// </summary>
    internal static class TaggedValueKeys
    {
        // The codebeamer item id of an element (EnterpriseArchitectWrapper writes "cb_id").
        internal const string CbIssueId = "cb_id";
    }
}
