/*
 * Moves a legacy credential store file from the application data folder into the user settings.
 * MigrateCredentialStore reads and deletes the old file, saves its password, if any, in the
 * Windows Credential Manager and returns the stored Codebeamer URL.
 * MigrateOldSettingsToUserSetting then adds a basic-authentication server for that URL unless one
 * with that URL is already listed, and saves the settings.
 */
using NLog;
using System;
using System.IO;
using App.Resources;
using AppLocations;
using CYRIVEL.Apps.Codebeamer.EaAddin.Settings;
using CYRIVEL.Apps.Codebeamer.EaAddin.Configuration;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Services
{
    /// <summary>
    /// Move settings from old versions to the user settings
    /// </summary>
    public static class MigrationService
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private static string CredentialStore = StringTable.CredentialStore();

        /// <summary>
        /// Every exception is logged as a warning and turned into the empty-string result, so
        /// callers see no failure. The file is deleted before the credentials are saved.
        /// </summary>
        private static string MigrateCredentialStore()
        {
            try
            {
                var oldSettingsFile = Path.Combine(AppPaths.ApplicationDataFolder, CredentialStore);
                if (!File.Exists(oldSettingsFile))
                {
                    return StringTable.EmptyString();
                }

                var oldStoreContent = File.ReadAllText(oldSettingsFile);
                var oldStore = CredentialStoreExtended.LoadFromString(oldStoreContent);
                _logger.Info(StringTable.CredentialStoreOldSettingsWillBeDeleted());
                File.Delete(oldSettingsFile);

                // Without a password only the URL is carried over, and the user name is dropped.
                if (string.IsNullOrEmpty(oldStore.Password))
                {
                    return oldStore.CodebeamerUrl;
                }
                
                CredentialStoreExtended.SaveToWindowsCredentialManager(oldStore.Username, oldStore.Password,
                    oldStore.CodebeamerUrl);
                _logger.Info(StringTable.OldCredentialStoreWillBeMigratedToTheWindowsCredentialManager());

                return oldStore.CodebeamerUrl;
            }
            catch (Exception ex)
            {
                _logger.Warn(ex, StringTable.CredentialStoreCouldNotBeMigrated());
                return StringTable.EmptyString();
            }
        }

        public static void MigrateOldSettingsToUserSetting(UserSettings userSettings)
        {
            var oldCredentialStoreServer = MigrateCredentialStore();
            // A blank result covers both "no old file" and "migration failed", and leaves the
            // settings unchanged.
            if (string.IsNullOrWhiteSpace(oldCredentialStoreServer))
            {
                return;
            }

            var defaultServer = userSettings.FindServerByUrl(oldCredentialStoreServer);
            // A server already listed with this URL means nothing is added, and the settings are
            // not saved.
            if (defaultServer != null)
            {
                return;
            }


            var newServer = new Server
            {
                ServerUrl = oldCredentialStoreServer,
                Alias = oldCredentialStoreServer,
                UseOpenIdConnect = false,
            };

            userSettings.ServerList.Add(newServer);
            // The new server becomes the default only when no default is set yet.
            if (string.IsNullOrEmpty(userSettings.DefaultServer))
            {
                userSettings.DefaultServer = newServer.Id;
            }
            SettingsService.SaveUserSettings(userSettings);
            _logger.Info(StringTable.OldCredentialStoreMigrated());
        }
    }
}
