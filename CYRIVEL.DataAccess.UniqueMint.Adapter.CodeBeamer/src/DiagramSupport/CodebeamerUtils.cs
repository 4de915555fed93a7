namespace DiagramSupport
{
    internal static class CodebeamerUtils
    {
        /// <summary>
        /// Name of the tracker's status field (key of the status field in TrackerFieldsParser.FieldNameToId).
        /// </summary>
        internal const string CB_TRACKER_STATE_NAME = "Status";
    }
}
