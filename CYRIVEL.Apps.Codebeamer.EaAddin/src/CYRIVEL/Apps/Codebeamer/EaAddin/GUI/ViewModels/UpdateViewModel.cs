using System.Diagnostics;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels
{
    /// <summary>
    /// Holds the versions and links shown in an update notice and opens the download URL on
    /// request. Each setter returns early when the value is unchanged, so a property change is
    /// raised only on a real change. ButtonText is formatted from AvailableVersion each time it is
    /// read.
    /// </summary>
    public class UpdateViewModel : ViewModelBase
    {
        public UpdateViewModel()
        {
            DownloadCommand = new DelegateCommand(Download);
            ReleaseNotesCommand = new DelegateCommand(null);
        }

        public DelegateCommand DownloadCommand { get; }

        public DelegateCommand ReleaseNotesCommand { get; }

        public string Title => Messages.UpdateAvailable_Title;

        public string ButtonText => string.Format(Messages.UpdateAvailable_ButtonTextFormat, AvailableVersion);

        public string InstalledVersion
        {
            get => _installedVersion;
            set
            {
                if (_installedVersion == value)
                {
                    return;
                }

                _installedVersion = value;
                OnPropertyChanged(nameof(InstalledVersion));
            }
        }

        public string AvailableVersion
        {
            get => _availableVersion;
            set
            {
                if (_availableVersion == value)
                {
                    return;
                }

                _availableVersion = value;
                OnPropertyChanged(nameof(AvailableVersion));
            }
        }

        public string ReleaseNotesUrl
        {
            get => _releaseNotesUrl;
            set
            {
                if (_releaseNotesUrl == value)
                {
                    return;
                }

                _releaseNotesUrl = value;
                OnPropertyChanged(nameof(ReleaseNotesUrl));
            }
        }

        public string DownloadUrl
        {
            get => _downloadUrl;
            set
            {
                if (_downloadUrl == value)
                {
                    return;
                }

                _downloadUrl = value;
                OnPropertyChanged(nameof(DownloadUrl));
            }
        }

        #region Backing fields

        private string _installedVersion;

        private string _availableVersion;

        private string _releaseNotesUrl;

        private string _downloadUrl;

        #endregion

        private void Download(object obj)
        {
            // The URL is handed to Process.Start as it is, with no validation.
            Process.Start(DownloadUrl);
        }
    }
}
