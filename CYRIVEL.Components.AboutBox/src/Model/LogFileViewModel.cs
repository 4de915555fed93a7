/*
 * View model for one log file path, with commands that reveal the file in Explorer, open its
 * folder in Explorer or copy the path to the clipboard. The reveal and open commands first check
 * that the file or folder exists and silently do nothing otherwise; copying has no check.
 * LogFileLocation is set in the constructor and raises PropertyChanged whenever it changes.
 */
using System.Diagnostics;
using System.Windows;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Microsoft.Expression.Interactivity.Core;

namespace CYRIVEL.Components.AboutBox.Model
{
    internal class LogFileViewModel : INotifyPropertyChanged
    {
        private string _logFileLocation;        
        
        public LogFileViewModel(string filePath)
        {
            LogFileLocation = filePath;


            ShowLogFileLocation = new ActionCommand(() =>
            {
                if (CanShowLogFile())
                {
                    ShowLogFileAction();
                }
            });

            OpenLogFileDir = new ActionCommand(() =>
            {
                if (CanOpenLogFileDir())
                {
                    OpenLogFileDirAction();
                }
            });

            CopyLocation = new ActionCommand(CopyLocationAction);
        }

        public ICommand CopyLocation { get; set; }
        private void CopyLocationAction()
        {
            Clipboard.SetText(LogFileLocation);
        }

        public ActionCommand ShowLogFileLocation { get; set; }
        private bool CanShowLogFile()
        {
            return File.Exists(LogFileLocation);
        }
        
        private void ShowLogFileAction()
        {
            // The /select switch opens the containing folder with the file highlighted; the quotes
            // keep paths with spaces as one argument.
            Process.Start("explorer.exe", string.Format("/select,\"{0}\"", LogFileLocation));
        }

        public ActionCommand OpenLogFileDir { get; set; }
        private bool CanOpenLogFileDir()
        {
            // A null or empty path fails here. GetDirectoryName returns null for a root such as
            // C:\ and an empty string for a bare name such as app.log, so both of those also give
            // false.
            if (!string.IsNullOrEmpty(LogFileLocation))
            {
                var dir = Path.GetDirectoryName(LogFileLocation);
                if (string.IsNullOrEmpty(dir))
                {
                    return false;
                }

                return Directory.Exists(dir);
            }

            return false;
        }

        private void OpenLogFileDirAction()
        {
            Process.Start("explorer.exe", "\"" + Path.GetDirectoryName(LogFileLocation)  + "\"");
        }

        

        public string LogFileLocation
        {
            get { return _logFileLocation; }
            set
            {
                if (_logFileLocation == value) return;
                _logFileLocation = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
