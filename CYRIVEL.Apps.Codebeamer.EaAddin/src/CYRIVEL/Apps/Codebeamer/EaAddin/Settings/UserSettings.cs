/*
 * Holds the persisted user settings model: a list of servers using OpenID Connect or username and
 * password sign-in, plus local listener and diagram options. Extension methods query, check, copy
 * and compare this model. AreValid is the gatekeeper: it may fill ActiveServer from DefaultServer,
 * and for password sign-in it reloads credentials from the Windows credential store as a side
 * effect. Properties marked JsonIgnore, such as ActiveServer, IsDefault, Credentials and the
 * OpenID token, are not written by the JSON serializer and live only in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.IO;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Codebeamer;
using CYRIVEL.Apps.Codebeamer.EaAddin.Configuration;
using GrpcMsg = CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc;
using JsonIgnore = Newtonsoft.Json.JsonIgnoreAttribute;
using CYRIVEL.Apps.Codebeamer.EaAddin.Properties;
using NLog;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Settings
{
    public static class Extensions
    {
        /// <summary>
        /// Deep-copies by writing the object with DataContractSerializer for its runtime type and
        /// reading it back; null gives default(T). On [Serializable] types, fields marked
        /// NonSerialized, such as the OpenID token, are not carried into the copy.
        /// </summary>
        public static T CopyObject<T>(this object objSource)
        {
            if (objSource == null) return default(T);

            using (var stream = new MemoryStream())
            {
                var serializer = new DataContractSerializer(objSource.GetType());
                serializer.WriteObject(stream, objSource);
                stream.Position = 0;
                return (T) serializer.ReadObject(stream);
            }
        }

        public static Server Copy(this Server source) => source.CopyObject<Server>();

        /// <summary>
        /// Exact, case-sensitive match; with duplicate URLs the first server in list order wins,
        /// and no match gives null.
        /// </summary>
        public static Server FindServerByUrl(this UserSettings settings, string serverUrl) => settings.ServerList.FirstOrDefault(x => x.ServerUrl == serverUrl);

        public static Server FindServerById(this UserSettings settings, string id) => settings.ServerList.FirstOrDefault(x => x.Id == id);

        /// <summary>
        /// DefaultServer holds a server Id; an Id missing from the list leaves ActiveServer null.
        /// </summary>
        public static void SetDefaultServerAsActiveServer(this UserSettings settings)
        {
            settings.ActiveServer = settings.FindServerById(settings.DefaultServer);
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: a default server Id exists,
        /// an active server exists or can be taken from the default, the active server is the
        /// default one, and the chosen sign-in method is complete. Each failure is logged and, when
        /// output is given, echoed to it.
        /// </summary>
        public static bool AreValid(this UserSettings settings, EaOutput output = null)
        {
            var logger = LogManager.GetCurrentClassLogger();
            logger.Info("Settings are checked");
            output?.WriteOutput("Settings are checked");

            if (string.IsNullOrEmpty(settings.DefaultServer))
            {
                logger.Warn("No server is selected");
                output?.WriteOutput("No server is selected");
                return false;
            }

            if (settings.ActiveServer == null)
            {
                settings.SetDefaultServerAsActiveServer();
                if (settings.ActiveServer == null)
                {
                    logger.Warn("No server is selected");
                    output?.WriteOutput("No server is selected");
                    return false;
                }
            }

            // An active server chosen elsewhere that differs from the default fails validation
            // instead of being replaced.
            if (settings.ActiveServer.Id != settings.DefaultServer)
            {
                logger.Warn($"Active server {settings.DefaultServer} is not the same as the default one");
                output?.WriteOutput(GuiResources.EaOutputLogNoDefaultServerSelected);
                return false;
            }

            if (settings.ActiveServer.UseOpenIdConnect)
            {
                // With a well-known discovery URL the individual endpoints are not needed; without
                // it, both the authorization and token endpoints must be set.
                if (string.IsNullOrEmpty(settings.ActiveServer.OpenIdConnect.WellKnownEndpointUrl))
                {
                    if (string.IsNullOrEmpty(settings.ActiveServer.OpenIdConnect.AuthorizationEndpointUrl) ||
                        string.IsNullOrEmpty(settings.ActiveServer.OpenIdConnect.TokenEndpointUrl))
                    {
                        logger.Warn("OpenID Endpoints are empty");
                        output?.WriteOutput("OpenID Endpoints are empty");
                        return false;
                    }
                }

                // A blank client Id is accepted only when it is to be resolved automatically.
                if (string.IsNullOrWhiteSpace(settings.ActiveServer.OpenIdConnect.ClientId) && !settings.ActiveServer.OpenIdConnect.ClientIdAutoResolve)
                {
                    logger.Warn("Client Id is missing");
                    output?.WriteOutput("Client Id is missing");
                    return false;
                }
            }
            else
            {
                // Overwrites any in-memory credentials with the stored entry for the server URL on
                // each check; only the user name is required, so an empty password passes.
                settings.ActiveServer.Credentials = settings.ActiveServer.Credentials.FromCredentialManager(settings.ActiveServer.ServerUrl);
                if (string.IsNullOrEmpty(settings.ActiveServer.Credentials.Username))
                {
                    logger.Warn($"Username for Server {settings.ActiveServer.ServerUrl} is missing");
                    output?.WriteOutput($"Username for Server {settings.ActiveServer.ServerUrl} is missing");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The returned credentials are built solely from the credential store entry for serverUrl;
        /// the receiver's own values are not read.
        /// </summary>
        public static UserCredentials FromCredentialManager(this UserCredentials userCredentials, string serverUrl)
        {
            var credentialStoreExtended = CredentialStoreExtended.LoadFromWindowsCredentialManager(serverUrl);
            return new UserCredentials { Username = credentialStoreExtended.Username, Password = credentialStoreExtended.Password };
        }

        /// <summary>
        /// Sets IsDefault on each server whose Id equals defaultServerId and clears it on all
        /// others, so a null or unknown Id leaves none marked.
        /// </summary>
        public static void MarkDefault(this IList<Server> serverList, string defaultServerId)
        {
            foreach (var server in serverList)
                server.IsDefault = server.Id == defaultServerId;
        }

        public static void From(this UsernamePasswordViewModel targetModel, UsernamePasswordViewModel sourceModel)
        {
            targetModel.ServerUrl = sourceModel.ServerUrl;
            targetModel.Username = sourceModel.Username;
            targetModel.Password = sourceModel.Password;
        }

        public static void From(this OpenIdConnectViewModel targetModel, OpenIdConnectViewModel sourceModel)
        {
            targetModel.ServerUrl = sourceModel.ServerUrl;
            targetModel.ClientId = sourceModel.ClientId;
            targetModel.ClientIdAutoResolve = sourceModel.ClientIdAutoResolve;
            targetModel.ClientSecret = sourceModel.ClientSecret;
            targetModel.WellKnownEndpointUrl = sourceModel.WellKnownEndpointUrl;
            targetModel.TokenEndpointUrl = sourceModel.TokenEndpointUrl;
            targetModel.AuthorizationEndpointUrl = sourceModel.AuthorizationEndpointUrl;
            targetModel.TokenRefreshTimeBufferInMinutes = sourceModel.TokenRefreshTimeBufferInMinutes;
        }

        /// <summary>
        /// Maps a connection to the gRPC message; both Credentials and AccessToken are
        /// dereferenced, so neither may be null.
        /// </summary>
        public static GrpcMsg.CodebeamerConnectionInfo ToConnectionInfo(this CYRIVEL.Apps.Codebeamer.EaAddin.Configuration.CodebeamerConnection connection)
        {
            return new GrpcMsg.CodebeamerConnectionInfo
            {
                Url = connection.ApiUrl,
                Credentials = new GrpcMsg.CodebeamerCredentials
                {
                    Username = connection.Credentials.Username,
                    Password = connection.Credentials.Password
                },
                AccessToken = connection.AccessToken.Token,
                UseOpenIdConnect = connection.UseOpenIdConnect
            };
        }

        public static bool Contains(this string source, string toCheck, StringComparison comp)
        {
            // IndexOf honours the given comparison; a null source makes the lifted comparison null
            // >= 0, which is false. For example, Codebeamer searched for BEAM under
            // OrdinalIgnoreCase finds index 4 and returns true.
            return source?.IndexOf(toCheck, comp) >= 0;
        }

        /// <summary>
        /// Null servers compare as empty ones. Only the settings of the sign-in method chosen by
        /// source are compared, and the method flag itself is part of the main check; Id, IsDefault
        /// and tokens are ignored.
        /// </summary>
        public static bool IsContentEqual(this Server source, Server target)
        {
            if (source == null) source = new Server();
            if (target == null) target = new Server();
            var mainSettingsEqual = source.ServerUrl == target.ServerUrl && source.Alias == target.Alias && source.UseOpenIdConnect == target.UseOpenIdConnect;
            bool credentialSettingsEqual, openIdSettingsEqual;
            if (source.UseOpenIdConnect)
            {
                openIdSettingsEqual = source.OpenIdConnect.IsContentEqual(target.OpenIdConnect);
                credentialSettingsEqual = true;
            }
            else
            {
                credentialSettingsEqual = source.Credentials.IsContentEqual(target.Credentials);
                openIdSettingsEqual = true;
            }

            return mainSettingsEqual && credentialSettingsEqual && openIdSettingsEqual;
        }

        private static bool IsContentEqual(this UserCredentials source, UserCredentials target)
        {
            if (source == null) source = new UserCredentials();
            if (target == null) target = new UserCredentials();
            return source.Username == target.Username && source.Password == target.Password;
        }

        /// <summary>
        /// ClientId counts only when it is not auto-resolved, and the explicit endpoints count only
        /// when no well-known URL is set; the refresh buffer and the token are never compared. For
        /// example, two configurations with the same well-known URL but different token endpoints
        /// are equal.
        /// </summary>
        private static bool IsContentEqual(this OpenIdConnect source, OpenIdConnect target)
        {
            if (source == null) source = new OpenIdConnect();
            if (target == null) target = new OpenIdConnect();
            var result = source.ClientIdAutoResolve == target.ClientIdAutoResolve && source.ClientSecret == target.ClientSecret &&
                         source.WellKnownEndpointUrl == target.WellKnownEndpointUrl;

            if (!source.ClientIdAutoResolve)
                result = result && source.ClientId == target.ClientId;

            if (string.IsNullOrEmpty(source.WellKnownEndpointUrl))
                result = result && source.AuthorizationEndpointUrl == target.AuthorizationEndpointUrl &&
                         source.TokenEndpointUrl == target.TokenEndpointUrl;

            return result;
        }
    }

    [Serializable]
    public class OpenIdConnect
    {
        public bool ClientIdAutoResolve { get; set; }
        public string WellKnownEndpointUrl { get; set; }
        public string TokenEndpointUrl { get; set; }
        public string AuthorizationEndpointUrl { get; set; }
        public int TokenRefreshTimeBufferInMinutes { get; set; }

        /// <summary>
        /// Excluded from JSON by the attribute and from field-based serialization by NonSerialized
        /// on the backing field.
        /// </summary>
        [JsonIgnore]
        [field: NonSerialized]
        public AuthenticationToken Token { get; set; }

        public string ClientId { get; set; } = string.Empty;
        public string ClientSecret { get; set; } = string.Empty;
    }

    [Serializable]
    public class Server
    { 
        public string ServerUrl { get; set; }
        public string Alias { get; set; }
        public bool UseOpenIdConnect { get; set; }
        public OpenIdConnect OpenIdConnect { get; set; }

        /// <summary>
        /// A fresh GUID for every new instance; loading stored settings overwrites it with the
        /// saved Id when one is present.
        /// </summary>
        public string Id { get; set; } = Guid.NewGuid().ToString();

        [JsonIgnore]
        public bool IsDefault { get; set; }

        /// <summary>
        /// Not persisted to JSON; AreValid fills it from the credential store for password sign-in.
        /// </summary>
        [JsonIgnore]
        public UserCredentials Credentials { get; set; }
    }

    public class UserSettings
    {

        public List<Server> ServerList { get; set; } = new List<Server>();

        [JsonIgnore]
        public Server ActiveServer { get; set; }

        /// <summary>
        /// Id of the default server, matched against Server.Id and not against its URL.
        /// </summary>
        public string DefaultServer { get; set; }
        public bool SuppressUpdateAvailableInfo { get; set; }
        public Listener LocalListener { get; set; } = new Listener();

        public bool WriteNavigationLinks { get; set; } = true;

        public string DiagramImageFileExtension { get; set; } = Resources.JpgFileExtension;

        public bool EmbedCompositeDiagrams { get; set; }

        public bool AddDiagramNotesToDescription { get; set; }
    }

    public class Listener
    {
        public string ResponsePage { get; set; }
        /// <summary>
        /// Defaults for the local listener: port 8181, timeout 20, started automatically.
        /// </summary>
        public int Port { get; set; } = 8181;
        public int Timeout { get; set; } = 20;
        public bool AutoStart { get; set; } = true;
    }
}
