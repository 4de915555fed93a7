using CYRIVEL.Apps.Codebeamer.EaAddin.Update;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Properties
{
    /// <summary>
    /// The update check's feed address, the query keys it sends and its log texts.
    /// </summary>
    internal class UpdateResources
    {
        internal static string UpdateFileUrl => UpdateConfiguration.UpdateUrl;
        internal static string UserAgent => "LemonTree.Connect.codebeamer";
        internal static string VersionParameter => "version";
        internal static string EaParameter => "ea";
        internal static string TempFolderFailed => "Reading the installed version failed.";
        internal static string InfoPositingFailed => "Fetching the update information failed.";
    }
}
