/*
 * Loads a package's stored sync configuration, fetches the project list from the backend, and
 * shows the configuration window modally on a dedicated STA thread while the caller waits. The
 * GuiContext is created before the mapping and view model are built and is destroyed once the
 * thread ends, whether or not the window threw. An exception from the window thread is rethrown on
 * the calling thread with its original stack trace. The method returns true only when the dialog
 * closed with a DialogResult of true.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using CYRIVEL.Apps.Codebeamer.EaAddin.Configuration;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.Views;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.Enumerations;

namespace AppLocations
{
    internal class ConfigurationDialogService
    {
        private readonly EA.Package _package;
        private readonly RemoteControlGateway _backendService;

        public ConfigurationDialogService(EA.Package package, RemoteControlGateway backendService)
        {
            _package = package;
            _backendService = backendService;
        }

        public async Task<bool> ShowConfigurationAsync(CodebeamerConnection connection, Direction direction, ProgressBarWindow progressBar)
        {
            progressBar.Update("Loading configuration...");
            var store = new MappingConfigurationStore();
            var packageConfiguration = store.LoadConfigurationFromPackage(_package);
            var projects = await _backendService.GetProjectsAsync(connection, false);
            var guiContext = GuiContext.CreateNewContext(new CodebeamerData(connection, projects), packageConfiguration);
            // A direction still at the enum default means none was stored on the package, so the
            // caller's direction fills it in.
            if (guiContext.PackageConfiguration.Direction == default(Direction))
            {
                guiContext.PackageConfiguration.Direction = direction;
            }
            var mapping = Mapping.Create(guiContext.PackageConfiguration.Mapping, guiContext);
            var configurationViewModel = new ConfigurationViewModel(guiContext, mapping);
            bool? dialogResult = null;
            Exception dialogException = null;

            // The window runs on its own thread, which is set to STA below; dialogResult and
            // dialogException carry its outcome back through the closure.
            var thread = new Thread(() =>
            {
                try
                {
                    var mappingWindow = new ConfigurationWindow();
                    // The view model ends the dialog through this event, and the result it passes
                    // becomes the value ShowDialog returns.
                    configurationViewModel.CloseUi += (sender, result) =>
                    {
                        mappingWindow.DialogResult = result;
                        mappingWindow.Close();
                    };
                    mappingWindow.DataContext = configurationViewModel;
                    progressBar.SafeHide();
                    dialogResult = mappingWindow.ShowDialog();
                }
                catch (Exception ex)
                {
                    // The exception is stored rather than allowed to escape, because an unhandled
                    // exception on a thread ends the process; the progress bar is hidden on this
                    // path too.
                    dialogException = ex;
                    progressBar.SafeHide();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Join blocks the calling thread itself until the dialog closes, so the preceding
            // await is the only asynchronous step.
            thread.Join();

            // The context is torn down before any rethrow, so it does not outlive a failed dialog.
            GuiContext.DestroyContext();
            if (dialogException != null)
            {
                ExceptionDispatchInfo.Capture(dialogException).Throw();
            }
            // A null result, when the window was never shown, and false both give false.
            return dialogResult.HasValue && dialogResult.Value;
        }
    }
}
