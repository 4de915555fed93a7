namespace App.DataUtilities {

    /// <summary>
    /// Enum class for the DBProviders to enforce the correct naming style.
    /// </summary>
    internal static class EaDbConstants {
        //  Field Declarations:

        /// <summary>
        /// Type for connection to a Enterprise Architect SQLite or MySql database.
        /// </summary>
        internal const string EADB = "EADB";
    }
}
