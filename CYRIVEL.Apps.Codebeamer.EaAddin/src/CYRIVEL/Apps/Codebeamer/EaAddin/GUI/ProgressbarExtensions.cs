/*
 * Extension methods that run progress-window operations through the window's Dispatcher with
 * Invoke, so worker threads can show, hide, close and update it. Invoke blocks the caller until
 * the UI thread has run the action. SafeShow makes the window topmost and visible, and SafeHide
 * drops topmost before hiding.
 */
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.Views;
using System;
using System.Windows;
using System.Windows.Threading;
using NLog;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI
{
    /// <summary>
    /// Extension methods used to shut down the progressbar window safely
    /// </summary>
    public static class ProgressbarExtensions
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public static void SafeClose(this ProgressBarWindow progressBar)
        {
            progressBar.Dispatcher.Invoke(new Action(progressBar.Close));
        }

        public static void SafeShow(this ProgressBarWindow progressBar)
        {
            progressBar.Dispatcher.Invoke(new Action(() =>
            {
                progressBar.Topmost = true;
                progressBar.Visibility = Visibility.Visible;
                progressBar.Show();
            }));
        }

        public static void SafeHide(this ProgressBarWindow progressBar)
        {
            progressBar.Dispatcher.Invoke(new Action(() =>
            {
                progressBar.Topmost = false;
                progressBar.Hide();
            }));
        }

        public static void Update(this ProgressBarWindow progressBar, string progressStatus)
        {
            // DataContext must be a ProgressBarViewModel, or the cast throws. The status text is
            // logged as well.
            progressBar.Dispatcher.Invoke(
                () =>
                    ((ViewModels.ProgressBarViewModel)progressBar.DataContext).StatusText = progressStatus);
            _logger.Info("UI => " + progressStatus);
        }
    }
}
