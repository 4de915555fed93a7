/*
 * Holds the username, password and server URL behind a login form and turns two Telerik commands
 * into plain events. Instances come only from Create, which fills the credentials from the
 * credential manager when a server URL is given. The view passes its RadPasswordBox as the command
 * parameter: LoadedCommand forwards it through Loaded, and TestConnectionCommand copies its
 * password before raising TestConnection, which has no arguments, so handlers read the properties.
 */
using System;
using System.Windows.Controls;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;
using CYRIVEL.Apps.Codebeamer.EaAddin.Settings;
using Telerik.Windows.Controls;
using UserCredentials = CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer.UserCredentials;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels
{
    public class UsernamePasswordViewModel : ViewModelBase
    {
        private string _username;
        private string _password;
        private string _serverUrl;

        public DelegateCommand<RadPasswordBox> TestConnectionCommand { get; }
        public DelegateCommand<RadPasswordBox> LoadedCommand { get; }

        /// <summary>
        /// Private so instances come from Create; both commands exist before any setter runs, so
        /// the ServerUrl setter can refresh the test command.
        /// </summary>
        private UsernamePasswordViewModel()
        {
            TestConnectionCommand = new DelegateCommand<RadPasswordBox>(ExecuteTestConnectionCommand, CanExecuteTestConnectionCommand);
            LoadedCommand = new DelegateCommand<RadPasswordBox>(ExecuteLoadedCommand);
            Password = string.Empty;
            Username = string.Empty;
        }

        private void RaiseTestConnectionExecuted()
        {
            TestConnectionCommand?.RaiseCanExecuteChanged();
        }

        public event Action TestConnection;

        private void ExecuteTestConnectionCommand(RadPasswordBox obj)
        {
            // An empty box keeps the current Password, such as one loaded from the credential
            // manager, instead of clearing it.
            if (!string.IsNullOrEmpty(obj.Password))
            {
                Password = obj.Password;
            }
            RaiseTestConnection();
        }

        private bool CanExecuteTestConnectionCommand(object obj)
        {
            // Enabled only for a non-blank server URL, so null, "" or "  " disable the test.
            return !string.IsNullOrWhiteSpace(ServerUrl);
        }

        private void ExecuteLoadedCommand(RadPasswordBox obj)
        {
            RaiseLoaded(obj);
        }

        public event Action<RadPasswordBox> Loaded;

        private void RaiseLoaded(RadPasswordBox obj)
        {
            Loaded?.Invoke(obj);
        }

        private void RaiseTestConnection()
        {
            TestConnection?.Invoke();
        }

        public string Username
        {
            get => _username;
            set => SetProperty(ref _username, value);
        }

        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        public string ServerUrl
        {
            get => _serverUrl;
            set
            {
                SetProperty(ref _serverUrl, value);
                // Refreshes the test command's enabled state, since
                // CanExecuteTestConnectionCommand depends on ServerUrl.
                RaiseTestConnectionExecuted();
            }
        }

        public static UsernamePasswordViewModel Create(string serverUrl = "")
        {
            if (string.IsNullOrWhiteSpace(serverUrl))
            {
                return new UsernamePasswordViewModel();
            }

            var creds = new UserCredentials();
            creds = creds.FromCredentialManager(serverUrl);

            // The initializer replaces the constructor's empty strings, and setting ServerUrl here
            // re-evaluates the test command.
            return new UsernamePasswordViewModel { Username = creds.Username, Password = creds.Password, ServerUrl = serverUrl };
        }
    }
}
