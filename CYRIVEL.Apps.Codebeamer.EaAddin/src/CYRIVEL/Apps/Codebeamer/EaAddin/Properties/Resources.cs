/*
 * Exposes fixed folder and file names and back-end start texts as static read-only properties,
 * each returning a constant string literal.
 */
namespace CYRIVEL.Apps.Codebeamer.EaAddin.Properties
{
    /// <summary>
    /// The add-in's plain resources: folder and file names under the application data folders and the texts of the
    /// back-end start.
    /// </summary>
    internal class Resources
    {
        internal static string Licenses => "Licenses";
        internal static string MelteBex => "MelteBex";
        internal static string Mapping => "Mapping";
        /// <summary>
        /// Name under which the add-in is identified.
        /// </summary>
        internal static string EaAddInName => "LemonTree.Connect.codebeamer";
        internal static string DiagramImages => "DiagramImages";
        /// <summary>
        /// Full file name including its extension, unlike the folder names above.
        /// </summary>
        internal static string UserSettings => "UserSettings.json";
        /// <summary>
        /// The extension is given without a leading dot.
        /// </summary>
        internal static string JpgFileExtension => "jpg";

        /// <summary>
        /// The trailing space separates the label from the path appended after it.
        /// </summary>
        internal static string BackendFilePath => "Backend file path: ";
        internal static string BackendFileNotFoundHint => "The backend executable was not found next to the add-in.";
        /// <summary>
        /// {0} takes the line reported by the back end.
        /// </summary>
        internal static string BackendLogMessage => "Backend: {0}";
        internal static string BackendNotStartedInTime => "The backend did not report its port in time.";
        internal static string StartingGrpc => "Starting gRPC channel to the backend.";
        internal static string RelayStopping => "Stopping the backend.";
        internal static string RelayForceShutdownFailed => "Stopping the backend failed.";
    }
}
