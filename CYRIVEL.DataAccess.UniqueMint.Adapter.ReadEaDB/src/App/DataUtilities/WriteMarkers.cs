namespace App.DataUtilities
{
    /// <summary>
    /// Something like an enum with specific string values.
    /// </summary>
    internal class WriteMarkers
    {
        /// <summary>
        /// Marker value that stands for the current date and time when a column is written, rather
        /// than being stored as literal text.
        /// </summary>
        internal const string WRITE_DATETIME_NOW = "##NOW##";
    }
}
