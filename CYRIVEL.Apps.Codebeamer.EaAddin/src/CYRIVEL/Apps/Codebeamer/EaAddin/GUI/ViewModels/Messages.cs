/*
 * Holds the English texts of these dialogs as compile-time constants, grouped by a prefix naming
 * the dialog they belong to. Entries that contain {0} are format strings, and the others are used
 * as they stand.
 */
namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels
{
    /// <summary>
    /// Texts of the server settings, type mapping and update dialogs.
    /// </summary>
    internal static class Messages
    {
        /// <summary>
        /// Text of the placeholder entry that stands before any real choice in a selection list.
        /// </summary>
        internal const string App_AddItemDefaultSelect = "<Select>";

        internal const string ServerSettings_CheckingServerVersion = "Checking the codebeamer server version.";
        /// <summary>
        /// The {0} placeholder takes the duplicated server URL, so this text needs one format
        /// argument.
        /// </summary>
        internal const string ServerSettings_ErrorDuplicateAlias = "A server with this URL already exists: {0}.";
        internal const string ServerSettings_ErrorDuplicateServerHeader = "Duplicate server";
        internal const string ServerSettings_ErrorDuplicateServerDetails = "Each server URL can be configured once.";
        internal const string ServerSettings_HelpPageHyperlinkMessage = "Open the help page";
        internal const string ServerSettings_InvalidUrl = "The URL is not a valid codebeamer server address.";
        /// <summary>
        /// The header and question header have the same text, but they are separate constants, so
        /// either can change without affecting the other.
        /// </summary>
        internal const string ServerSettings_MessageBoxHeader = "codebeamer server settings";
        internal const string ServerSettings_QuestionHeader = "codebeamer server settings";
        internal const string ServerSettings_QuestionReminder = "The changes are not saved yet. Save them now?";
        internal const string ServerSettings_RemoveServerInformation = "The server was removed.";
        internal const string ServerSettings_RemoveServerQuestion = "Remove the selected server?";
        internal const string ServerSettings_RetinaInstance = "Retina instance";
        internal const string ServerSettings_RetinaInstanceDetected = "Retina instance detected.";
        internal const string ServerSettings_SupportedServerDetected = "Supported codebeamer server detected.";
        internal const string ServerSettings_TooltipOpenUrl = "Open the URL in the browser";
        /// <summary>
        /// The leading space lets this be appended straight after a version text, for example "7.0
        /// (not supported)".
        /// </summary>
        internal const string ServerSettings_UnsupportedVersionSuffix = " (not supported)";
        internal const string ServerSettings_ValidUrlDefault = "The server was saved.";
        /// <summary>
        /// {0} takes the name or URL of the server that became the default.
        /// </summary>
        internal const string ServerSettings_ValidUrlSelectedAsDefaultFormat = "{0} is now the default server.";
        internal const string ServerSettings_ValidatingUrl = "Validating the server URL.";
        /// <summary>
        /// The trailing space separates the prefix from the version number appended after it.
        /// </summary>
        internal const string ServerSettings_VersionPrefix = "codebeamer version: ";

        internal const string TypeMapping_EditTitle = "Edit type mapping";
        internal const string TypeMapping_NewTitle = "New type mapping";

        internal const string UpdateAvailable_Title = "Update available";
        /// <summary>
        /// {0} takes the version number offered for download.
        /// </summary>
        internal const string UpdateAvailable_ButtonTextFormat = "Download version {0}";
    }
}
