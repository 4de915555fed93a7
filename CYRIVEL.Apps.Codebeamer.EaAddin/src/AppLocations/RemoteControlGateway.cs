using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

using Grpc.Core;
using CYRIVEL.Apps.Codebeamer.EaAddin;
using CYRIVEL.Apps.Codebeamer.EaAddin.Configuration;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc;
using CYRIVEL.Apps.Codebeamer.EaAddin.Services;
using CYRIVEL.Apps.Codebeamer.EaAddin.Settings;
using NLog;

namespace AppLocations
{
    /// <summary>
    /// Kapselt die Verwendung des RemoteClient und Service Zugriffs
    /// </summary>
    internal class RemoteControlGateway
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// One client is shared by every gateway instance, because the field is static. The
        /// instance methods below dereference it without a check, so StartRemoteControl must have
        /// run first or they throw NullReferenceException.
        /// </summary>
        private static RemoteControl _remoteControl;

        /// <summary>
        /// Instantiiert den RemoteControl Client (das erste mal) und startet die Host Application.
        /// </summary>
        /// <param name="forceShutdownHost">Falls Laufend den Prozess beenden</param>
        /// <returns>True, wenn die Host Application gestartet wurde</returns>
        public static bool StartRemoteControl(bool forceShutdownHost = false)
        {
            bool instantiated = false;

            // The client is created only once; later calls reuse it and only restart the host
            // process.
            if (_remoteControl == null)
            {
                _remoteControl = new RemoteControl();
            }

            // Forcing a shutdown before the running check below means a forced call always ends
            // with a freshly started host.
            if (forceShutdownHost && _remoteControl.Running)
            {
                _remoteControl.HostForceShutdown();
            }

            if (!_remoteControl.Running)
            {
                _remoteControl.HostRun(EAMem.EnterpriseArchitect(), Logging.IsExtendedLoggingEnabled);

                // True only when HostRun was called in this invocation; false means a host was
                // already running and was left as it is.
                instantiated = true;
            }

            return instantiated;
        }
        /// <summary>
        /// beendet den Host Prozess
        /// </summary>
        public static void StopRemoteControl()
        {
            // Null-safe, so calling this before any start or a second time does nothing.
            if (_remoteControl?.Running == true)
            {
                _remoteControl.HostForceShutdown();
            }
        }


        /// <summary>
        /// Sendet die GUID des EA.Repository zum back-end-Service zum Laden der Codebeamer
        /// Verbindungseinstellungen des aktuellen (EA-)Modells.
        /// </summary>
        /// <param name="eaRepositoryGuid">GUID des EA.Repository</param>
        /// <returns>Ein Konfigurationscontainer mit Codebeamer Verbindungseinstellungen.</returns>
        public ResponseConnectivity ConnectByUrl(string eaRepositoryGuid)
        {
            // The second argument is always true here, so loading by repository GUID is always
            // sent as the default connection.
            RequestConnectivity request = RequestConnectivity.New(eaRepositoryGuid, true);

            return _remoteControl.BackendRelayService.LoadModel(request);
        }

        /// <summary>
        /// Sendet die Codebeamer Verbindungseinstellungen zum back-end-Service zum Laden des aktuellen (EA-)Modells.
        /// </summary>
        /// <param name="connectionInfo">Codebeamer Verbindungseinstellungen</param>
        /// <returns>Ein Konfigurationscontainer mit Codebeamer Verbindungseinstellungen.</returns>
        public ResponseConnectivity ConnectWithSettings(CodebeamerConnectionInfo connectionInfo)
        {
            RequestConnectivity request = RequestConnectivity.New(connectionInfo);
            UserSettings userSettings = SettingsService.LoadUserSettings();
            // Only this path copies the user's navigation-link setting into the request;
            // ConnectByUrl leaves that property as RequestConnectivity.New sets it.
            request.WriteNavigationLinks = userSettings.WriteNavigationLinks;

            return _remoteControl.BackendRelayService.LoadModel(request);
        }

        /// <summary>
        /// Sendet die GUID des EA.Repository zum back-end-Service zum Speichern der Codebeamer
        /// Verbindungseinstellungen des aktuellen (EA-)Modells.
        /// </summary>
        /// <param name="eaRepositoryGuid">GUID des EA.Repository</param>
        /// <param name="isDefaultConnection">True wenn die Verbindung für ein neues Modell ist</param>
        /// <returns>Ein Konfigurationscontainer mit Codebeamer Verbindungseinstellungen.</returns>
        public  ResponseConnectivity SaveConnectivity(string eaRepositoryGuid, bool isDefaultConnection)
        {
            RequestConnectivity request = RequestConnectivity.New(eaRepositoryGuid, isDefaultConnection);

            return _remoteControl.BackendRelayService.SaveModel(request);
        }
        public  ResponseConnectivity CloseConnectivity(string eaRepositoryGuid, bool isDefaultConnection)
        {
            RequestConnectivity request = RequestConnectivity.New(eaRepositoryGuid, isDefaultConnection);

            return _remoteControl.BackendRelayService.CloseModel(request);
        }


        /// <summary>
        /// Sendet das angegebene Package Objekt zum back-end-Service zur Synchronisation nach EA.
        /// </summary>
        /// <param name="packageGuid">EA Package Objekt</param>
        public  ResponseOperation SyncToEa(string packageGuid)
        {
            RequestSyncToEa request = RequestSyncToEa.New(packageGuid);
            return _remoteControl.BackendRelayService.SyncToEA(request);
        }


        /// <summary>
        /// Sendet das angegebene Package Objekt zum back-end-Service zur Synchronisation nach Codebeamer.
        /// </summary>
        /// <param name="packageGuid">EA Package Objekt</param>
        public  ResponseOperation SyncToCodebeamer(string packageGuid, bool determineMode, bool createModel)
        {
            // The last flag is false for a plain sync; SyncImages passes true for it and always
            // sets determineMode to true.
            RequestSyncToCodebeamer request = RequestSyncToCodebeamer.New(packageGuid, determineMode, createModel, false);
            return _remoteControl.BackendRelayService.SyncToCodebeamer(request);
        }
        public  ResponseOperation SyncImages(string packageGuid, bool createModel, bool overwriteAll)
        {
            RequestSyncToCodebeamer request = RequestSyncToCodebeamer.New(packageGuid, true, createModel, true, overwriteAll);
            return _remoteControl.BackendRelayService.SyncImages(request);
        }
        public  ResponseOperation SaveImages(bool overwriteAll)
        {
            RequestSaveImages request = RequestSaveImages.New(overwriteAll);
            return _remoteControl.BackendRelayService.SaveImages(request);
        }

        /// <summary>
        /// Validiert die Codebeamer Anmeldedaten
        /// </summary>
        /// <param name="connection">Codebeamer Anmeldedaten</param>
        /// <returns>OperationResult nutzdaten nicht gesetzt</returns>
        public async Task<OperationResult> ValidateCredentialsAsync(CodebeamerConnection connection)
        {
            // Starts as success with an empty message; either the response or the catch block
            // overwrites both fields, so callers always get a result and never an exception from
            // this method.
            OperationResult result = new OperationResult(true, string.Empty);

            try
            {
                RequestValidateCredentials request = RequestValidateCredentials.New(connection.ApiUrl, connection.Credentials.Username, connection.Credentials.Password);
                _logger.Debug($"call ValidateCredentials...");

                // The backend call is synchronous, so it runs on the thread pool to keep the
                // caller's thread free; ConfigureAwait(false) means the code after the await does
                // not return to the calling synchronization context.
                await Task.Run(() =>
                {
                    ResponseValidateCredentials response = _remoteControl.BackendRelayService.ValidateCredentials(request);

                    _logger.Debug("...ValidateCredentials response login: " + response.LoginOk + " error: " + response.Exception);

                    result.Success = response.LoginOk;
                    result.Message = response.Exception;
                }).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                result.Success = false;
                result.Message = e.Message;
                _logger.Error(e, "RemoteServiceFacade.ValidateCredentials");
            }

            return result;
        }

        /// <summary>
        /// Liest die Codebeamer Projekte (optional mit ihren Trackers) und gibt sie zurück
        /// </summary>
        /// <param name="connection">Verbindungseinstellungen</param>
        /// <param name="includeTracker">Trackers der Projekte mitlesen</param>
        /// <returns>Nutzdaten sind List<ProjectInfo></returns>
        /// <exception cref="ApplicationException"></exception>
        public async Task<List<ProjectInfo>> GetProjectsAsync(CodebeamerConnection connection, bool includeTracker = false)
        {
            List<ProjectInfo> projects = null;

            try
            {
                _logger.Debug("-> GetCodebeamerProjects");

                RequestCodebeamerProjects request = RequestCodebeamerProjects.New(connection.ToConnectionInfo());

                await Task.Run(() =>
                {
                    ResponseCodebeamerProjects response = _remoteControl.BackendRelayService.GetCodebeamerProjects(request);

                    // An error reported by the host arrives as text in the response, not as a gRPC
                    // fault; it is raised here so that callers see one kind of failure for both
                    // cases.
                    if (!string.IsNullOrEmpty(response.Exception))
                    {
                        throw new ApplicationException(response.Exception);
                    }

                    // If the deserialized list is null, the Count in the next log line throws, and
                    // that exception is logged and rethrown like a host error.
                    projects = response.Data.Deserialize<List<ProjectInfo>>();
                    _logger.Debug("<- GetCodebeamerProjects count {0}", projects.Count);
                }).ConfigureAwait(false);

                // Trackers are fetched one project at a time, in order, so n projects cost n
                // further round trips after the project list; the first failing project aborts the
                // whole call.
                if (includeTracker && projects != null)
                {
                    foreach (ProjectInfo info in projects)
                    {
                        info.Trackers = await GetTrackersAsync(connection, info.ID).ConfigureAwait(false);
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, "GetCodebeamerProjects");
                throw;
            }

            return projects;
        }


        /// <summary>
        /// Liest die Trackers des Codebeamer Projekts und gibt sie zurück
        /// </summary>
        /// <param name="connection">Verbindungseinstellungen</param>
        /// <param name="projectId">Projekt</param>
        /// <returns>Nutzdaten sind List<TrackerInfo></returns>
        /// <exception cref="ApplicationException"></exception>
        public async Task<List<TrackerInfo>> GetTrackersAsync(CodebeamerConnection connection, int projectId)
        {
            // Starts as an empty list, but the deserialized value replaces it, so a null payload
            // is not turned into an empty list.
            List<TrackerInfo> trackers = new List<TrackerInfo>();

            try
            {
                _logger.Debug("-> GetCodebeamerTrackers project {0}", projectId);

                RequestCodebeamerTrackers request = RequestCodebeamerTrackers.New(projectId, connection.ToConnectionInfo());

                await Task.Run(() =>
                {
                    ResponseCodebeamerTrackers response = _remoteControl.BackendRelayService.GetCodebeamerTrackers(request);

                    if (!string.IsNullOrEmpty(response.Exception))
                    {
                        throw new ApplicationException(response.Exception);
                    }

                    trackers = response.Data.Deserialize<List<TrackerInfo>>();
                    _logger.Debug("<- GetCodebeamerTrackers count {0}", trackers.Count);
                }).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                _logger.Error(e, "GetCodebeamerTrackers");
                throw;
            }

            return trackers;
        }

        /// <summary>
        /// Liest die Feld-Definitionen des Codebeamer Trackers und gibt sie zurück
        /// </summary>
        /// <param name="connection">Verbindungseinstellungen</param>
        /// <param name="trackerId">Tracker</param>
        /// <returns>Die Feld-Definitionen als Zeichenkette</returns>
        /// <exception cref="ApplicationException"></exception>
        private async Task<string> FetchFieldDefinitionsAsync(CodebeamerConnection connection, int trackerId)
        {
            string fieldDefinitionString = string.Empty;

            try
            {
                _logger.Debug("-> GetCodebeamerFieldDefinitions tracker {0}", trackerId);

                RequestCodebeamerFieldDefinitions request = RequestCodebeamerFieldDefinitions.New(trackerId, connection.ToConnectionInfo());

                await Task.Run(() =>
                {
                    ResponseCodebeamerFieldDefinitions response = _remoteControl.BackendRelayService.GetCodebeamerFieldDefinitions(request);

                    if (!string.IsNullOrEmpty(response.Exception))
                    {
                        throw new ApplicationException(response.Exception);
                    }

                    fieldDefinitionString = response.Data.Deserialize<string>();
                    // This logs the whole definition string, not a count, despite the message
                    // text.
                    _logger.Debug("<- GetCodebeamerFieldDefinitions count {0}", fieldDefinitionString);
                }).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                _logger.Error(e, "GetCodebeamerFieldDefinitions");
                throw;
            }

            return fieldDefinitionString;
        }

        /// <summary>
        /// Liest die Feld-Definitionen des angegebenen Codebeamer Trackers und gibt sie zurück
        /// </summary>
        /// <param name="connection">Verbindungseinstellungen</param>
        /// <param name="tracker">Tracker</param>
        /// <returns>Die Feld-Definitionen als Zeichenkette</returns>
        public async Task<string> GetTrackerFieldDefinitionsAsync(CodebeamerConnection connection, TrackerInfo tracker)
        {
            // Throws NullReferenceException if tracker is null, before any backend call is made.
            return await FetchFieldDefinitionsAsync(connection, tracker.ID).ConfigureAwait(false);
        }

        public async Task<ResponseOperation> DiffWithLemonTreeAsync(string packageGuid, string trackerId, string direction)
        {
            // Stays null only if the task throws; in that case the await rethrows, so the caller
            // never receives the null.
            ResponseOperation response = null;

            await Task.Run(() =>
            {
                RequestDiffWithLemonTree request = RequestDiffWithLemonTree.New(packageGuid, trackerId, direction);
                response = _remoteControl.BackendRelayService.DiffWithLemonTree(request);
            }).ConfigureAwait(false);

            return response;
        }

        public bool IsBackendConnected()
        {
            // True only when a client exists and its relay service is set; this says nothing about
            // whether the host process is still running.
            return _remoteControl?.BackendRelayService != null;
        }

        public async Task<ResponseUpdateAccessToken> UpdateAccessTokenAsync(string token)
        {
            ResponseUpdateAccessToken response = null;

            await Task.Run(() =>
            {
                RequestUpdateAccessToken request = RequestUpdateAccessToken.New(token);
                // The new token is handed to the host. No error handling here, so exceptions reach
                // the caller through the await.
                response = _remoteControl.BackendRelayService.UpdateAccessToken(request);
            }).ConfigureAwait(false);

            return response;
        }
    }
}
