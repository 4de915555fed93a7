/*
 * Backs a server settings window that holds the stored server list, a selected server, an editable
 * copy of it, and child view models for username/password and OpenID Connect input. Selecting a
 * server loads its copy into the UI fields and child view models. Saving builds a Server from
 * those fields, rejects a URL already used by another server, writes through SettingsService and
 * then updates or adds the list entry. Changing the selection or closing compares the UI with the
 * selected server and offers to save first. Instances come from Create, which supplies the
 * settings the commands depend on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using CYRIVEL.Apps.Codebeamer.EaAddin.Features;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;
using CYRIVEL.Apps.Codebeamer.EaAddin.Services;
using NLog;
using Telerik.Windows.Controls;
using Server = CYRIVEL.Apps.Codebeamer.EaAddin.Settings.Server;
using CYRIVEL.Apps.Codebeamer.EaAddin.Settings;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels
{
    /// <summary>
    /// Commands read AllowMultiServerConfiguration, ServerUrl and SelectedServer for their
    /// CanExecute state, so setters that change these call RaiseCanExecuteChanged.
    /// </summary>
    public class ServerConfigurationViewModel : ViewModelBase
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Raised when the user provided new username and password must be validated. The provided server contains them.
        /// </summary>
        public event Action<Server> ValidateCredentials;

        /// <summary>
        /// Password control handed over by the username/password view's Loaded event; the password
        /// is pushed into it directly on each selection change.
        /// </summary>
        private RadPasswordBox _passwordBox;

        private UsernamePasswordViewModel _usernamePasswordViewModel;
        private OpenIdConnectViewModel _openIdConnectViewModel;

        /// <summary>
        /// Commands are created before anything else, because the child view model setup and later
        /// property setters refresh their CanExecute state.
        /// </summary>
        public ServerConfigurationViewModel()
        {
            OpenLinkCommand = new DelegateCommand(OpenLink);
            CloseWindowCommand = new DelegateCommand(CloseWindow);
            SaveCurrentCommand = new DelegateCommand(SaveCurrent, HasSelectionOrServerUrl);
            NewServerCommand = new DelegateCommand(NewServer, IsMultiServerConfigurationEnabled);
            RemoveServerCommand = new DelegateCommand(RemoveServer, HasMultipleServers);
            SetDefaultCommand = new DelegateCommand(SetDefault, CanSetDefault);

            AuthenticationModes = new ObservableCollection<string>();

            UsernamePasswordViewModel = UsernamePasswordViewModel.Create(string.Empty);
            // These handlers stay attached for the window's lifetime because later selection
            // changes copy values into these same child instances with From instead of replacing
            // them.
            UsernamePasswordViewModel.TestConnection += TestConnection;
            UsernamePasswordViewModel.Loaded += OnPasswordBoxLoaded;

            OpenIdConnectViewModel = OpenIdConnectViewModel.Create(null);
            OpenIdConnectViewModel.StatusUpdate += OnStatusMessageChanged;
        }

        /// <summary>
        /// Set by Create from the feature service.
        /// </summary>
        public bool AllowOpenIdConnect { get; internal set; }
        /// <summary>
        /// Gates NewServerCommand, RemoveServerCommand and SetDefaultCommand through their
        /// CanExecute methods.
        /// </summary>
        public bool AllowMultiServerConfiguration { get; internal set; }

        public DelegateCommand OpenLinkCommand { get; }

        public DelegateCommand CloseWindowCommand { get; }
        public DelegateCommand SaveCurrentCommand { get; }

        public DelegateCommand NewServerCommand { get; }

        public DelegateCommand RemoveServerCommand { get; }

        public DelegateCommand SetDefaultCommand { get; }

        private void RaiseValidateCredentials(Server server)
        {
            ValidateCredentials?.Invoke(server);
        }

        public string HelpPageHyperlinkMessage => Messages.ServerSettings_HelpPageHyperlinkMessage;

        public string OpenUrlTooltip => Messages.ServerSettings_TooltipOpenUrl;

        public UsernamePasswordViewModel UsernamePasswordViewModel
        {
            get
            {
                return _usernamePasswordViewModel;
            }
            set
            {
                SetProperty(ref _usernamePasswordViewModel, value, nameof(UsernamePasswordViewModel));
            }
        }

        public OpenIdConnectViewModel OpenIdConnectViewModel
        {
            get
            {
                return _openIdConnectViewModel;
            }
            set
            {
                SetProperty(ref _openIdConnectViewModel, value, nameof(OpenIdConnectViewModel));
            }
        }

        public ObservableCollection<Server> ServerList
        {
            get => _serverList;
            set => SetProperty(ref _serverList, value, nameof(ServerList));
        }

        /// <summary>
        /// Working copy that the UI edits; the persisted SelectedServer only changes when
        /// SaveCurrent succeeds.
        /// </summary>
        public Server SelectedServerCopy
        {
            get
            {
                return _selectedServerCopy;
            }
            set
            {
                SetProperty(ref _selectedServerCopy, value, nameof(SelectedServerCopy));
            }
        }

        /// <summary>
        /// Leaving a non-null selection while _checkHasChanged is true first runs the
        /// unsaved-changes check. That check may call SaveCurrent, which sets this property again
        /// with the flag cleared, before the new value is stored.
        /// </summary>
        public Server SelectedServer
        {
            get => _selectedServer;
            set
            {
                if (_selectedServer != null && _checkHasChanged)
                {
                    ServerChanged();
                }

                if (SetProperty(ref _selectedServer, value, nameof(SelectedServer)))
                {
                    // Create a copy of the selected server
                    // This copy will be edited and if the user decides to save the changes, the original server will be updated with those changes
                    SelectedServerCopy = SelectedServer?.Copy() ?? new Server();
                    // ServerUrl is set after the copy exists because its setter also passes the
                    // URL on to both child view models.
                    ServerUrl = SelectedServerCopy.ServerUrl;
                    ServerAlias = SelectedServerCopy.Alias;
                    // The SelectedAuthenticationMode setter writes UseOpenIdConnect back into the
                    // copy that was just created.
                    SelectedAuthenticationMode = SelectedServerCopy.UseOpenIdConnect ? AuthenticationMode.OpenIdConnect : AuthenticationMode.UserPassword;

                    // Update other view models accordingly
                    var userPasswordViewModel = UsernamePasswordViewModel.Create(SelectedServerCopy.ServerUrl);
                    // Values are copied into the existing child instance rather than assigning a
                    // new one, so the event handlers attached in the constructor keep working.
                    this.UsernamePasswordViewModel.From(userPasswordViewModel);

                    // The password box may not have raised Loaded yet; when it does,
                    // OnPasswordBoxLoaded gives the new box the value held by any earlier box.
                    if (_passwordBox != null)
                    {
                        _passwordBox.Password = userPasswordViewModel.Password;
                    }

                    var openIdConnectViewModel = OpenIdConnectViewModel.Create(SelectedServerCopy);
                    this.OpenIdConnectViewModel.From(openIdConnectViewModel);

                    // Messages from testing the previous server would be misleading for the new
                    // selection, so both are cleared.
                    StatusMessage = string.Empty;
                    VersionMessage = string.Empty;
                }

                this.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Handles the changing of the server on the UI. Ensures that the user not intentionally changing the server is able to see the unsaved data and keep his changes.
        /// Checks if there is a difference between the server described on the UI and the selected server.
        /// If the changes were not saved asks the user to confirm action to avoid unintentional deletion.
        /// </summary>
        private void ServerChanged()
        {
            // Builds a fresh Server from the UI fields without touching SelectedServerCopy.
            var actual = SaveCopyOnUi();

            if (SelectedServer != null)
            {
                var credentials = new UserCredentials();
                // Reloads the stored credentials for the URL, so a password typed into the UI is
                // compared with the saved one.
                SelectedServer.Credentials = credentials.FromCredentialManager(SelectedServer.ServerUrl);
            }

            // Asks only when the content differs and a URL is entered, so leaving a blank new
            // entry never prompts. Answering yes saves the UI state through SaveCurrent, whose
            // argument is ignored.
            if (HasNoValidRemembrance(actual, SelectedServer) && HasSelectionOrServerUrl(null))
            {
                if (CustomMessageBox.ShowQuestion(Messages.ServerSettings_QuestionReminder, Messages.ServerSettings_QuestionHeader, string.Empty, string.Empty) == CustomMessageWindowResult.Yes)
                {
                    this.SaveCurrent(SelectedServer);
                }
            }
        }

        /// <summary>
        /// True when the server built from the UI differs in content from the selected server.
        /// </summary>
        private bool HasNoValidRemembrance(Server actual, Server ui)
        {
            return !actual.IsContentEqual(ui);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value, nameof(Title));
        }

        /// <summary>
        /// The setter refreshes the commands even when SetProperty reports no change.
        /// </summary>
        public string DefaultServerId
        {
            get => _defaultServerId;
            set
            {
                SetProperty(ref _defaultServerId, value, nameof(DefaultServerId));
                this.RaiseCanExecuteChanged();
            }
        }

        public string ServerUrl
        {
            get => _serverUrl;
            set
            {
                // Both child view models need the URL, the username/password one for credential
                // lookup and testing and the OpenID one for its endpoints, so it is forwarded on
                // every set.
                SetProperty(ref _serverUrl, value, nameof(ServerUrl));
                UsernamePasswordViewModel.ServerUrl = ServerUrl;
                OpenIdConnectViewModel.ServerUrl = ServerUrl;
                this.RaiseCanExecuteChanged();
            }
        }

        public string ServerAlias
        {
            get => _serverAlias;
            set
            {
                SetProperty(ref _serverAlias, value, nameof(ServerAlias));
            }
        }

        public string StatusMessage
        {
            get => _statusMessage;
            set
            {
                SetProperty(ref _statusMessage, value, nameof(StatusMessage));
                // Any non-whitespace message makes the status area visible; null, empty or blank
                // text collapses it.
                ShowStatus = string.IsNullOrWhiteSpace(StatusMessage) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public string VersionMessage
        {
            get => _versionMessage;
            set
            {
                // Visibility is recalculated only when the text actually changed; ShowVersion
                // otherwise keeps its current value.
                if (SetProperty(ref _versionMessage, value, nameof(VersionMessage)))
                {
                    ShowVersion = string.IsNullOrWhiteSpace(VersionMessage) ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }

        public Visibility ShowStatus
        {
            get => _showStatus;
            set => SetProperty(ref _showStatus, value, nameof(ShowStatus));
        }

        public Visibility ShowVersion
        {
            get => _showVersion;
            set => SetProperty(ref _showVersion, value, nameof(ShowVersion));
        }

        public bool ShowHelpPageLink
        {
            get => _showHelpPageLink;
            set => SetProperty(ref _showHelpPageLink, value, nameof(ShowHelpPageLink));
        }

        public SolidColorBrush Color
        {
            get => _color;
            set => SetProperty(ref _color, value, nameof(Color));
        }

        public SolidColorBrush VersionColor
        {
            get => _versionColor;
            set => SetProperty(ref _versionColor, value, nameof(VersionColor));
        }

        public IEnumerable AuthenticationModes
        {
            get => _authenticationModes;
            set => SetProperty(ref _authenticationModes, value, nameof(AuthenticationModes));
        }

        public string SelectedAuthenticationMode
        {
            get => _selectedAuthenticationMode;
            set
            {
                // Writes back to the working copy only on a real change and only once a copy
                // exists. During Create this setter runs before any copy exists when no default
                // server is found.
                if (SetProperty(ref _selectedAuthenticationMode, value, nameof(SelectedAuthenticationMode)) && SelectedServerCopy != null)
                {
                    SelectedServerCopy.UseOpenIdConnect = _selectedAuthenticationMode == AuthenticationMode.OpenIdConnect;
                }
            }
        }

        /// <summary>
        /// Builds a Server from the current UI state, filling the given instance or a new one. Only
        /// the settings of the chosen authentication mode are kept and the other mode's data is set
        /// to null. ServerUrl and Alias are always taken from the UI.
        /// </summary>
        private Server SaveCopyOnUi(Server server = null)
        {
            if (server == null)
            {
                // Create a new server
                server = new Server();
            }

            server.UseOpenIdConnect = SelectedAuthenticationMode == AuthenticationMode.OpenIdConnect;

            if (server.UseOpenIdConnect)
            {
                // All OpenID settings are taken from the child view model, including the token
                // refresh buffer.
                var newOpenIdConnect = new Settings.OpenIdConnect
                {
                    ClientIdAutoResolve = OpenIdConnectViewModel.ClientIdAutoResolve,
                    ClientId = OpenIdConnectViewModel.ClientId,
                    ClientSecret = OpenIdConnectViewModel.ClientSecret,
                    WellKnownEndpointUrl = OpenIdConnectViewModel.WellKnownEndpointUrl,
                    TokenEndpointUrl = OpenIdConnectViewModel.TokenEndpointUrl,
                    AuthorizationEndpointUrl = OpenIdConnectViewModel.AuthorizationEndpointUrl,
                    TokenRefreshTimeBufferInMinutes = OpenIdConnectViewModel.TokenRefreshTimeBufferInMinutes
                };
                server.OpenIdConnect = newOpenIdConnect;

                // When using OpenId Connect, the credentials will be obtained dynamically
                server.Credentials = null;
            }
            else
            {
                // Update server object according to the UI
                var newPassword = string.IsNullOrEmpty(_passwordBox.Password) ? UsernamePasswordViewModel.Password : _passwordBox.Password;
                var newCredentials = new UserCredentials
                {
                    Username = UsernamePasswordViewModel.Username,
                    Password = newPassword
                };
                server.Credentials = newCredentials;

                // This may be finalized when verifying that the url is a valid server url
                server.OpenIdConnect = null;
            }


            server.ServerUrl = ServerUrl;
            server.Alias = ServerAlias;

            return server;
        }

        /// <summary>
        /// Show message box with the result of saving the currently selected server.
        /// </summary>
        /// <param name="isNewServer">Inform if the saved server was a new one</param>
        private void ShowSaveResultMessageBox(bool isNewServer)
        {
            // New and updated servers both show the saved-server text.
            var message = Messages.ServerSettings_ValidUrlDefault;

            CustomMessageBox.ShowInfo(message, Messages.ServerSettings_MessageBoxHeader, string.Empty, string.Empty);
        }

        private bool IsMultiServerConfigurationEnabled(object obj)
        {
            return AllowMultiServerConfiguration;
        }

        /// <summary>
        /// Setting a default needs a selection and the multi-server feature.
        /// </summary>
        private bool CanSetDefault(object obj)
        {
            return SelectedServer != null && AllowMultiServerConfiguration;
        }

        /// <summary>
        /// Marks the selected server as default in a new list instance, stores that choice in the
        /// settings, and reports it using the alias from the working copy. The wait cursor is reset
        /// before the message box opens, which blocks until the user closes it.
        /// </summary>
        private void SetDefault(object obj)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            // Un-Default every server
            var editedServerList = new ObservableCollection<Server>(ServerList);
            editedServerList.MarkDefault(SelectedServer.Id);
            ServerList = editedServerList;

            // The working copy is flagged too, so a later save of this copy keeps it as default.
            SelectedServerCopy.IsDefault = true;
            SettingsService.SetDefaultServer(_userSettings, SelectedServer);

            Mouse.OverrideCursor = null;
            CustomMessageBox.ShowInfo(
                string.Format(Messages.ServerSettings_ValidUrlSelectedAsDefaultFormat, SelectedServerCopy.Alias),
                Messages.ServerSettings_MessageBoxHeader, string.Empty, string.Empty);

            this.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Same condition as CanSetDefault: a selection plus the multi-server feature.
        /// </summary>
        private bool HasMultipleServers(object obj)
        {
            return SelectedServer != null && AllowMultiServerConfiguration;
        }

        /// <summary>
        /// Removes the selected server from the settings and the list once the user confirms. If
        /// the user declines, only the command states are refreshed.
        /// </summary>
        private void RemoveServer(object obj)
        {
            var userResponse = CustomMessageBox.ShowQuestion(Messages.ServerSettings_RemoveServerQuestion, Messages.ServerSettings_QuestionHeader, string.Empty, string.Empty);
            if (userResponse == CustomMessageWindowResult.Yes)
            {
                Mouse.OverrideCursor = Cursors.Wait;

                SettingsService.DeleteServerFromSettings(_userSettings, SelectedServer);

                // Removing the selected item can make the bound selection change. Clearing the
                // flag stops that change from running the unsaved-changes prompt for a server that
                // is being deleted.
                _checkHasChanged = false;
                ServerList.Remove(SelectedServer);
                _checkHasChanged = true;
                Mouse.OverrideCursor = null;

                CustomMessageBox.ShowInfo(Messages.ServerSettings_RemoveServerInformation,
                    Messages.ServerSettings_MessageBoxHeader, string.Empty, string.Empty);
            }
            this.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Checks only that ServerUrl is not blank and ignores arg; ServerChanged calls it with
        /// null.
        /// </summary>
        private bool HasSelectionOrServerUrl(object arg)
        {
            return !string.IsNullOrWhiteSpace(ServerUrl);
        }

        /// <summary>
        /// Clearing the selection runs the unsaved-changes check for the previous server and then
        /// loads an empty Server into the UI.
        /// </summary>
        private void NewServer(object obj)
        {
            SelectedServer = null;
            this.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Matches by Id, not by reference, because the list may hold a different instance of the
        /// same server. Expects SelectedServer to be non-null.
        /// </summary>
        private bool IsSelected(Server server)
        {
            return server.Id == SelectedServer.Id;
        }

        /// <summary>
        /// Valid http or https URLs are handed to Process.Start. Anything else only shows the
        /// invalid-URL message in red and hides the help link.
        /// </summary>
        private void OpenLink(object obj)
        {
            if (IsValidUrl(ServerUrl))
            {
                Mouse.OverrideCursor = Cursors.Wait;
                Process.Start(ServerUrl);
                Mouse.OverrideCursor = null;

                VersionMessage = "";
                Mouse.OverrideCursor = null;
            }
            else
            {
                VersionMessage = Messages.ServerSettings_InvalidUrl;
                VersionColor = Brushes.Red;
                ShowHelpPageLink = false;
                this.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// checks if the url is an absolute http or https url
        /// </summary>
        /// <param name="url">the url the user inserted</param>
        public bool IsValidUrl(string url)
        {
            _logger.Debug(Messages.ServerSettings_ValidatingUrl);

            return Uri.TryCreate(url, UriKind.Absolute, out var uri)
                    && (uri.Scheme == Uri.UriSchemeHttp
                        || uri.Scheme == Uri.UriSchemeHttps);
        }

        /// <summary>
        /// Closing runs the same unsaved-changes check as changing the selection.
        /// </summary>
        private void CloseWindow(object arg)
        {
            ServerChanged();
        }

        /// <summary>
        /// Receives OpenID Connect status updates. The result colours both the version and status
        /// areas green on success or red on failure, and the version text is cleared.
        /// </summary>
        private void OnStatusMessageChanged(OperationResult statusMessage)
        {
            VersionMessage = string.Empty;
            VersionColor = statusMessage.Success ? Brushes.Green : Brushes.Red;

            Color = statusMessage.Success ? Brushes.Green : Brushes.Red;
            StatusMessage = statusMessage.Message;
        }

        /// <summary>
        /// A reloaded view supplies a new password box. The value from the previous box is copied
        /// into it, so a typed password survives; on the first load the previous value is null.
        /// </summary>
        private void OnPasswordBoxLoaded(RadPasswordBox passwordBox)
        {
            // Recreate a bind between the current text box value and the value the user indicated
            string previousPasswordValue = _passwordBox?.Password;
            _passwordBox = passwordBox;
            _passwordBox.Password = previousPasswordValue;
        }

        /// <summary>
        /// Checks, in order, the URL format, whether the address is a reachable codebeamer server,
        /// its version, and whether it is a Retina instance. Each step stops early with a message
        /// and resets the cursor. Only a supported server raises ValidateCredentials.
        /// </summary>
        private void TestConnection()
        {
            // If the URL, username or password is blank, the method returns silently with no
            // message.
            if (string.IsNullOrWhiteSpace(ServerUrl)
                || string.IsNullOrWhiteSpace(UsernamePasswordViewModel.Username)
                || string.IsNullOrWhiteSpace(UsernamePasswordViewModel.Password))
            {
                return;
            }

            VersionMessage = string.Empty;
            // Red is the default colour, so every early return below shows its message as an error
            // without setting the colour again.
            VersionColor = Brushes.Red;
            StatusMessage = string.Empty;
            Mouse.OverrideCursor = Cursors.Wait;

            if (!IsValidUrl(ServerUrl))
            {
                VersionMessage = Messages.ServerSettings_InvalidUrl;
                ShowHelpPageLink = false;
                Mouse.OverrideCursor = null;
                return;
            }

            _logger.Debug(Messages.ServerSettings_CheckingServerVersion);
            var codebeamerServer = new CodebeamerServer(ServerUrl);
            if (!codebeamerServer.IsValid)
            {
                VersionMessage = codebeamerServer.ServerMessage;
                ShowHelpPageLink = codebeamerServer.ShowHelpPageLink;
                Mouse.OverrideCursor = null;
                return;
            }

            if (!codebeamerServer.IsSupportedVersion)
            {
                // The message is the prefix, the version from ToUsableString and the unsupported
                // suffix.
                VersionMessage = Messages.ServerSettings_VersionPrefix + codebeamerServer.CodebeamerVersion.ToUsableString() + Messages.ServerSettings_UnsupportedVersionSuffix;
                ShowHelpPageLink = true;
                Mouse.OverrideCursor = null;
                return;
            }

            // A Retina instance still passes; it shows its own message with the help link and is
            // then validated like a normal server.
            if (codebeamerServer.IsRetinaInstance)
            {
                _logger.Debug(Messages.ServerSettings_RetinaInstanceDetected);
                VersionMessage = Messages.ServerSettings_RetinaInstance;
                ShowHelpPageLink = true;
            }
            else
            {
                _logger.Debug(Messages.ServerSettings_SupportedServerDetected);
                ShowHelpPageLink = false;
                VersionMessage = Messages.ServerSettings_VersionPrefix + codebeamerServer.CodebeamerVersion.ToUsableString();
            }

            VersionColor = Brushes.Green;

            // The server sent for validation carries only the URL and the username/password
            // credentials. It is separate from SelectedServerCopy, so listeners cannot change the
            // working copy through it.
            var server = new Server
            {
                ServerUrl = ServerUrl,
                Credentials = new UserCredentials
                {
                    Username = UsernamePasswordViewModel.Username,
                    Password = UsernamePasswordViewModel.Password
                }
            };
            RaiseValidateCredentials(server);
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Rebuilds the working copy from the UI, rejects a URL held by a server with another Id,
        /// and persists the copy. It then makes a fresh copy the selection, updates or adds the
        /// list entry, and shows the result. obj is ignored.
        /// </summary>
        private void SaveCurrent(object obj)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // Verify if the user is trying to create a new server
            SelectedServerCopy = SaveCopyOnUi(SelectedServerCopy);
            // Decided before UpdateUserSettings, because after that call the Id is found in the
            // settings.
            bool isNewServer = _userSettings.FindServerById(SelectedServerCopy.Id) == null;

            // Check if another server with a different id has the same url as the user is trying to save
            // If this happens, the application should preserve the original server
            var foundServer = _userSettings.FindServerByUrl(ServerUrl);
            // Reusing the server's own URL is allowed. For example, server A saved with B's URL
            // shows a warning with B's alias and saves nothing.
            if (foundServer != null && foundServer.Id != SelectedServerCopy.Id)
            {
                CustomMessageBox.ShowWarning(string.Format(Messages.ServerSettings_ErrorDuplicateAlias, foundServer.Alias),
                    Messages.ServerSettings_ErrorDuplicateServerHeader, Messages.ServerSettings_ErrorDuplicateServerDetails, string.Empty);

                Mouse.OverrideCursor = null;
                return;
            }
            // Edit the settings
            SettingsService.UpdateUserSettings(_userSettings, SelectedServerCopy);

            // Set the selected server
            _checkHasChanged = false;
            // A copy is stored, so the selected server and the working copy are separate objects
            // again.
            SelectedServer = SelectedServerCopy.Copy();
            _checkHasChanged = true;

            // Modify the replica in the list only, since this is what will update when the user re-opens the window
            var index = ServerList.FirstOrDefault(IsSelected);
            if (index == null)
            {
                // Create new element
                ServerList.Add(SelectedServer);
            }
            else
            {
                // Edit the existing element
                var i = ServerList.IndexOf(index);
                index = SelectedServer;
                ServerList[i] = index;
            }

            _userSettings.SetDefaultServerAsActiveServer();
            Mouse.OverrideCursor = null;

            // Inform the user about the operation
            ShowSaveResultMessageBox(isNewServer);
            this.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Builds the view model from the user settings and feature flags. It marks the default
        /// server, selects it (no prompt, because nothing was selected yet) and then sets the
        /// authentication mode and the child view models from that server.
        /// </summary>
        public static ServerConfigurationViewModel Create(UserSettings userSettings, FeatureService featureService)
        {
            var userSettings1 = userSettings;
            var serverList = userSettings1.ServerList;
            var defaultServerId = userSettings1.DefaultServer;
            var allowMultiServerConfiguration = featureService.IsEnabled(Feature.MultiServerConfiguration);
            var allowOpenIdConnect = featureService.IsEnabled(Feature.OpenIdConnect);

            // DefaultServerId is set through its setter, so the commands are refreshed. ServerList
            // is a copy, so adding or removing entries here leaves the settings list unchanged.
            ServerConfigurationViewModel serverConfigurationViewModel = new ServerConfigurationViewModel()
            {
                _userSettings = userSettings1,
                DefaultServerId = defaultServerId,
                AllowMultiServerConfiguration = allowMultiServerConfiguration,
                AllowOpenIdConnect = allowOpenIdConnect,
                ServerList = new ObservableCollection<Server>(serverList)
            };
            serverConfigurationViewModel.ServerList.MarkDefault(defaultServerId);
            serverConfigurationViewModel.AuthenticationModes = new ObservableCollection<string> { AuthenticationMode.UserPassword, AuthenticationMode.OpenIdConnect };
            // The default server is looked up in the settings list, not in the copied collection.
            var server = userSettings1.ServerList.FirstOrDefault(server2 => server2.Id == userSettings1.DefaultServer);
            serverConfigurationViewModel.SelectedServer = server;

            UsernamePasswordViewModel userPasswordViewModel;
            OpenIdConnectViewModel openIdViewModel;
            // An OpenID server loads its OpenID data, and the username/password model starts with
            // no URL. Any other selection, including none, loads the username/password model for
            // its URL.
            if (serverConfigurationViewModel.SelectedServer != null && serverConfigurationViewModel.SelectedServer.UseOpenIdConnect)
            {
                serverConfigurationViewModel.SelectedAuthenticationMode = AuthenticationMode.OpenIdConnect;
                openIdViewModel = OpenIdConnectViewModel.Create(serverConfigurationViewModel.SelectedServer);
                userPasswordViewModel = UsernamePasswordViewModel.Create(string.Empty);
            }
            else
            {
                serverConfigurationViewModel.SelectedAuthenticationMode = AuthenticationMode.UserPassword;
                openIdViewModel = OpenIdConnectViewModel.Create(null);
                userPasswordViewModel = UsernamePasswordViewModel.Create(serverConfigurationViewModel.SelectedServer?.ServerUrl);
            }

            // Initialize user password view model
            serverConfigurationViewModel.UsernamePasswordViewModel.From(userPasswordViewModel);

            // Initialize open id connect view model
            serverConfigurationViewModel.OpenIdConnectViewModel.From(openIdViewModel);
            return serverConfigurationViewModel;
        }

        /// <summary>
        /// Refreshes CanExecute on all five commands. The null-conditional calls make this harmless
        /// if it runs before the commands exist.
        /// </summary>
        private void RaiseCanExecuteChanged()
        {
            OpenLinkCommand?.RaiseCanExecuteChanged();
            SaveCurrentCommand?.RaiseCanExecuteChanged();
            NewServerCommand?.RaiseCanExecuteChanged();
            RemoveServerCommand?.RaiseCanExecuteChanged();
            SetDefaultCommand?.RaiseCanExecuteChanged();
        }

        #region Backing fields

        private ObservableCollection<Server> _serverList;

        private Server _selectedServerCopy;

        private Server _selectedServer;

        private string _title;

        private string _defaultServerId;

        private string _serverUrl;

        private string _serverAlias;

        private string _statusMessage;

        private string _versionMessage;

        private Visibility _showStatus;

        private Visibility _showVersion;

        private bool _showHelpPageLink;

        private SolidColorBrush _color;

        private SolidColorBrush _versionColor;

        private IEnumerable _authenticationModes;

        private string _selectedAuthenticationMode;

        /// <summary>
        /// Set only in Create; the save, default and remove commands read and update it.
        /// </summary>
        private UserSettings _userSettings;

        /// <summary>
        /// When false, changing SelectedServer skips the unsaved-changes check. It is cleared only
        /// briefly around selection changes made by the code itself.
        /// </summary>
        private bool _checkHasChanged = true;

        #endregion
    }
}
