/*
 * Serves the gRPC relay calls from the add-in and keeps one Enterprise Architect wrapper and one
 * Codebeamer wrapper as state shared across calls. LoadModel must run first with IsEAModel set,
 * which stores the connection string and builds and loads EaWrapper. A second LoadModel for
 * Codebeamer then needs that loaded EA model: it reads the mapping configuration from EA, builds
 * CbWrapper and migrates EA data into it. The sync, image, save and close calls then work on the
 * two wrappers' facades, in one direction or the other. Most handlers catch every exception and
 * return it inside the response. The project, tracker and field-definition queries build their own
 * short-lived Codebeamer adapter, so they need no loaded model.
 */
using Grpc.Core;

using CYRIVEL.Apps.Codebeamer.EaAddin.Backend.LemonTree;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc;
using CYRIVEL.DataAccess.UniqueMint.Adapter.CodeBeamer;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataModels.MyUml.Uml2;

using NLog;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Backend
{
    /// <summary>
    /// Request handlers for RelayService; a single instance serves all calls, so the wrapper
    /// properties below persist between requests.
    /// </summary>
    public class MessagingServiceImpl : RelayService.RelayServiceBase
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The request text is matched in its JSON form, so only a quoted "Password" or
        /// "AccessToken" value is masked; the lazy group stops at the first closing quote.
        /// </summary>
        private static readonly Regex _secretRegex = new Regex("\"(Password|AccessToken)\": \"(.*?)\"", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Set only by an EA LoadModel and reused later when a Codebeamer LoadModel builds
        /// CbWrapper; it stays null until then.
        /// </summary>
        private string? _eaConnectionString = null;

        /// <summary>
        /// Null until the first EA LoadModel. A call that uses it earlier throws inside its try
        /// block and gets back a failed response.
        /// </summary>
        internal EnterpriseArchitectWrapper EaWrapper { get; private set; }

        /// <summary>
        /// Replaced on each Codebeamer LoadModel. It is null until then, which is why
        /// UpdateAccessToken checks it.
        /// </summary>
        internal CodebeamerWrapper CbWrapper { get; private set; }

        /// <summary>
        /// Created once with the service and passed both model wrappers on each diff call.
        /// </summary>
        internal LemonTreeWrapper LTWrapper { get; } = new LemonTreeWrapper();


        /// <summary>
        /// The caller's method name fills callerName at compile time, so each log line names the
        /// RPC. First secrets are masked, then the connection-string sanitizer runs over the
        /// result.
        /// </summary>
        private void LogRequest(Google.Protobuf.IMessage request, [System.Runtime.CompilerServices.CallerMemberName] string callerName = null)
        {
            // Example: "Password": "abc" becomes "Password": "*****". Group 1 keeps the key as
            // matched, so a lowercase "password" stays lowercase.
            var requestLog = _secretRegex.Replace(
                         request.ToString(),
                         (match) => $"\"{match.Groups[1].Value}\": \"*****\"");
            _logger.Debug("Incoming " + callerName + " request: " + EaDbConnectionProvider.SanitizeConnectionString(requestLog));
        }

        public override Task<ResponsePing> Ping(RequestPing request, ServerCallContext context)
        {
            LogRequest(request);

            // Despite its name, this holds the executing assembly's file path, not a version
            // number. It is joined with the local time as the ping text.
            string apiVersion = Assembly.GetExecutingAssembly().Location;

            ResponsePing response = new ResponsePing()
            {
                ReqId = request.ReqId,
                MessageAndTimeStamp = apiVersion + " --- " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
            };

            return Task.FromResult(response);
        }

        /// <summary>
        /// Succeeds only when the adapter returns the exact CodebeamerDirect.OK string. Any other
        /// returned text goes back as Exception with LoginOk false.
        /// </summary>
        public override Task<ResponseValidateCredentials> ValidateCredentials(RequestValidateCredentials request, ServerCallContext context)
        {
            LogRequest(request);

            bool loginOk = false;
            string exceptionData = "";

            try
            {
                // Builds a standalone adapter from the request's Codebeamer settings, independent
                // of CbWrapper.
                CodebeamerDirect cbAdapter = new CodebeamerDirect(request.Codebeamer);

                string result = cbAdapter.ValidateCredentials(request.Codebeamer.Credentials.Username);

                // string.Equals is ordinal and case-sensitive here, so a differently cased OK
                // counts as a failure.
                if (result.Equals(CodebeamerDirect.OK))
                {
                    loginOk = true;
                }
                else
                {
                    exceptionData = result;
                }
            }
            catch (Exception ex)
            {
                // Logs only the URL, so the credentials never reach the log.
                _logger.Error(ex, $"Error validate credentials: " + request.Codebeamer.Url);
                return Task.FromResult(new ResponseValidateCredentials()
                {
                    ReqId = request.ReqId,
                    LoginOk = false,
                    Exception = ex.Message
                });
            }

            return Task.FromResult(new ResponseValidateCredentials()
            {
                ReqId = request.ReqId,
                LoginOk = loginOk,
                Exception = exceptionData
            });
        }

        /// <summary>
        /// Handles both stages of loading, chosen by IsEAModel. The EA stage must come first,
        /// because the Codebeamer stage needs EaWrapper, its mapping configuration and the stored
        /// connection string.
        /// </summary>
        public override Task<ResponseConnectivity> LoadModel(RequestConnectivity request, ServerCallContext context)
        {
            LogRequest(request);

            try
            {
                if (request.IsEAModel)
                {
                    _eaConnectionString = request.ConnectionString;

                    // Each EA load replaces the wrapper, dropping any earlier EA model state.
                    EaWrapper = new EnterpriseArchitectWrapper(_eaConnectionString);

                    _logger.Debug("load EA");
                    EaWrapper.LoadModel();
                    _logger.Debug("load EA done");
                }
                else
                {
                    // If no EA load has run, EaWrapper is null and this line throws. The catch
                    // turns that into a failed response, just like the explicit exception.
                    if (!EaWrapper.IsLoaded)
                    {
                        throw new ApplicationException("UniqueMint must be loaded first!");
                    }

                    // configExisted is passed on to CbWrapper.LoadModel below.
                    string configVersion = EaWrapper.GetMappingConfiguration(
                        request.Codebeamer.MappingPackageGuid,
                        out bool configExisted);

                    // A null or empty version means no mapping configuration was found for the
                    // given package GUID, so loading stops before any Codebeamer access.
                    if (string.IsNullOrEmpty(configVersion))
                    {
                        throw new ApplicationException("Configuration not found!");
                    }

                    // A value that is not a valid Int32 throws here, and the failure comes back in
                    // the response.
                    var trackerId = Convert.ToInt32(request.Codebeamer.TrackerId);

                    var settings = new CodebeamerSettings()
                    {
                        Url = request.Codebeamer.Url,
                        TrackerId = trackerId,
                        Credentials = new Credentials
                        {
                            Username = request.Codebeamer.Credentials.Username,
                            Password = request.Codebeamer.Credentials.Password
                        },
                        UseAccessToken = request.Codebeamer.UseOpenIdConnect,
                    };
                    // The token is copied only when OpenID Connect is on and a token is present.
                    // Otherwise AccessToken keeps its default and the username and password are
                    // set.
                    if (settings.UseAccessToken && request.Codebeamer.AccessToken != null)
                    {
                        settings.AccessToken = request.Codebeamer.AccessToken;
                    }

                    // Diagram images go into a fixed subfolder of the current user's roaming
                    // application data folder.
                    var imageExportPath = System.IO.Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                        "MelteBex",
                        "LemonTree.Connect.codebeamer",
                        "DiagramImages");
                    // A new wrapper is built on each Codebeamer load, using the EA connection
                    // string stored by the earlier EA load.
                    CbWrapper = new CodebeamerWrapper(
                        settings,
                        configVersion,
                        _eaConnectionString,
                        request.Codebeamer.MappingPackageGuid,
                        imageExportPath,
                        request.WriteNavigationLinks);

                    _logger.Debug("load codebeamer");
                    CbWrapper.LoadModel(configExisted);
                    _logger.Debug("load codebeamer done");

                    _logger.Debug("migrate EA data");
                    // Runs after the Codebeamer model is loaded, because EA migration is given the
                    // loaded CbWrapper.
                    EaWrapper.Migrate(CbWrapper);
                    _logger.Debug("migrate EA data done");
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error LoadModel: " + EaDbConnectionProvider.SanitizeConnectionString(request.ConnectionString));
                return Task.FromResult(ResponseConnectivity.New(request.ReqId, false, ex));
            }

            return Task.FromResult(new ResponseConnectivity()
            {
                ReqId = request.ReqId,
                IsComplete = true
            });
        }

        /// <summary>
        /// Saves only the side chosen by IsEAModel. The model must have been loaded, or the null
        /// wrapper throws and a failed response comes back.
        /// </summary>
        public override Task<ResponseConnectivity> SaveModel(RequestConnectivity request, ServerCallContext context)
        {
            LogRequest(request);

            try
            {
                if (request.IsEAModel)
                {
                    EaWrapper.Save();
                }
                else
                {
                    CbWrapper.Save();
                }
            }
            catch (AggregateException aEx)
            {
                _logger.Error(aEx, "Error SaveModel: " + EaDbConnectionProvider.SanitizeConnectionString(request.ConnectionString));
                return Task.FromResult(ResponseConnectivity.New(request.ReqId, false, aEx));
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error SaveModel: " + EaDbConnectionProvider.SanitizeConnectionString(request.ConnectionString));
                return Task.FromResult(ResponseConnectivity.New(request.ReqId, false, ex));
            }

            return Task.FromResult(new ResponseConnectivity()
            {
                ReqId = request.ReqId,
                IsComplete = true
            });
        }

        /// <summary>
        /// Clears the chosen model's contents but keeps the wrapper object, so later calls still
        /// reach the cleared wrapper, not a null one.
        /// </summary>
        public override Task<ResponseConnectivity> CloseModel(RequestConnectivity request, ServerCallContext context)
        {
            LogRequest(request);

            try
            {
                if (request.IsEAModel)
                {
                    _logger.Debug("Clearing EA Model");
                    EaWrapper.ClearModel();
                }
                else
                {
                    _logger.Debug("Clearing CB Model");
                    CbWrapper.ClearModel();
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error CloseModel: " + EaDbConnectionProvider.SanitizeConnectionString(request.ConnectionString));
                return Task.FromResult(ResponseConnectivity.New(request.ReqId, false, ex));
            }

            _logger.Debug("CloseModel completed");
            return Task.FromResult(new ResponseConnectivity()
            {
                ReqId = request.ReqId,
                IsComplete = true
            });
        }

        /// <summary>
        /// Lazily yields the cached Codebeamer elements whose identifier also exists in EA and
        /// where exactly one side is a Package. For example, a Codebeamer Package that is a Class
        /// in EA is yielded, while two Packages or two non-packages are not. Elements missing from
        /// EA are never yielded.
        /// </summary>
        private static IEnumerable<IIntermediateObject> GetTypeChangedElements(IModelView cbView, IModelView eaView)
        {
            return cbView.CachedElements().OfType<IIntermediateObject>()
                .Where(io =>
                {
                    var eaElement = eaView.GetObject(io.Identifier);
                    if (eaElement is not null)
                    {
                        if (io.GetUmlType() == AllUmlTypes.Package &&
                            eaElement.GetUmlType() != AllUmlTypes.Package)
                        {
                            return true;
                        }
                        else if (io.GetUmlType() != AllUmlTypes.Package &&
                            eaElement.GetUmlType() == AllUmlTypes.Package)
                        {
                            return true;
                        }
                    }

                    return false;
                });
        }

        public override Task<ResponseOperation> SyncToEA(RequestSyncToEa request, ServerCallContext context)
        {
            LogRequest(request);

            string data = string.Empty;
            try
            {
                // ToList runs the lazy query once, so the Count check and the message below don't
                // walk the cache twice.
                var typeChangedElements = GetTypeChangedElements(CbWrapper.Facade.ModelView, EaWrapper.Facade.ModelView).ToList();

                // Any Package/non-Package mismatch aborts the sync before TakeChangesFrom runs, so
                // EA is left unchanged.
                if (typeChangedElements.Count > 0)
                {
                    // Message example: "Unsupported type change: A (id1), B (id2)", listing each
                    // element's MyUml Name and its identifier.
                    throw new TypeChangeException(
                        string.Join(", ", typeChangedElements.Select(io => $"{io.GetPropertyValue("Name", "MyUml")} ({io.Identifier})")));
                }

                EaWrapper.TakeChangesFrom(CbWrapper.Facade, out var updated, out var created, out var deleted);

                _logger.Debug($"CountsOfChanges - C:{created} U:{updated} D:{deleted}");
                // Example with 2 created, 5 updated and 0 deleted: "C:2;U:5;D:0;Cd:;Ud:;Dd:;Id:".
                // The diagram-related keys are present but always empty in this direction.
                data = $"C:{created};U:{updated};D:{deleted};Cd:;Ud:;Dd:;Id:";
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error SyncToEA.");
                return Task.FromResult(ResponseOperation.New(request.ReqId, false, ex));
            }

            return Task.FromResult(new ResponseOperation()
            {
                ReqId = request.ReqId,
                Message = data,
                Data = Google.Protobuf.ByteString.Empty,
                IsComplete = true
            });
        }

        /// <summary>
        /// Copies changes from the EA facade into the Codebeamer model. The three diagram flags are
        /// passed straight through to the wrapper.
        /// </summary>
        public override Task<ResponseOperation> SyncToCodebeamer(RequestSyncToCodebeamer request, ServerCallContext context)
        {
            LogRequest(request);

            string data;
            try
            {
                bool exportDiagrams = request.ExportDiagrams;
                bool diagramsOnlyFromPackages = request.DiagramsOnlyFromPackages;
                bool exportOnlyDiagrams = request.ExportOnlyDiagrams;
                string diffData = CbWrapper.TakeChangesFrom(
                    EaWrapper.Facade,
                    exportDiagrams,
                    diagramsOnlyFromPackages,
                    exportOnlyDiagrams,
                    out var updated,
                    out var created,
                    out var deleted);

                _logger.Debug($"CountsOfChanges - C:{created} U:{updated} D:{deleted}");
                // The counts come first and the wrapper's diff text follows unchanged, for example
                // "C:1;U:0;D:3;" plus diffData.
                data = $"C:{created};U:{updated};D:{deleted};{diffData}";
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error SyncToCodebeamer.");
                return Task.FromResult(ResponseOperation.New(request.ReqId, false, ex));
            }

            return Task.FromResult(new ResponseOperation()
            {
                ReqId = request.ReqId,
                Message = data,
                Data = Google.Protobuf.ByteString.Empty,
                IsComplete = true
            });
        }

        /// <summary>
        /// Transfers only diagram changes, so the element counts are fixed at zero and only the
        /// wrapper's diff text varies.
        /// </summary>
        public override Task<ResponseOperation> SyncImages(RequestSyncToCodebeamer request, ServerCallContext context)
        {
            LogRequest(request);

            string data;
            try
            {
                var diffData = CbWrapper.TakeDiagramChangesFrom(
                    EaWrapper.Facade,
                    request.DiagramsOnlyFromPackages,
                    request.ExportOnlyDiagrams,
                    request.EmbedCompositeDiagrams);

                data = $"C:0;U:0;D:0;{diffData}";
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error SyncImages.");
                return Task.FromResult(ResponseOperation.New(request.ReqId, false, ex));
            }

            return Task.FromResult(new ResponseOperation()
            {
                ReqId = request.ReqId,
                Message = data,
                Data = Google.Protobuf.ByteString.Empty,
                IsComplete = true
            });
        }

        /// <summary>
        /// Uploads diagram images through CbWrapper. Only the EmbedCompositeDiagrams flag comes
        /// from the request.
        /// </summary>
        public override Task<ResponseOperation> SaveImages(RequestSaveImages request, ServerCallContext context)
        {
            LogRequest(request);

            try
            {
                _logger.Debug("Write diagram images to CB.");
                CbWrapper.SaveImagesFromEa(request.EmbedCompositeDiagrams);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error SaveImages.");
                return Task.FromResult(ResponseOperation.New(request.ReqId, false, ex));
            }

            return Task.FromResult(new ResponseOperation()
            {
                ReqId = request.ReqId,
                Message = "",
                Data = Google.Protobuf.ByteString.Empty,
                IsComplete = true
            });
        }

        /// <summary>
        /// Needs no loaded model. On failure, Data is left unset and only Exception carries the
        /// message.
        /// </summary>
        public override Task<ResponseCodebeamerProjects> GetCodebeamerProjects(RequestCodebeamerProjects request, ServerCallContext context)
        {
            LogRequest(request);

            List<ProjectInfo> result;
            try
            {
                var cbAdapter = new CodebeamerDirect(request.Codebeamer);
                result = cbAdapter.GetProjects();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error GetCodebeamerProjects.");
                return Task.FromResult(new ResponseCodebeamerProjects()
                {
                    ReqId = request.ReqId,
                    Exception = ex.Message
                });
            }

            // The project list is serialized into Data with the Serialize extension.
            return Task.FromResult(new ResponseCodebeamerProjects()
            {
                ReqId = request.ReqId,
                Data = result.Serialize<List<ProjectInfo>>()
            });
        }

        /// <summary>
        /// Same pattern as the project query, scoped to the requested project id.
        /// </summary>
        public override Task<ResponseCodebeamerTrackers> GetCodebeamerTrackers(RequestCodebeamerTrackers request, ServerCallContext context)
        {
            LogRequest(request);

            List<TrackerInfo> result;
            try
            {
                var cbAdapter = new CodebeamerDirect(request.Codebeamer);
                result = cbAdapter.GetTrackers(request.ProjectId);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error GetCodebeamerTracker.");
                return Task.FromResult(new ResponseCodebeamerTrackers()
                {
                    ReqId = request.ReqId,
                    Exception = ex.Message
                });
            }

            return Task.FromResult(new ResponseCodebeamerTrackers()
            {
                ReqId = request.ReqId,
                Data = result.Serialize<List<TrackerInfo>>()
            });
        }

        /// <summary>
        /// Returns the adapter's field-definition text for one tracker, wrapped by
        /// Serialize&lt;string&gt;.
        /// </summary>
        public override Task<ResponseCodebeamerFieldDefinitions> GetCodebeamerFieldDefinitions(RequestCodebeamerFieldDefinitions request, ServerCallContext context)
        {
            LogRequest(request);

            string result;
            try
            {
                var cbAdapter = new CodebeamerDirect(request.Codebeamer);
                result = cbAdapter.GetFieldDefinition(request.TrackerId);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error GetCodebeamerFieldDefinitions.");
                return Task.FromResult(new ResponseCodebeamerFieldDefinitions()
                {
                    ReqId = request.ReqId,
                    Exception = ex.Message
                });
            }

            return Task.FromResult(new ResponseCodebeamerFieldDefinitions()
            {
                ReqId = request.ReqId,
                Data = result.Serialize<string>()
            });
        }

        /// <summary>
        /// Passes the request and both wrappers, either of which may still be null, to the
        /// LemonTree wrapper. Unlike the other operations it has no catch, so an exception leaves
        /// the handler instead of becoming an error response.
        /// </summary>
        public override Task<ResponseOperation> DiffWithLemonTree(RequestDiffWithLemonTree request, ServerCallContext context)
        {
            LogRequest(request);

            var ret = LTWrapper.DiffWithLemonTree(request, EaWrapper, CbWrapper);

            return Task.FromResult(new ResponseOperation()
            {
                ReqId = request.ReqId,
                Message = ret.ToString(),
                Data = Google.Protobuf.ByteString.Empty,
                IsComplete = true
            });
        }

        /// <summary>
        /// Skips LogRequest and logs only a masked placeholder, so the token itself is never
        /// written to the log.
        /// </summary>
        public override Task<ResponseUpdateAccessToken> UpdateAccessToken(RequestUpdateAccessToken request, ServerCallContext context)
        {
            _logger.Info($"UpdateAccessToken called. Updating to new token.");
            _logger.Debug("UpdateAccessToken called. Updating to new token '*****'");
            // Before any Codebeamer LoadModel the call only logs a warning. A LoadModel carrying
            // the token then sets it in the new settings.
            if (CbWrapper != null)
            {
                // The null-conditional operator passes null when the request itself is null,
                // instead of throwing.
                CbWrapper.UpdateAccessToken(request?.AccessToken);
            }
            else
            {
                _logger.Warn($"UpdateAccesstoken called before CbWrapper is initialized. Shouldn't make a difference, as the correct token will be passed again for initialization");
            }
            return Task.FromResult(new ResponseUpdateAccessToken()
            {
                ReqId = request?.ReqId,
            });
        }
    }
}
