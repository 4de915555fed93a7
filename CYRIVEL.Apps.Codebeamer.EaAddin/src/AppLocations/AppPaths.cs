/*
 * Builds, once per process, the file-system locations the add-in uses and publishes them through
 * static properties. Initialize creates the per-user application data folder and its diagram
 * images subfolder. If creating either fails, the error is logged rather than thrown. It then
 * derives the settings file, the licenses folder and two mapping folders by combining paths,
 * without creating them. IsInitialized is set only at the end, and RemoteControl's constructor
 * calls Initialize while it is still false.
 */
using System;
using System.IO;
using System.Reflection;
using NLog;

namespace AppLocations
{
    internal class AppPaths
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Machine-wide base under the common application data folder; it stays empty until
        /// Initialize runs and is used only to derive MappingBaseAdditionalFolder.
        /// </summary>
        private static string _programDataBaseDir = string.Empty;
        private static string _executingAssemblyLocation;

        public static bool IsInitialized { get; private set; }

        public static string ExecutingAssemblyLocationDir { get; private set; }
        public static string ApplicationDataFolder { get; private set; }
        public static string LicensesFolder { get; private set; }
        public static string DiagramImagesFolder { get; private set; }

        public static string MappingBaseFolder { get; private set; }

        public static string MappingBaseAdditionalFolder { get; private set; }

        public static string UserSettingsFile { get; private set; }

        private static class FolderNames
        {
            public static string Licenses => CYRIVEL.Apps.Codebeamer.EaAddin.Properties.Resources.Licenses;
            public static string MelteBex => CYRIVEL.Apps.Codebeamer.EaAddin.Properties.Resources.MelteBex;
            public static string Mapping => CYRIVEL.Apps.Codebeamer.EaAddin.Properties.Resources.Mapping;
            public static string ApplicationName => CYRIVEL.Apps.Codebeamer.EaAddin.Properties.Resources.EaAddInName;
            public static string DiagramImages => CYRIVEL.Apps.Codebeamer.EaAddin.Properties.Resources.DiagramImages;
        }

        private static class FileNames
        {
            public static string UserSettings => CYRIVEL.Apps.Codebeamer.EaAddin.Properties.Resources.UserSettings;
        }

        public static void Initialize()
        {
            try
            {
                // Per-user base: roaming application data, then the MelteBex resource name, then
                // the add-in name; every other per-user path below is combined from this value, so
                // it must be assigned first.
                ApplicationDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), FolderNames.MelteBex, FolderNames.ApplicationName);
                if (!Directory.Exists(ApplicationDataFolder))
                {
                    Directory.CreateDirectory(ApplicationDataFolder);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "can not create folder " + ApplicationDataFolder);
            }

            try
            {
                // Combined after the parent step because it nests inside ApplicationDataFolder; a
                // failure here is logged and the remaining paths are still assigned.
                DiagramImagesFolder = Path.Combine(ApplicationDataFolder, FolderNames.DiagramImages);
                if (!Directory.Exists(DiagramImagesFolder))
                {
                    Directory.CreateDirectory(DiagramImagesFolder);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "can not create folder " + DiagramImagesFolder);
            }

            UserSettingsFile = Path.Combine(ApplicationDataFolder, FileNames.UserSettings);
            LicensesFolder = Path.Combine(ApplicationDataFolder, FolderNames.Licenses);
            // Mapping files come from two places: the Mapping folder next to the add-in assembly
            // and a second Mapping folder under this machine-wide base.
            _programDataBaseDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), FolderNames.MelteBex, FolderNames.ApplicationName);
            _executingAssemblyLocation = Assembly.GetExecutingAssembly().Location;
            ExecutingAssemblyLocationDir = Path.GetDirectoryName(_executingAssemblyLocation);

            MappingBaseFolder = Path.Combine(ExecutingAssemblyLocationDir, FolderNames.Mapping);
            MappingBaseAdditionalFolder = Path.Combine(_programDataBaseDir, FolderNames.Mapping);

            IsInitialized = true;
        }
    }
}
