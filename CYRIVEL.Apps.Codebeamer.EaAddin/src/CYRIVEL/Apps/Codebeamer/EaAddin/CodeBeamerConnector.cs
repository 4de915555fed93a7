/*
 * Runs import and export synchronization between the EA model and a remote tracker server through
 * a backend process reached via RemoteControlGateway. Both sync entry points first check the user
 * settings and offer the settings dialog. They then start the backend, verify credentials or
 * OpenID Connect tokens, and load or create a package mapping. Next they connect the backend to
 * the repository and the server, fetch a change set, parse it and show it in a modal dialog on an
 * STA thread, and save the changes only after the user confirms. Tracker id and sync package GUID
 * are kept in fields for later steps, error handling and the diff button. With OpenID Connect, a
 * background loop renews the access token shortly before expiry and pushes it to the backend until
 * StopBackend cancels it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using NLog;
using Process = System.Diagnostics.Process;
using Stopwatch = System.Diagnostics.Stopwatch;
using AppLocations;
using App.Resources;
using CYRIVEL.Apps.Codebeamer.EaAddin.Configuration;
using CYRIVEL.Apps.Codebeamer.EaAddin.ErrorHandling;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.Enumerations;
using CYRIVEL.Apps.Codebeamer.EaAddin.Features;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.Views;
using CYRIVEL.Apps.Codebeamer.EaAddin.OpenIdConnect;
using CYRIVEL.Apps.Codebeamer.EaAddin.Services;
using CYRIVEL.Apps.Codebeamer.EaAddin.Settings;
using CYRIVEL.Infrastructure.EaAppFramework.Contracts;
using System.Windows.Media;
using Thread = System.Threading.Thread;
using Server = CYRIVEL.Apps.Codebeamer.EaAddin.Settings.Server;
using CYRIVEL.DataAccess.UniqueMint.Converter.Configuration;
using AccessToken = CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer.AccessToken;
using ChangesViewModel = CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels.ChangesViewModel;

namespace CYRIVEL.Apps.Codebeamer.EaAddin;

public class CodebeamerConnector
{
    private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Default margin of 30 seconds subtracted from the access token's remaining lifetime when
    /// scheduling a refresh; used when the configured margin in minutes is zero or negative.
    /// </summary>
    private const int TOKEN_REFRESH_TIME_BUFFER_MILLISECONDS = 30 * 1000;
    /// <summary>
    /// Lower bound for the refresh delay, so a nearly or already expired token is retried after 5
    /// seconds instead of with a zero or negative delay.
    /// </summary>
    private const int TOKEN_REFRESH_MINIMUM_CHECK_INTERVAL_MILLISECONDS = 5 * 1000;
    /// <summary>
    /// StartTokenRefresh starts a new loop round only when this is null, cancelled or faulted;
    /// RefreshTokenAsync clears it before scheduling the next round.
    /// </summary>
    private Task<bool> tokenRefreshTask;
    /// <summary>
    /// Replaced each time a refresh round starts and cancelled by StopBackgroundTask, which makes
    /// the pending Task.Delay throw.
    /// </summary>
    private CancellationTokenSource refreshtaskCancellationToken;

    private readonly EA.Repository _eaRepository;
    private readonly IAddinEvents _events;
    /// <summary>
    /// Set from the package configuration during a sync; also read by the error handler and by
    /// OnDiffClicked.
    /// </summary>
    private string _trackerId;
    /// <summary>
    /// GUID of the package being synced, passed to the backend sync calls and to the diff request.
    /// </summary>
    private string _syncPackageGuid;
    /// <summary>
    /// Created lazily by ShowEaOutput; methods that write to it rely on ShowEaOutput having run
    /// first.
    /// </summary>
    private EaOutput _eaOutput;
    /// <summary>
    /// Ids of diagrams opened during an image export, filled by OnDiagramOpened and read by
    /// OnDiagramImageSaved.
    /// </summary>
    private List<int> _openedDiagrams;

    private readonly RemoteControlGateway _backendService;
    private readonly FeatureService _featureService;
    private readonly UserSettings _userSettings;

    public CodebeamerConnector(IAddinEvents events, UserSettings userSettings, FeatureService featureService)
    {
        _eaRepository = events.Repository;
        _events = events;
        _userSettings = userSettings;
        _backendService = new RemoteControlGateway();
        _featureService = featureService;
        // Sets the static OpenID Connect service's local listener from the user settings before
        // any token request made through this class.
        OpenIdConnectService.LocalListener = _userSettings.LocalListener;
    }

    /// <summary>
    /// Pulls server changes into the selected package. It fetches a change set, shows it to the
    /// user, and only on confirmation lets the backend save into the repository and stamps the last
    /// sync date. Cancelling the settings dialog, failed verification, a cancelled mapping dialog
    /// or a rejected change view all end the import without saving.
    /// </summary>
    public async Task ImportFromCodebeamer(EA.Package selectedComPackage)
    {
        ShowEaOutput();

        // Invalid settings lead to the settings dialog; cancelling it returns before the backend
        // is started, so no cleanup is needed on this path.
        if (!_userSettings.AreValid(_eaOutput))
        {
            ShowInvalidSettingsMessage();

            if (!ManageCodebeamerServerSettings())
            {
                ShowAbortedMessage();
                return;
            }
        }

        _eaOutput.WriteOutput("Hide Backend Window.");
        // The backend must run before Verify, mapping configuration and ConnectBackend, which all
        // call into it.
        RemoteControlGateway.StartRemoteControl(false);

        ProgressBarWindow progressBar = new ProgressBarWindow();
        progressBar.SafeShow();

        try
        {
            // Verify shows its own dialogs on failure; the finally block below still closes
            // connections and stops the backend.
            if (!await Verify(progressBar))
            {
                progressBar.SafeClose();
                return;
            }

            string progressMessage = StringTable.gB();
            progressBar.Update(progressMessage);

            // After ConfigureAwait(false) the rest may run on a thread-pool thread, which is why
            // dialogs are opened on dedicated STA threads. A null configuration means the user
            // cancelled.
            var config = await ConfigureExportMapping(false, Direction.ToEa, selectedComPackage, progressBar).ConfigureAwait(false);
            if(config == null) return;

            _trackerId = config.TrackerId.ToString();
            _syncPackageGuid = config.Package.PackageGUID;

            // Connects the backend to the EA repository and then to the server; failures surface
            // as GrpcException and reach the catch block.
            ConnectBackend(CYRIVEL.Apps.Codebeamer.EaAddin.Services.ConnectionService.GetConnection(_userSettings.ActiveServer), _trackerId, _syncPackageGuid, progressBar);

            progressBar.Update(StringTable.gb());
            // The backend returns a semicolon-separated summary text, which ParseSyncResult turns
            // into counts and diagram GUID lists.
            var changeSet = SyncToEa(_syncPackageGuid);
            var changeSetDelta = ParseSyncResult(changeSet);

            // Hidden while the modal change view is open and shown again only after confirmation.
            progressBar.SafeHide();

            // detect conflicting changes, maybe show differences
            if(!ShowChangesView(Direction.ToEa, false, false, changeSetDelta))
            {
                _eaOutput.WriteOutput("-->Sync aborted by user");
                return;
            }

            progressBar.SafeShow();
            progressBar.Update(StringTable.gC());
            // Only after confirmation does the backend persist the changes, through
            // SaveConnectivity on the repository connection.
            LoadSyncTrackerConfiguration();

            _eaRepository.ReloadPackage(config.Package.ParentID);
            // The package is looked up again by GUID after the reload before its sync date is
            // written, and the parent is reloaded a second time afterwards.
            MappingConfigurationStore.SetLastSyncDate(_eaRepository.GetPackageByGuid(config.Package.PackageGUID));
            _eaRepository.ReloadPackage(config.Package.ParentID);

            _eaOutput.WriteOutput(StringTable.gc());
            progressBar.SafeHide();
            CustomMessageBox.ShowInfo(StringTable.gD(), StringTable.Bw(), StringTable.B(), StringTable.B());
        }
        catch(Exception ex)
        {
            progressBar.SafeHide();
            // The true flag marks this as the import path; ExportToCodebeamer passes false.
            CodebeamerErrorHandler.HandleError(ex, _eaOutput, _trackerId, true);
        }
        finally
        {
            progressBar.SafeClose();
            try
            {
                // Closes the server connection by API URL and then the repository connection, then
                // stops the backend and the token refresh. Errors here are only logged so they
                // cannot replace the outcome already reported.
                CloseConnections(CYRIVEL.Apps.Codebeamer.EaAddin.Services.ConnectionService.GetConnection(_userSettings.ActiveServer).ApiUrl);
                StopBackend();
            } catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }
    }

    private void ShowInvalidSettingsMessage()
    {
        CustomMessageBox.ShowError(StringTable.a(), AddinStrings.CodebeamerAuthenticationTitle, StringTable.B(), StringTable.B());
    }

    private void ShowAbortedMessage()
    {
        CustomMessageBox.ShowWarning(StringTable.b(), AddinStrings.CodebeamerAuthenticationTitle, StringTable.C(), StringTable.B());
    }

    /// <summary>
    /// Pushes package changes, or with diagramsOnly only diagram images, to the server.
    /// embedCompositeDiagrams is passed to the image sync and image save. The flow matches the
    /// import: verify, map, connect, fetch change set, confirm. It also exports diagram images
    /// locally and re-checks the token before saving.
    /// </summary>
    public async Task ExportToCodebeamer(bool diagramsOnly, bool embedCompositeDiagrams, EA.Package selectedComPackage)
    {
        ShowEaOutput();

        if (!_userSettings.AreValid(_eaOutput))
        {
            ShowInvalidSettingsMessage();
            
            if (!ManageCodebeamerServerSettings())
            {
                ShowAbortedMessage();
                return;
            }
        }

        _eaOutput.WriteOutput("Hide Backend Window.");
        RemoteControlGateway.StartRemoteControl(false);

        ProgressBarWindow progressBar = new ProgressBarWindow();
        progressBar.SafeShow();

        try
        {
            var success = await Verify(progressBar);
            if(!success)
            {
                progressBar.SafeClose();
                return;
            }

            var progressMessage = StringTable.GS();
            progressBar.Update(progressMessage);
            
            var config = await ConfigureExportMapping(diagramsOnly, Direction.FromEa, selectedComPackage, progressBar).ConfigureAwait(false);

            if(config == null)
                return;
            
            _trackerId = config.TrackerId.ToString();
            _syncPackageGuid = config.Package.PackageGUID;

            _eaOutput.WriteOutput($"--> diagramsOnly:{diagramsOnly}");

            _eaOutput.WriteOutput($"--> config.ExportDiagrams: {config.ExportDiagrams}");

            // In diagrams-only mode the user confirms before the backend connects; any answer
            // other than the default value of the returned type aborts.
            if (diagramsOnly)
            {
                progressBar.SafeHide();
                var result = CustomMessageBox.ShowQuestion(AddinStrings.MsgConfirmAttachDiagramsToCodebeamer, AddinStrings.MsgTitle_ConfirmExportDiagramsToCodebeamer, StringTable.B(), StringTable.B());
                if (result != default)
                {
                    _eaOutput.WriteOutput("-->Sync aborted by user");
                    return;
                }
                progressBar.SafeShow();
            }

            ConnectBackend(CYRIVEL.Apps.Codebeamer.EaAddin.Services.ConnectionService.GetConnection(_userSettings.ActiveServer), _trackerId, _syncPackageGuid, progressBar);

            // check what changed in EA and CB since last sync
            string changeSet;
            if (diagramsOnly)
            {
                progressMessage = StringTable.GU();
                progressBar.Update(progressMessage);
                // The feature flag decides whether nested diagrams are included in the image sync.
                changeSet = SyncDiagramImages(_syncPackageGuid, _featureService.IsEnabled(Feature.ExportAllNestedDiagrams), embedCompositeDiagrams);
            }
            else
            {
                progressMessage = StringTable.Gu();
                progressBar.Update(progressMessage);
                changeSet = SyncToCodebeamer(_syncPackageGuid, config.ExportDiagrams, _featureService.IsEnabled(Feature.ExportAllNestedDiagrams));
            }

            var changeSetDelta = ParseSyncResult(changeSet);

            progressBar.SafeHide();

            if(!this.ShowChangesView(Direction.FromEa, diagramsOnly, config.ExportDiagrams, changeSetDelta))
            {
                _eaOutput.WriteOutput("-->Sync aborted by user");
                return;
            }

            progressBar.SafeShow();
            // Local image files are produced only when the change set lists at least one created,
            // updated or deleted diagram. Example: 2 created, 0 updated, 1 deleted gives 3, so
            // images are exported.
            if(changeSetDelta.CreatedDiagramGuids.Length + changeSetDelta.UpdatedDiagramGuids.Length + changeSetDelta.DeletedDiagramGuids.Length > 0)
            {
                progressMessage = StringTable.GV();
                progressBar.Update(progressMessage);
                ExportDiagramsToUserDirectory(changeSetDelta, diagramsOnly && embedCompositeDiagrams);
            }

            // Short-circuit order matters: the server-side refresh is tried first, then the
            // current token is checked, and only then AcquireTokens may prompt the user. If all
            // three fail the method returns silently and the finally block cleans up.
            if (!ConnectionService.RefreshAccessToken(_userSettings.ActiveServer)
                    && !OpenIdConnectService.IsAccessTokenValid(_userSettings.ActiveServer.OpenIdConnect.Token)
                    && !this.AcquireTokens(progressBar)
                    )
            {
                return;
            }
            
            // && binds tighter than ||, so images alone are saved either in diagrams-only mode or
            // when all three summary counts equal the same table string. Only the full export
            // branch writes the last sync date.
            if (diagramsOnly || changeSetDelta.Created == StringTable.Gv() && changeSetDelta.Updated == StringTable.Gv() && changeSetDelta.Deleted == StringTable.Gv())
            {
                progressMessage = StringTable.GW();
                progressBar.Update(progressMessage);
                SaveDiagramImages(embedCompositeDiagrams);
            }
            else
            {
                progressMessage = StringTable.Gw();
                progressBar.Update(progressMessage);
                ExportChanges();
                MappingConfigurationStore.SetLastSyncDate(_eaRepository.GetPackageByGuid(_syncPackageGuid));
            }

            _eaOutput.WriteOutput(StringTable.GX());

            var message = StringTable.Gx();
            progressBar.SafeHide();
            CustomMessageBox.ShowInfo(message,
                StringTable.Bw(), StringTable.B(), StringTable.B());
        }
        catch (Exception ex)
        {
            progressBar.SafeHide();
            CodebeamerErrorHandler.HandleError(ex, _eaOutput, _trackerId, false);
        }
        finally
        {
            progressBar.SafeClose();
            try
            {
                CloseConnections(CYRIVEL.Apps.Codebeamer.EaAddin.Services.ConnectionService.GetConnection(_userSettings.ActiveServer).ApiUrl);
                _logger.Debug("SyncTrackerConfig stopped.");
                StopBackend();
                _logger.Debug("Backend stopped.");
                // The image folder is prepared after every export attempt, successful or not.
                DiagramImageExporter.PrepareImagesFolder();
            } catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }
        _logger.Debug("Export finished.");
    }

    /// <summary>
    /// Expects exactly seven ';'-separated parts; any other count throws ArgumentException carrying
    /// the raw text. The first three parts drop a 2-character prefix. The last four drop a
    /// 3-character prefix and split the rest on commas, removing empty entries. Example: a fourth
    /// part of three prefix characters followed by "g1,,g2" yields ["g1","g2"], and one with only
    /// the prefix yields an empty array. A part shorter than its prefix makes Substring throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    private SyncResult ParseSyncResult(string changeSet)
    {
        char[] guidSeparators = { ',' };
        string[] parts = changeSet.Split(';');
        if (parts.Length != 7)
        {
            throw new ArgumentException(StringTable.c() + changeSet, StringTable.D());
        }

        return new SyncResult
        {
            Created = parts[0].Substring(2),
            Updated = parts[1].Substring(2),
            Deleted = parts[2].Substring(2),
            CreatedDiagramGuids = parts[3].Substring(3).Split(guidSeparators, StringSplitOptions.RemoveEmptyEntries),
            UpdatedDiagramGuids = parts[4].Substring(3).Split(guidSeparators, StringSplitOptions.RemoveEmptyEntries),
            DeletedDiagramGuids = parts[5].Substring(3).Split(guidSeparators, StringSplitOptions.RemoveEmptyEntries),
            IgnoredDiagramGuids = parts[6].Substring(3).Split(guidSeparators, StringSplitOptions.RemoveEmptyEntries)
        };
    }

    /// <summary>
    /// Shows the change summary modally on a new STA thread, as WPF windows require, and blocks the
    /// caller with Join until the window closes. Returns true only for a true dialog result;
    /// closing otherwise or a logged exception yields false.
    /// </summary>
    private bool ShowChangesView(Direction direction, bool diagramsOnly, bool exportDiagrams, SyncResult changeSets)
    {
        ChangesViewModel changesViewModel = new ChangesViewModel(direction, diagramsOnly, exportDiagrams,
            changeSets);
        void DiffClicked()
        {
            OnDiffClicked(direction);
        }

        // Diffs are offered only for full syncs, not for diagrams-only runs.
        changesViewModel.EnableDiffButton = !diagramsOnly;

        var result = false;

        try
        {
            var thread = new Thread(() =>
            {
                var changesDialog = new ChangesWindow();
                // The view model closes the window through CloseUi; setting DialogResult ends
                // ShowDialog with that value.
                void OnCloseUI(bool dialogResult)
                {
                    changesDialog.DialogResult = dialogResult;
                    changesDialog.Close();
                }

                changesViewModel.DiffClick += DiffClicked;
                changesViewModel.CloseUi += OnCloseUI;

                changesDialog.DataContext = changesViewModel;
                var dialogResult = changesDialog.ShowDialog();
                if (dialogResult is true)
                {
                    result = true;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
        }
        catch (Exception e)
        {
            _logger.Error(e, "Failure during Changeview:");
        }

        return result;
    }

    /// <summary>
    /// async void event handler: shows a wait cursor while the backend produces a diff for the
    /// current package and tracker, with the direction passed as its enum name.
    /// </summary>
    private async void OnDiffClicked(Direction direction)
    {
        EaOutput.GetInstance.WriteOutput("--> SyncTrackerConfig siuld be shown...");
        Mouse.OverrideCursor = Cursors.Wait;

        await _backendService.DiffWithLemonTreeAsync(_syncPackageGuid, _trackerId, direction.ToString());

        Mouse.OverrideCursor = null;
    }

    /// <summary>
    /// Opens the element's server page. The page path comes from the tagged value whose name
    /// matches the table string and is appended to the active server URL. Elements without that
    /// tagged value are ignored. Passing true lets the settings dialog start and stop the backend
    /// itself.
    /// </summary>
    public void OpenElementInCodebeamer(EA.Element eaElement)
    {
        if (!eaElement.TaggedValues.Cast<EA.TaggedValue>()
                .Any(taggedValue => taggedValue.Name == StringTable.EW())) return;

        var urlTaggedValue = eaElement.TaggedValues.Cast<EA.TaggedValue>()
            .FirstOrDefault(taggedValue => taggedValue.Name == StringTable.EW());
        if (urlTaggedValue == null)
            return;

        if (!_userSettings.AreValid(_eaOutput))
        {
            this.ShowInvalidSettingsMessage();

            if (!ManageCodebeamerServerSettings(true))
            {
                ShowAbortedMessage();
                return;
            }
        }

        var url = this._userSettings.ActiveServer.ServerUrl + urlTaggedValue.Value;
        Process.Start(url);
    }


    /// <summary>
    /// Shows the mapping configuration dialog for a package. startBackend true is for standalone
    /// use and starts and stops the backend here. ConfigureExportMapping passes false because the
    /// sync has already started it. The output window is not cleared. Returns false on invalid
    /// settings, failed verification or a handled exception.
    /// </summary>
    public async Task<bool> ConfigureMappingForPackage(EA.Package selectedPackage, Direction direction,
        ProgressBarWindow progressBar, bool startBackend)
    {
        ShowEaOutput(false);
        try
        {
            if (!_userSettings.AreValid(_eaOutput))
            {
               ShowInvalidSettingsMessage();              
                if(!ManageCodebeamerServerSettings(startBackend: false)) {
                    ShowAbortedMessage();
                    return false;
                }
            }

            if (startBackend)
            {
                RemoteControlGateway.StartRemoteControl(false);
            }
            
            progressBar.SafeShow();

            if (!await Verify(progressBar))
            {
                return false;
            }

            var result = await new ConfigurationDialogService(selectedPackage, _backendService)
                .ShowConfigurationAsync(CYRIVEL.Apps.Codebeamer.EaAddin.Services.ConnectionService.GetConnection(_userSettings.ActiveServer), direction, progressBar)
                .ConfigureAwait(false);
            // Refreshes the package in the model view after the dialog so saved mapping changes
            // show up.
            _eaRepository.RefreshModelView(selectedPackage.PackageID);
            return result;
        }
        catch (Exception ex)
        {
            progressBar.SafeHide();
            CodebeamerErrorHandler.HandleError(ex, _eaOutput, _trackerId, false);
        }
        finally
        {
            // Stops the backend only when started here; StopBackend also cancels any token refresh
            // loop.
            if (startBackend) StopBackend();
        }

        return false;
    }

    /// <summary>
    /// Checks username/password credentials through the backend. On failure it shows an error and
    /// opens the settings dialog, and re-validates only if the new settings do not use OpenID
    /// Connect. If OpenID Connect was chosen in the dialog, it returns true without checking here.
    /// </summary>
    private async Task<bool> CheckServer(ProgressBarWindow progressBar)
    {
        _eaOutput.WriteOutput("Check server connection and credentials...");
        var result = await _backendService.ValidateCredentialsAsync(CYRIVEL.Apps.Codebeamer.EaAddin.Services.ConnectionService.GetConnection(_userSettings.ActiveServer)).ConfigureAwait(false);
        if (!result.Success)
        {
            var message = "Credentials are invalid, configure settings...";
            progressBar.SafeHide();
            CustomMessageBox.ShowError(message, AddinStrings.CodebeamerAuthenticationTitle, StringTable.B(), StringTable.B());

            if (!ManageCodebeamerServerSettings())
            {
                ShowAbortedMessage();
                return (false);
            }

            progressBar.SafeShow();

            if (!_userSettings.ActiveServer.UseOpenIdConnect)
            {
                result = await _backendService.ValidateCredentialsAsync(CYRIVEL.Apps.Codebeamer.EaAddin.Services.ConnectionService.GetConnection(_userSettings.ActiveServer))
                    .ConfigureAwait(false);
                if (!result.Success)
                {
                    progressBar.SafeHide();
                    CustomMessageBox.ShowInfo(message, AddinStrings.CodebeamerAuthenticationTitle, StringTable.B(), StringTable.B());
                    return (false);
                }
            }

            progressBar.SafeShow();
        }
        return (true);
    }

    /// <summary>
    /// Ensures connection settings first. With OpenID Connect it acquires tokens, pushes the access
    /// token to the backend and starts the background refresh. Otherwise it delegates to
    /// CheckServer.
    /// </summary>
    private async Task<bool> Verify(ProgressBarWindow progressBar)
    {
        var progressMessage = "Check if connections are valid";
        progressBar.Update(progressMessage);
        ConnectionService.EnsureConnectionSettings(_userSettings);

        if(_userSettings.ActiveServer.UseOpenIdConnect) {
            var renewed = this.AcquireTokens(progressBar);
            if(renewed) {
                var response = await _backendService.UpdateAccessTokenAsync(
                    _userSettings.ActiveServer.OpenIdConnect.Token.AccessToken.Token);

                this.StartTokenRefresh();
            }
            return (renewed);
        }
        else {
            return (await CheckServer(progressBar));
        }
    }

    /// <summary>
    /// Tries, in order: keep a still-valid access token; refresh with the refresh token when the
    /// access token has expired; otherwise ensure a client id, resolving it from the server URL
    /// when allowed, and request new tokens interactively. A failed refresh returns false without
    /// falling back to the interactive request.
    /// </summary>
    private bool AcquireTokens(ProgressBarWindow progressBar)
    {
        _logger.Debug("Acquire tokens.");
        _eaOutput.WriteOutput("Acquire tokens.");
        
        if (OpenIdConnectService.IsAccessTokenValid(_userSettings.ActiveServer.OpenIdConnect.Token))
        {
            _logger.Debug("--> Tokens are still valid.");
            _eaOutput.WriteOutput("--> Tokens are still valid.");
            return(true);
        }
        
        if (OpenIdConnectService.IsAccessTokenExpired(_userSettings.ActiveServer.OpenIdConnect.Token) && OpenIdConnectService.IsRefreshTokenValid(_userSettings.ActiveServer.OpenIdConnect.Token))
        {
            _logger.Debug("--> Access token is expired and refresh token is valid, try to RefreshTokenResponse...");
            _eaOutput.WriteOutput("--> Access token is expired and refresh token is valid, try to RefreshTokenResponse...");
            // The refreshed token replaces the stored one only when it validates.
            var result = OpenIdConnectService.RefreshTokenResponse(_userSettings.ActiveServer.OpenIdConnect);
            var newAuthenticationToken = AuthenticationToken.Create(result);

            if(OpenIdConnectService.IsAccessTokenValid(newAuthenticationToken))
            {
                _logger.Debug("--> New access token received from refreshing token.");
                _userSettings.ActiveServer.OpenIdConnect.Token = newAuthenticationToken;
                return(true);
            }

            _logger.Warn("--> RefreshTokenResponse could not renew access token: " + result.ErrorDescription);
            _eaOutput.WriteOutput("--> RefreshTokenResponse could not renew access token: " + result.ErrorDescription);
            return(false);
        }

        // A missing client id can be resolved from the server only when auto-resolving is enabled
        // and a server URL is set.
        if (string.IsNullOrEmpty(_userSettings.ActiveServer.OpenIdConnect.ClientId))
        {
            if(!_userSettings.ActiveServer.OpenIdConnect.ClientIdAutoResolve)
            {
                _logger.Warn("--> OpenIdConnect.ClientIdAutoResolving is disabled and OpenIdConnect.ClientId is not set.");
                _eaOutput.WriteOutput(StringTable.h());
                return(false);
            }

            if(string.IsNullOrEmpty(_userSettings.ActiveServer.ServerUrl))
            {
                _logger.Error("--> ServerUrl is null or empty - verification not possible");
                _eaOutput.WriteOutput("--> ServerUrl is null or empty - verification not possible");
                return(false);
            }

            _logger.Info("--> Try to get Client-ID from Codebeamer.");
            var clientId = OpenIdConnectService.GetClientId(_userSettings.ActiveServer.ServerUrl);
            if(string.IsNullOrEmpty(clientId))
            {
                _logger.Warn("--> ClientId Autoresolving failed.");
                _eaOutput.WriteOutput("--> ClientId Autoresolving failed.");
                return(false);
            }
            else
                _userSettings.ActiveServer.OpenIdConnect.ClientId = clientId;
        }
        

        return this.GetAccessToken(progressBar);
    }


    /// <summary>
    /// Requests new tokens through OpenID Connect using the local listener. With a null progress
    /// bar, as in the background refresh, failures show no dialog. Otherwise an error dialog and
    /// the settings dialog follow, but the result stays false either way. The new token is stored
    /// before validation; true only if its access token is valid, while an invalid refresh token is
    /// only logged.
    /// </summary>
    private bool GetAccessToken(ProgressBarWindow progressBar)
    {
        _logger.Debug("Getting access token...");
        _eaOutput.WriteOutput("Getting access token...");

        var response = OpenIdConnectService.GetAccessTokenResponse(_userSettings.ActiveServer.OpenIdConnect, _userSettings.LocalListener);
        
        if (response == null || response.IsError)
        {
            _logger.Debug("--> Error calling GetAccessTokenResponse: " + response?.ErrorDescription);
            var progressMessage2 = StringTable.k();
            if (progressBar != null)
            {
                progressBar.SafeHide();
                CustomMessageBox.ShowError(progressMessage2,
                    AddinStrings.CodebeamerAuthenticationTitle, StringTable.B(), StringTable.B());

                if (!this.ManageCodebeamerServerSettings()) {
                    ShowAbortedMessage();
                    return (false);
                }
            }

            return false;
        }

        _userSettings.ActiveServer.OpenIdConnect.Token = AuthenticationToken.Create(response);

        if (OpenIdConnectService.IsAccessTokenValid(_userSettings.ActiveServer.OpenIdConnect.Token))
        {
            _logger.Debug("--> New access token received.");
            _eaOutput.WriteOutput("--> New access token received.");
            return true;
        }
        

        if (!OpenIdConnectService.IsRefreshTokenValid(_userSettings.ActiveServer.OpenIdConnect.Token))
        {
            _logger.Warn("Received tokens - but refresh token is not valid or expired - problems aviod?!");
        }

        _logger.Debug("--> Failed to get valid access token.");
        _eaOutput.WriteOutput("--> Failed to get valid access token.");
        return false;
    }

    /// <summary>
    /// StartRemoteControl's result decides cleanup: the backend is stopped afterwards only when
    /// that call returned true. includeTracker asks the backend to include tracker lists. Errors
    /// are logged at debug level and rethrown.
    /// </summary>
    private async Task<List<ProjectInfo>> GetProjectInfos(bool includeTracker = false)
    {
        var availableProjects = new List<ProjectInfo>();
        var startedByUs = false;

        try
        {
            startedByUs = RemoteControlGateway.StartRemoteControl(false);

            availableProjects = await _backendService
                .GetProjectsAsync(CYRIVEL.Apps.Codebeamer.EaAddin.Services.ConnectionService.GetConnection(_userSettings.ActiveServer), includeTracker).ConfigureAwait(false);
           
            return availableProjects;
        }
        catch (Exception e)
        {
            _logger.Debug(e.Message);
            throw;
        }
        finally
        {
            if(startedByUs) StopBackend();
        }
    }

    #region ===== Changeset managemnt ======

    /// <summary>
    /// Records every diagram opened through PostOpenDiagram while images are exported, so
    /// OnDiagramImageSaved can close it. Export errors are logged, not rethrown, so the sync
    /// continues. The diagramsOnly argument receives the combined diagramsOnly-and-embed flag from
    /// the caller.
    /// </summary>
    private void ExportDiagramsToUserDirectory(SyncResult result, bool diagramsOnly)
    {
        EaOutput eaOutput = EaOutput.GetInstance;
        Stopwatch stopWatch = new Stopwatch();
        _openedDiagrams = new List<int>();

        _events.PostOpenDiagram += OnDiagramOpened;
        try
        {
            eaOutput.WriteOutput(StringTable.m());
                
            DiagramImageExporter diagramPostProcessor = new DiagramImageExporter(_eaRepository, _userSettings.DiagramImageFileExtension);

            // fire event after image was exported - we can than close diagram if it was not opened by the user before
            _logger.Info($"Export {result.CreatedDiagramGuids.Length + result.UpdatedDiagramGuids.Length} diagrams to user directory...");
            eaOutput.WriteOutput($"Export {result.CreatedDiagramGuids.Length + result.UpdatedDiagramGuids.Length} diagrams to user directory...");
            diagramPostProcessor.ImageSaved += OnDiagramImageSaved;
            stopWatch.Restart();
            diagramPostProcessor.ExportDiagramImages(result.CreatedDiagramGuids, result.UpdatedDiagramGuids,
                result.DeletedDiagramGuids, diagramsOnly, _userSettings.AddDiagramNotesToDescription);
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Error in ExportDiagramsToUserDirectory().");
        }
        finally
        {
            stopWatch.Stop();
            // Unsubscribed in finally so later diagram openings are not recorded; the list is
            // cleared for the next export.
            _events.PostOpenDiagram -= OnDiagramOpened;
            _openedDiagrams.Clear();
        }

        _logger.Debug($"Elapsed={stopWatch.ElapsedMilliseconds}");
        eaOutput.WriteOutput(-1, "Export diagram(s) done.");
    }

    private void OnDiagramImageSaved(object sender, ImageSavedArgs e)
    {
        // Only diagrams recorded during this export are closed.
        if (_openedDiagrams.Contains(e.DiagramId))
            _events.Repository.CloseDiagram(e.DiagramId);
    }

    private void OnDiagramOpened(object sender, DiagramEventArgs e)
    {
        // Prevents duplicate ids when a diagram is opened more than once during the export.
        if (!_openedDiagrams.Contains(e.DiagramId))
            _openedDiagrams.Add(e.DiagramId);
    }

    #endregion

    #region Backend operations

    /// <summary>
    /// Connects in two steps: the backend opens the EA repository by its connection string, then
    /// the server with a ConnectionInfo extended by tracker id and mapping package GUID. A
    /// non-empty Exception list in either response becomes a GrpcException, so the server step
    /// never runs after a failed repository step.
    /// </summary>
    private void ConnectBackend(CodebeamerConnection connection, string trackerId, string mappingPackageGuid, ProgressBarWindow progressBar)
    {
        EaOutput eaOutput = EaOutput.GetInstance;
        Stopwatch stopWatch = new Stopwatch();

        progressBar.Update(StringTable.P());
        eaOutput.WriteOutput(StringTable.p());

        stopWatch.Restart();
        var repositoryConnectivity = _backendService.ConnectByUrl(_eaRepository.ConnectionString);
        stopWatch.Stop();

        if (repositoryConnectivity.Exception.Count > 0)
        {
            throw new GrpcException(repositoryConnectivity.Message, repositoryConnectivity.Exception);
        }

        _logger.Debug(StringTable.Q() + stopWatch.ElapsedMilliseconds + " ms");
        eaOutput.WriteOutput(-1, repositoryConnectivity.Message);

        progressBar.Update(StringTable.R());
        eaOutput.WriteOutput(StringTable.r());

        stopWatch.Restart();
        var connectionInfo = connection.ToConnectionInfo();
        connectionInfo.TrackerId = trackerId;
        connectionInfo.MappingPackageGuid = mappingPackageGuid;
        var serverConnectivity = _backendService.ConnectWithSettings(connectionInfo);
        stopWatch.Stop();

        if (serverConnectivity.Exception.Count > 0)
        {
            throw new GrpcException(serverConnectivity.Message, serverConnectivity.Exception);
        }

        _logger.Debug(StringTable.S() + stopWatch.ElapsedMilliseconds + StringTable.s());
        eaOutput.WriteOutput(-1, serverConnectivity.Message);
    }

    /// <summary>
    /// Closes the server connection by API URL first, then the repository connection, each with its
    /// own flag.
    /// </summary>
    private void CloseConnections(string apiUrl)
    {
        _logger.Debug(StringTable.T());
        _backendService.CloseConnectivity(apiUrl, false);
        _logger.Debug(StringTable.t());
        _backendService.CloseConnectivity(_eaRepository.ConnectionString, true);
    }

    /// <summary>
    /// Returns the backend message, which is the change-set text that ParseSyncResult expects; the
    /// timing is logged before the error check.
    /// </summary>
    private string SyncToEa(string syncPackageGuid)
    {
        EaOutput eaOutput = EaOutput.GetInstance;
        Stopwatch stopWatch = new Stopwatch();

        eaOutput.WriteOutput(StringTable.U());

        stopWatch.Restart();
        var response = _backendService.SyncToEa(syncPackageGuid);
        stopWatch.Stop();

        _logger.Debug(StringTable.u() + stopWatch.ElapsedMilliseconds + " ms");

        if (response.Exception.Count > 0)
        {
            throw new GrpcException(response.Message, response.Exception);
        }

        return response.Message;
    }

    /// <summary>
    /// Same contract as SyncToEa in the other direction; exportDiagrams comes from the package
    /// configuration.
    /// </summary>
    private string SyncToCodebeamer(string syncPackageGuid, bool exportDiagrams, bool exportAllNestedDiagrams)
    {
        EaOutput eaOutput = EaOutput.GetInstance;
        Stopwatch stopWatch = new Stopwatch();

        eaOutput.WriteOutput(StringTable.V());

        stopWatch.Restart();
        var response = _backendService.SyncToCodebeamer(syncPackageGuid, exportDiagrams, exportAllNestedDiagrams);
        stopWatch.Stop();

        _logger.Debug(StringTable.v() + stopWatch.ElapsedMilliseconds + " ms");

        if (response.Exception.Count > 0)
        {
            throw new GrpcException(response.Message, response.Exception);
        }

        return response.Message;
    }

    #endregion

    #region ====== import with loadSyncTrackerConfiguration local =======

    /// <summary>
    /// Import counterpart of ExportChanges: SaveConnectivity on the repository connection string
    /// with the flag set to true, run only after the user confirmed the change view.
    /// </summary>
    private void LoadSyncTrackerConfiguration()
    {
        EaOutput eaOutput = EaOutput.GetInstance;
        Stopwatch stopWatch = new Stopwatch();

        eaOutput.WriteOutput("Reload model...........Please wait...");

        stopWatch.Restart();
        var importConfig =
            _backendService.SaveConnectivity(_eaRepository.ConnectionString, true);
        stopWatch.Stop();

        _logger.Debug("Elapsed=" + stopWatch.ElapsedMilliseconds + " ms");

        if (importConfig.Exception.Count > 0)
        {
            throw new GrpcException(importConfig.Message, importConfig.Exception);
        }

        eaOutput.WriteOutput(importConfig.Message);
    }

    #endregion

    #region Export

    /// <summary>
    /// Export counterpart of LoadSyncTrackerConfiguration: SaveConnectivity on the server API URL
    /// with the flag set to false.
    /// </summary>
    private void ExportChanges()
    {
        EaOutput eaOutput = EaOutput.GetInstance;
        Stopwatch stopWatch = new Stopwatch();

        eaOutput.WriteOutput(StringTable.X());

        stopWatch.Restart();
        var response = _backendService.SaveConnectivity(CYRIVEL.Apps.Codebeamer.EaAddin.Services.ConnectionService.GetConnection(_userSettings.ActiveServer).ApiUrl, false);
        stopWatch.Stop();

        _logger.Debug(StringTable.x() + stopWatch.ElapsedMilliseconds + " ms");

        if (response.Exception.Count > 0)
        {
            throw new GrpcException(response.Message, response.Exception);
        }

        eaOutput.WriteOutput(response.Message);
    }

    /// <summary>
    /// Returns a change-set text in the same seven-part format, parsed by ParseSyncResult.
    /// </summary>
    private string SyncDiagramImages(string syncPackageGuid, bool exportAllNestedDiagrams, bool embedCompositeDiagrams)
    {
        EaOutput eaOutput = EaOutput.GetInstance;
        Stopwatch stopWatch = new Stopwatch();

        eaOutput.WriteOutput(StringTable.Y());

        stopWatch.Restart();
        var response = _backendService.SyncImages(syncPackageGuid, exportAllNestedDiagrams, embedCompositeDiagrams);
        stopWatch.Stop();

        _logger.Debug(StringTable.y() + stopWatch.ElapsedMilliseconds + " ms");

        if (response.Exception.Count > 0)
        {
            throw new GrpcException(response.Message, response.Exception);
        }

        return response.Message;
    }

    /// <summary>
    /// Final step of a diagrams-only or no-change export; the backend stores the images it
    /// prepared.
    /// </summary>
    private void SaveDiagramImages(bool embedCompositeDiagrams)
    {
        EaOutput eaOutput = EaOutput.GetInstance;
        Stopwatch stopWatch = new Stopwatch();

        eaOutput.WriteOutput(StringTable.Z());

        stopWatch.Restart();
        var response = _backendService.SaveImages(embedCompositeDiagrams);
        stopWatch.Stop();

        _logger.Debug(StringTable.z() + stopWatch.ElapsedMilliseconds + " ms");

        if (response.Exception.Count > 0)
        {
            throw new GrpcException(response.Message, response.Exception);
        }

        eaOutput.WriteOutput(response.Message);
    }

    #endregion

    #region codebeamer tag

    /// <summary>
    /// Without the advanced mapping feature, a full sync asks for project and tracker every run and
    /// saves a new simple configuration. Diagrams-only runs and the advanced feature use the stored
    /// configuration. If it is missing or has tracker id 0, the full mapping dialog runs without
    /// starting the backend, which is already running. Returns null when a dialog is cancelled.
    /// </summary>
    private async Task<PackageConfiguration> ConfigureExportMapping(bool diagramsOnly, Direction direction, EA.Package selectedComPackage,
        ProgressBarWindow progressBar)
    {
        string progressMessage = StringTable.Gz();
        progressBar.Update(progressMessage);

        var configurationStore = new MappingConfigurationStore();
        if (!diagramsOnly && !_featureService.IsEnabled(Feature.AdvancedMappingConfiguration))
        {
            return await SelectPackageConfiguration(selectedComPackage, progressBar).ConfigureAwait(false);
        }
        else
        {
            var configuration = configurationStore.LoadConfigurationFromPackage(selectedComPackage);
            if (configuration == null || configuration.TrackerId == 0)
            {
                _eaOutput.WriteOutput("mapping for " + selectedComPackage.Name + " will be created now.");
                if(await ConfigureMappingForPackage(selectedComPackage, direction, progressBar, false).ConfigureAwait(false))
                {
                    progressBar.Update(progressMessage);
                    progressBar.SafeShow();
                    // the packageId may have changed due to using eaRepository.GetPackageByGuid(selectedPackage.PackageGUID) and then configurationStore.LoadConfigurationFromPackage
                    selectedComPackage = _eaRepository.GetPackageByGuid(selectedComPackage.PackageGUID);
                    configuration = configurationStore.LoadConfigurationFromPackage(selectedComPackage);
                }
                else return null;
            }
            return configuration;
        }
    }

    /// <summary>
    /// Asks for a project and tracker and saves a default simple mapping to the package. The
    /// direction is always stored as ToEa (from codebeamer), whichever way the sync runs. Returns null if
    /// the dialog is not confirmed.
    /// </summary>
    private async Task<PackageConfiguration> SelectPackageConfiguration(EA.Package selectedPackage, ProgressBarWindow progressBar)
    {
        string progressMessage = StringTable.gf();
        progressBar.Update(progressMessage);

        // Loads projects together with their trackers so the simple dialog can offer both.
        var projectInfos = await GetProjectInfos(true).ConfigureAwait(false);
        _logger.Debug(string.Format(StringTable.gG(), projectInfos.Count));
        // With no projects the null-conditional yields a null count, which string.Format renders
        // as empty.
        _logger.Debug(string.Format(StringTable.gg(), projectInfos.FirstOrDefault()?.Trackers.Count));

        var configurationViewModel = new ConfigurationSimpleViewModel(selectedPackage.Name, projectInfos);
        bool? dialogResult = null;

        var thread = new Thread(() =>
        {
            var simpleImportDialog = new ConfigurationWindowSimple();
            configurationViewModel.CloseUi += (sender, closeResult) =>
            {
                simpleImportDialog.DialogResult = closeResult;
                simpleImportDialog.Close();
            };

            simpleImportDialog.DataContext = configurationViewModel;
            // The dialog thread hides the progress bar while the dialog is open and shows it again
            // after it closes.
            progressBar.SafeHide();
            dialogResult = simpleImportDialog.ShowDialog();
            progressBar.SafeShow();
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        thread.Join();

        if (dialogResult == true)
        {
            var configuration = new PackageConfiguration(selectedPackage);
            // Confirmed selections get the default simple mapping template with the shared value
            // converters; SelectedTracker and SelectedProject are read without null checks, so
            // confirmation needs both selected.
            configuration.Mapping = Map.Create(new MappingConfigurator().LoadMappingTemplate(MappingConstants.Defaults.Simple, true), Configuration.Mapping.ValueConverters);
            configuration.TrackerId = configurationViewModel.SelectedTracker.ID;
            configuration.ProjectId = configurationViewModel.SelectedProject.ID;
            configuration.Direction = Direction.ToEa;
            new MappingConfigurationStore().SaveConfigurationToPackage(configuration);
            return configuration;
        }

        return null;
    }
    #endregion

    /// <summary>
    /// Opens the server settings dialog modally on an STA thread. Returns whether the settings are
    /// valid after it closes, not whether the user saved. The feature set is rebuilt and logged
    /// after every close. startBackend true starts the backend before the dialog and stops it
    /// afterwards; exceptions are logged and yield false.
    /// </summary>
    public bool ManageCodebeamerServerSettings(bool startBackend = false)
    {
        if (startBackend)
        {
            ShowEaOutput();
            _eaOutput.WriteOutput("Hide Backend Window.");
            RemoteControlGateway.StartRemoteControl(false);
        }

        var serverConfigurationViewModel = ServerConfigurationViewModel.Create(_userSettings, _featureService);
        serverConfigurationViewModel.Title = AddinStrings.CodebeamerAuthenticationTitle;

        // async void handler for the dialog's validate request. It checks the entered URL and
        // credentials through the backend and reports the result as a status text with a green or
        // red brush.
        async void ValidateCredentials(Server server)
        {
            var connection = new CodebeamerConnection(server.ServerUrl, server.Credentials);
            var validationResult = await _backendService.ValidateCredentialsAsync(connection).ConfigureAwait(false);
            serverConfigurationViewModel.StatusMessage = validationResult.Success
                ? AddinStrings.MsgCbConnectionOk
                : StringTable.hP() + validationResult.Message + StringTable.Hy();
            serverConfigurationViewModel.Color = validationResult.Success ? Brushes.Green : Brushes.Red;
        }
        
        var result =false;
        try
        {
            var thread = new Thread(() =>
            {
                var configurationArea = new ServerConfigurationWindow();

                configurationArea.DataContext = serverConfigurationViewModel;
                serverConfigurationViewModel.ValidateCredentials += ValidateCredentials;
                configurationArea.ShowDialog();

                // A null output is passed, so validation writes no messages here.
                result = _userSettings.AreValid(null);
                _featureService.VersionFeatures = AddinFeatures.Create(_userSettings);
                Logging.LogFeatures(_featureService);
            }); 
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
        }
        catch (Exception e)
        {
            _logger.Error(e, "Failure during ManageCodebeamerServerSettings()");
        }
        finally
        {
            if (startBackend)
            {
                this.StopBackend();
            }
        }
        return result;
    }


    /// <summary>
    /// Initializes the shared output window once per connector and shows it; bClear false keeps
    /// earlier text, as ConfigureMappingForPackage uses it.
    /// </summary>
    private void ShowEaOutput(bool bClear = true)
    {
        if (_eaOutput == null)
        {
            _eaOutput = EaOutput.GetInstance;
            _eaOutput.InitEaOutput(_eaRepository, AddinStrings.EaOutputName);
        }

        _eaOutput.Show();
    
        if(bClear)
        {
            _eaOutput.Clear();
        }
    }

    /// <summary>
    /// Delay equals the token's remaining lifetime minus the margin, but at least 5 seconds.
    /// Example: 10 minutes left with a 2-minute margin gives 600000 - 120000 = 480000 ms. With
    /// margin 0 and 20 seconds left, 20000 - 30000 is negative, so 5000 is used. Requires a stored
    /// access token.
    /// </summary>
    private int GetTokenRefreshDelay()
    {
        int waittime = TOKEN_REFRESH_TIME_BUFFER_MILLISECONDS;
        if (_userSettings.ActiveServer.OpenIdConnect.TokenRefreshTimeBufferInMinutes > 0)
        {
            waittime = _userSettings.ActiveServer.OpenIdConnect.TokenRefreshTimeBufferInMinutes * 60 * 1000;
        }

        int trigger = (int)Math.Max((_userSettings.ActiveServer.OpenIdConnect.Token.AccessToken.ValidUntil - DateTime.UtcNow).TotalMilliseconds - waittime, TOKEN_REFRESH_MINIMUM_CHECK_INTERVAL_MILLISECONDS);

        _logger.Debug(string.Format(StringTable.E(), _userSettings.ActiveServer.OpenIdConnect.TokenRefreshTimeBufferInMinutes));
        return trigger;
    }

    /// <summary>
    /// One refresh round: wait, then request new tokens if the backend is still connected, push
    /// them and schedule the next round. A disconnected backend or a failed request ends the loop.
    /// GetAccessToken(null) runs a full token request without dialogs, not a refresh-token grant.
    /// </summary>
    private async Task<bool> RefreshTokenAsync()
    {
        int trigger = GetTokenRefreshDelay();

        _logger.Info($"Initial token refresh trigger in {trigger}ms...");

        await Task.Delay(trigger, this.refreshtaskCancellationToken.Token);

        // Cancellation during the delay throws from Task.Delay; this check covers cancellation
        // that arrives just as the delay completes.
        if (this.refreshtaskCancellationToken.IsCancellationRequested)
        {
            _logger.Info("--> Background task cancelled.");
            return(false);
        }

        if (!this._backendService.IsBackendConnected())
        {
            _logger.Info("--> No message has happened - thus, no request for token refresh.");
            return(false);
        }

        // Get a new set of tokens
        bool renewed = this.GetAccessToken(null);

        if(renewed)
        {
            // push it to the backend
            var accessToken = _userSettings.ActiveServer.OpenIdConnect.Token.AccessToken;
            var response = await _backendService.UpdateAccessTokenAsync(accessToken.Token);
            // Must be cleared before StartTokenRefresh, whose guard would otherwise see this
            // still-running task and refuse to start the next round.
            this.tokenRefreshTask = null;
            _logger.Info($"--> Token update message returned.");
            _logger.Debug($"--> Token expires at {accessToken?.ValidUntil}");
            // Trigger the next iteration
            this.StartTokenRefresh();
        }
        return(renewed);
    }

    /// <summary>
    /// async void, so Verify does not wait on it. A task that ran to completion is only replaced
    /// once RefreshTokenAsync has set the field to null. Each start gets a fresh cancellation
    /// source. The await catches the TaskCanceledException caused by StopBackend and logs any other
    /// exception as a warning.
    /// </summary>
    private async void StartTokenRefresh()
    {
        if (this.tokenRefreshTask == null || this.tokenRefreshTask.IsCanceled || this.tokenRefreshTask.IsFaulted)
        {
            this.refreshtaskCancellationToken = new CancellationTokenSource();
            this.tokenRefreshTask = Task.Run(this.RefreshTokenAsync);

            try
            {
                await this.tokenRefreshTask;
            }
            catch (TaskCanceledException tce)
            {
                _logger.Info($"--> Background task was cancelled during await.");
                _logger.Debug($"--> TaskCanceledException {tce}");
            }
            catch (Exception ex)
            {
                _logger.Warn(ex,$"--> Background thread received an exception.");
            }
        } else {
            _logger.Debug("--> Avoid starting of backtround task twice.");
        }
    }

    /// <summary>
    /// Stops the backend process and cancels the token refresh loop together, so no refresh targets
    /// a stopped backend.
    /// </summary>
    public void StopBackend()
    {
        RemoteControlGateway.StopRemoteControl();
        StopBackgroundTask();
    }

    private void StopBackgroundTask()
    {
        // Null-conditional because no refresh source exists when OpenID Connect was never used.
        this.refreshtaskCancellationToken?.Cancel();
    }

    /// <summary>
    /// Parsed change-set summary: counts stay strings as sent by the backend, and the GUID arrays
    /// are never null after ParseSyncResult, possibly empty.
    /// </summary>
    internal class SyncResult
    {
        public string Created;
        public string Updated;
        public string Deleted;
        public string[] CreatedDiagramGuids;
        public string[] UpdatedDiagramGuids;
        public string[] DeletedDiagramGuids;
        public string[] IgnoredDiagramGuids;
    }
}
