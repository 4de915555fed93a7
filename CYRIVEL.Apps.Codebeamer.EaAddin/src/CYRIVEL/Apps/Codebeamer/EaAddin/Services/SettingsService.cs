/*
 * Reads and writes user settings as indented JSON in the user settings file and keeps a caller's
 * UserSettings object in step with it. The update, delete and set-default methods first reload the
 * file, apply their change to that copy and save it. They then apply the same change to the object
 * the caller holds, so other servers in the file stay as stored there. Saving trims server URLs
 * and is skipped when the application data folder is missing. Basic-authentication credentials are
 * also written to or removed from the Windows Credential Manager through CredentialStoreExtended.
 */
using NLog;
using System;
using System.IO;
using App.Resources;
using AppLocations;
using CYRIVEL.Apps.Codebeamer.EaAddin.Settings;
using CYRIVEL.Apps.Codebeamer.EaAddin.Configuration;
using Newtonsoft.Json;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Services
{
    public static class SettingsService
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// Trimming changes the caller's object, and each server needs a non-null ServerUrl for
        /// Trim. Without the folder nothing is written and no error is raised; otherwise the whole
        /// file is overwritten.
        /// </summary>
        public static void SaveUserSettings(UserSettings settings)
        {
            OmitWhiteSpacesAtApi(settings);
            
            
            if (Directory.Exists(AppPaths.ApplicationDataFolder))
            {
                _logger.Debug(StringTable.SaveSettingsFileDoesExist()+AppPaths.UserSettingsFile+StringTable.FileWillBeModified());
                var json = JsonConvert.SerializeObject(settings, Formatting.Indented);
                File.WriteAllText(AppPaths.UserSettingsFile, json);
            }
        }

        public static UserSettings LoadUserSettings()
        {
            UserSettings settings;
            // Returns new default settings both when the file is missing and when its content
            // cannot be turned into settings.
            if (File.Exists(AppPaths.UserSettingsFile))
            {
                _logger.Debug(StringTable.LoadSettingsFileDoesExist()+AppPaths.UserSettingsFile+StringTable.FileWillBeModified());
                var json = File.ReadAllText(AppPaths.UserSettingsFile);
                // Only deserialization and the steps after it are guarded, so a failure to read
                // the file propagates. A null deserialization result fails on settings.ServerList
                // and is also caught here.
                try
                {
                    settings = JsonConvert.DeserializeObject<UserSettings>(json);
                    OmitWhiteSpacesAtApi(settings);
                    // MarkDefault runs after trimming and uses the DefaultServer id read from the
                    // file.
                    settings.ServerList.MarkDefault(settings.DefaultServer);
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, StringTable.SettingsFileCouldNotBeLoaded());
                    // The broken file is moved to a name built from the backup format with its
                    // path and the current tick count. The next load then finds no file and starts
                    // from defaults.
                    var backupFile = string.Format(StringTable.BackupFile(), AppPaths.UserSettingsFile, DateTime.Now.Ticks);
                    File.Move(AppPaths.UserSettingsFile, backupFile);
                    _logger.Info(StringTable.BackupFileHasBeenCreated()+backupFile+StringTable.BackupContainsWrongInformation());
                    settings = new UserSettings();
                }
            }
            else
            {
                _logger.Debug(StringTable.CreatedDefaultSettingsBecauseSettingFileDoesntExist());
                settings = new UserSettings();
            }

            return settings;
        }

        /// <summary>
        /// Trims surrounding whitespace from every server URL in place.
        /// </summary>
        private static void OmitWhiteSpacesAtApi(UserSettings settings)
        {
            foreach (var server in settings.ServerList)
            {
                server.ServerUrl = server.ServerUrl.Trim();
            }
        }

        /// <summary>
        /// Updating eaSettings with newServerSettings and saving these settings.
        /// This method is used when the user changes under "Server Options" the server properties.
        /// </summary>
        /// <param name="userSettings"> The settings which will be updated</param>
        /// <param name="server">Contains the server which will be stored.</param>
        public static void UpdateUserSettings(UserSettings userSettings, Server server)
        {
            // The alias falls back to the URL before either copy is written, so the file and
            // memory get the same alias.
            if (string.IsNullOrWhiteSpace(server.Alias))
            {
                server.Alias = server.ServerUrl;
            }
            
            UserSettings settings;

            if (File.Exists(AppPaths.UserSettingsFile))
            {
                _logger.Debug(StringTable.UpdateSettingsFileDoesExist()+AppPaths.UserSettingsFile+StringTable.FileWillBeModified());
                // Unlike LoadUserSettings, a parse error here is not caught and propagates before
                // anything is saved.
                settings = JsonConvert.DeserializeObject<UserSettings>(File.ReadAllText(AppPaths.UserSettingsFile));
                UpdateSetting(settings, server);
            }
            else
            {
                _logger.Debug(StringTable.CreatedDefaultSettingsBecauseSettingFileDoesntExist());
                // With no file, the new settings hold only this server, and it becomes the
                // default.
                settings = new UserSettings();
                _logger.Debug(StringTable.Add()+server.ServerUrl+StringTable.FileWillBeModified());
                settings.ServerList.Add(server);
                settings.DefaultServer = server.Id;
            }
            
            SaveUserSettings(settings);

            // The same Server instance is placed in both the file copy and the caller's settings.
            UpdateSetting(userSettings, server);

            if (!server.UseOpenIdConnect)
            {
                var username = string.IsNullOrEmpty(server.Credentials.Username) ? StringTable.EmptyString() : server.Credentials.Username;
                var password = string.IsNullOrEmpty(server.Credentials.Password) ? StringTable.EmptyString() : server.Credentials.Password;
                var codebeamerUrl = server.ServerUrl;

                // Only basic-authentication servers with a non-empty user name are stored in the
                // Credential Manager. A missing password is replaced by StringTable.EmptyString().
                if (username != StringTable.EmptyString())
                {
                    CredentialStoreExtended.SaveToWindowsCredentialManager(username, password, codebeamerUrl);
                }
            }
        }

        /// <summary>
        /// Matches by Id, not URL: a known id is replaced at the same list position, and an unknown
        /// one is appended. The server becomes default and gets IsDefault only when no default is
        /// set; an existing default is kept.
        /// </summary>
        private static void UpdateSetting(UserSettings settings, Server server)
        {
            var existingServer = settings.FindServerById(server.Id);
            if (existingServer == null)
            {
                _logger.Debug(StringTable.ServerAdd() + server.Id + StringTable.Url() + server.ServerUrl + StringTable.FileWillBeModified());
                settings.ServerList.Add(server);
            }
            else
            {
                _logger.Debug(StringTable.ReplaceServerSettingsWithId() + server.Id + StringTable.FileWillBeModified());
                var index = settings.ServerList.IndexOf(existingServer);
                settings.ServerList[index] = server;
            }

            if (string.IsNullOrEmpty(settings.DefaultServer))
            {
                settings.DefaultServer = server.Id;
                server.IsDefault = true;
            }
        }
        
        /// <summary>
        /// This methods deletes the server, which is incoming as parameter, from eaSetting and file.
        /// If the user has configured only one server, after this method was called there is no server anymore.
        /// If the deleted server was the default server, no default server is set anymore.
        /// </summary>
        /// <param name="settings">current user settings (eaSettings)</param>
        /// <param name="server">the server which will be deleted</param>
        public static void DeleteServerFromSettings(UserSettings settings, Server server)
        {
            // The id is captured once. Removal from both lists uses it, and the credential
            // deletion uses the passed server's URL.
            string serverId = server.Id;
            
            if (File.Exists(AppPaths.UserSettingsFile))
            {
                _logger.Debug(StringTable.DeleteServerSettingsFileDoesExist()+AppPaths.UserSettingsFile+StringTable.FileWillBeModified());
                var settingsFromFile = JsonConvert.DeserializeObject<UserSettings>(File.ReadAllText(AppPaths.UserSettingsFile));
                
                var serverToRemove = settingsFromFile.FindServerById(serverId);
                // A server missing from the file leaves the file unsaved, but the server is still
                // removed from memory below.
                if (serverToRemove == null)
                {
                    _logger.Debug(StringTable.ServerCouldNotFound()+serverId+StringTable.DoesntExistInSettings());
                }
                else
                {
                    _logger.Debug(StringTable.RemoveTheServerWithId()+serverId+StringTable.FileWillBeModified());
                    DeleteServer(settingsFromFile, serverId);
                    SaveUserSettings(settingsFromFile);
                }
            }
            else
            {
                _logger.Debug(StringTable.DeleteServerSettingsFileDoesNotExist());
            }
            
            DeleteServer(settings, serverId);
            // The Credential Manager entry for the URL is deleted whether or not the server was
            // found in either list.
            CredentialStoreExtended.DeleteWindowsCredentialManager(server.ServerUrl);
        }

        /// <summary>
        /// Removes the first server with the id. An unknown id changes nothing, including the
        /// default.
        /// </summary>
        private static void DeleteServer(UserSettings settings, string serverId)
        {
            var serverToRemove = settings.FindServerById(serverId);

            if (serverToRemove != null)
            {
                var index = settings.ServerList.IndexOf(serverToRemove);
                settings.ServerList.RemoveAt(index);
                
                // The default server needs to be reset so that at the next server import this deleted server is NOT the default anymore.
                if (settings.DefaultServer == serverToRemove.Id)
                {
                    settings.DefaultServer = StringTable.EmptyString();
                }
            }
        }

        public static void SetDefaultServer(UserSettings settings, Server server)
        {
            // Without a file only the in-memory settings change and nothing is saved.
            if (File.Exists(AppPaths.UserSettingsFile))
            {
                _logger.Debug(StringTable.EnsureDefaultServerSettingsFileDoesExist()+AppPaths.UserSettingsFile+StringTable.FileWillBeModified());
                var settingsFromFile = JsonConvert.DeserializeObject<UserSettings>(File.ReadAllText(AppPaths.UserSettingsFile));
                
                EnsureDefaultServer(server, settingsFromFile);
                SaveUserSettings(settingsFromFile);
            }
            else
            {
                _logger.Debug(StringTable.EnsureDefaultServerSettingsFileDoesNotExist());
            }
            
            EnsureDefaultServer(server, settings);

            // Runs last, so it sees the DefaultServer id just set on the caller's settings.
            settings.SetDefaultServerAsActiveServer();
        }

        /// <summary>
        /// A server not yet listed is appended first, so the default id set below refers to a
        /// server in the list. IsDefault flags are not changed here.
        /// </summary>
        private static void EnsureDefaultServer(Server defaultServer, UserSettings userSettings)
        {
            if (userSettings.FindServerById(defaultServer.Id) == null)
            {
                _logger.Debug(StringTable.ServerCouldNotFound()+defaultServer.Id+StringTable.WithUrl()+defaultServer.ServerUrl+StringTable.GetsAddedToEaSettings() );
                userSettings.ServerList.Add(defaultServer);
            }

            _logger.Debug(StringTable.DefaultServerChange()+defaultServer.ServerUrl+StringTable.NewDefaultServerIsNow()+defaultServer.Id+StringTable.Point() );
            userSettings.DefaultServer = defaultServer.Id;
        }
    }
}
