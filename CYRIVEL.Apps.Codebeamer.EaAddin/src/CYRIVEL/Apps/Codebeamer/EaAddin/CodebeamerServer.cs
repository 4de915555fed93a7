/*
 * Checks whether a server address belongs to a supported server and records the version it
 * reports. Reading IsValid runs TestCodebeamerAddress. A server kept from the OpenID Connect
 * auto-resolve constructor is queried through the REST version endpoint. Otherwise the page at the
 * URL is downloaded, Retina pages are accepted at once, and a version is parsed from the page's
 * first pre block. That check also sets CodebeamerVersion, IsRetinaInstance, ServerMessage and
 * ShowHelpPageLink. IsSupportedVersion reads those results, so IsValid has to be read first.
 * CodebeamerVersion at the end of the file pairs a parsed Version with a postfix; a null Version
 * means no version was found.
 */
using System;
using System.Net;
using System.Reflection;
using System.Security;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using CYRIVEL.Apps.Codebeamer.EaAddin.Configuration;
using CYRIVEL.Apps.Codebeamer.EaAddin.OpenIdConnect;
using CYRIVEL.Apps.Codebeamer.EaAddin.Services;
using CYRIVEL.Apps.Codebeamer.EaAddin.Settings;
using Newtonsoft.Json;
using NLog;
using Extensions = CYRIVEL.Apps.Codebeamer.EaAddin.Settings.Extensions;

namespace CYRIVEL.Apps.Codebeamer.EaAddin
{
   public partial class CodebeamerServer
   {
      /// <summary>
      /// The add-in's own three-part version must be at least this for a server other than Retina
      /// to count as supported.
      /// </summary>
      protected const string REQUIRED_ADDIN_VERSION = "2.1.0";
      protected const string CB_VERSION_OLD_MIN = "20.0.0";
      /// <summary>
      /// Any server version from 2.0.0 upward is accepted by GetIsSupportedVersion, given a recent
      /// enough add-in.
      /// </summary>
      protected const string CB_VERSION_NEW_MIN = "2.0.0";
      protected const string CB_VERSION_NEW_MAX = "5.0.0";

      /// <summary>
      /// Set only by the URL-based paths; it stays null when the auto-resolve constructor keeps the
      /// Server object instead.
      /// </summary>
      private readonly string _serverUrl;
      /// <summary>
      /// Non-null only for an OpenID Connect server with auto-resolved client id, and that choice
      /// switches TestCodebeamerAddress to the REST route.
      /// </summary>
      private readonly Server _server;
      private static readonly Logger _logger;
      private readonly string _addinVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
      private static readonly Logger _systemLogger;
      protected readonly Version _requiredAddinVersion;

      protected Version _currentAddinVersion;

      static CodebeamerServer()
      {
         _logger = LogManager.GetCurrentClassLogger();
         _systemLogger = LogManager.GetLogger(nameof(_systemLogger));
         // OR-ing adds TLS 1.2 to the process-wide protocol set without dropping others, once,
         // before any request is made.
         ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
      }

      /// <summary>
      /// Shared by both public constructors so the required and current add-in versions are always
      /// parsed.
      /// </summary>
      private CodebeamerServer()
      {
         _requiredAddinVersion = new Version(REQUIRED_ADDIN_VERSION);
         _currentAddinVersion = new Version(_addinVersion);
      }

      /// <summary>
      /// Use this constructor when working with cb Server Version 1.1.0 or later
      /// </summary>
      public CodebeamerServer(string serverUrl) : this()
      {
         _logger.Debug("Entering CodebeamerServer constructor by serverUrl. serverUrl: " + serverUrl);
         _serverUrl = serverUrl;
      }

      /// <summary>
      /// Use this constructor when working with cb Server Version 1.2.0 or later
      /// </summary>
      public CodebeamerServer(Server cbServer) : this()
      {
         _logger.Debug($"Entering CodebeamerServer constructor by cbServer. UseOpenIdConnect:'{cbServer.UseOpenIdConnect}' " +
            $"AutoResolve: '{cbServer.OpenIdConnect?.ClientIdAutoResolve}'.");
         // OpenIdConnect is dereferenced only after UseOpenIdConnect is true. In the auto-resolve
         // case _serverUrl stays null and the HTML route is never used.
         if (cbServer.UseOpenIdConnect && cbServer.OpenIdConnect.ClientIdAutoResolve)
         {
            _logger.Debug("Skipping URL validity check for OpenIdCconnect server with auto resolving client id.");
            _server = cbServer;
            return;
         }
         _logger.Debug("Entering CodebeamerServer constructor by cbServer. serverUlr: " + cbServer.ServerUrl);
         _serverUrl = cbServer.ServerUrl;
      }

      public bool IsRetinaInstance { get; private set; }

      /// <summary>
      /// Returns True if the given server Url is a valid cb address, False if not.
      /// </summary>
      public bool IsValid => TestCodebeamerAddress();

      public CodebeamerVersion CodebeamerVersion { get; protected set; }

      public bool IsSupportedVersion => GetIsSupportedVersion();

      public string ServerMessage { get; private set; }
      public bool ShowHelpPageLink;

      private bool GetIsSupportedVersion()
      {
         if (IsRetinaInstance)
         {
            return true;
         }
         if (_currentAddinVersion >= _requiredAddinVersion)
         {
            if (CodebeamerVersion.Version >= new Version(CB_VERSION_NEW_MIN))
            {
               return true;
            }
            if (CodebeamerVersion.Version >= new Version(CB_VERSION_OLD_MIN) &&
                CodebeamerVersion.Version < new Version(CB_VERSION_NEW_MAX))
            {
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// Checks if a codebeamer-Server has the LemonTree-File installed and if the cb version is supported.
      /// </summary>
      /// <returns>True if the given URL is a codebeamer url, False if not.</returns>
      private bool TestCodebeamerAddress()
      {
         // On the REST route the address counts as valid exactly when a version could be parsed.
         if (_server != null)
         {
            _logger.Debug("Using old REST API.");
            CodebeamerVersion = GetVersionFromOldRestApi(ConnectionService.GetConnection(_server), _server);
            return CodebeamerVersion.Version != null;
         }

         _logger.Debug("Using new REST API with serverUrl: " + _serverUrl);
         // An empty result means the download failed, and DownloadHtml has already set
         // ServerMessage.
         var htmlContent = DownloadHtml(_serverUrl);

         if (string.IsNullOrEmpty(htmlContent))
         {
            return false;
         }

         // Retina pages are recognised before any pre-block filtering, and CodebeamerVersion is
         // left unset for them.
         if (IsRetinaAgent(htmlContent))
         {
            IsRetinaInstance = true;
            return true;
         }

         // Empty when the page has no html/body/pre element.
         var filterHtml = FilterKeysValuesFromHtml(htmlContent);

         if (string.IsNullOrEmpty(filterHtml))
         {
            _logger.Debug("Only codebeamer-Server are supported. Gotten ServerUrl: " + _serverUrl);
            ServerMessage = "Cannot connect to codebeamer using this URL. Check your codebeamer URL";
            return false;
         }

         // The expected marker must appear in the pre block, matched case-insensitively.
         if (!filterHtml.Contains(CB_SERVER_HTML_PATTERN, StringComparison.CurrentCultureIgnoreCase))
         {
            ServerMessage = "The codebeamer version installed on this server is not supported. The Adapter requires at least codebeamer version "
                            + CB_VERSION_NEW_MIN + "! \n\nNote that the LemonTree Adapter and the LemonTree Rhapsody Integration are not compatible. Both use a different SpecIF definition.";
            return false;
         }
         _systemLogger.Debug("Extracting LemonTree version numbers from html content.");
         CodebeamerVersion = ParseVersion(filterHtml);
         if (CodebeamerVersion.Version == null)
         {
            // Builds the message from the first four-part number found before the first '|'. If
            // none exists, the match prints as an empty string.
            var matchVersion = new Regex(@"\d+\.\d+\.\d+\.\d+", RegexOptions.IgnoreCase).Match(filterHtml.Split('|')[0]);
            ServerMessage = $"Could not find codebeamer version in {matchVersion}." +
                                                     " Please help us to improve this and open a ticket here: " +
                                                     "https://helpdesk.example/servicedesk/customer/portal/2";
            ShowHelpPageLink = true;
            return false;
         }

         _logger.Debug("Finished checking the codebeamer url.");
         return true;
      }

      /// <summary>
      /// Analyses the given html content and extracts the codebeamer version and its postfix. 
      /// </summary>
      /// <returns>
      /// A version without value, if it cannot get the codebeamer version from the given html content.
      /// </returns>
      internal static CodebeamerVersion ParseVersion(string htmlContent)
      {
         _logger.Debug("GetCbVersionFromRestApi");

         var matchProductVersion = new Regex(@".+\|Cb(\d+\.\d+\.\d+\.\d+).*");
         var match = matchProductVersion.Match(htmlContent);
         var versionGroup = match.Groups[1];
         if (!versionGroup.Success)
         {
            // No match is reported as a version object with a null Version rather than as null, so
            // callers can test .Version.
            return new CodebeamerVersion(null, "");
         }
         var postFix = match.Groups["postFix"].ToString().Trim();
         var cbVersion = new CodebeamerVersion(new Version(versionGroup.ToString()), postFix);
         _systemLogger.Debug("cbVersion: " + cbVersion.ToUsableString());
         return cbVersion;
      }

      private bool IsRetinaAgent(string htmlContent)
      {
         // Either of the two markers marks the page as Retina, compared case-insensitively with
         // the invariant culture.
         if (htmlContent.Contains(RETINA_HTML_PATTERN1, StringComparison.InvariantCultureIgnoreCase))
         {
            _systemLogger.Debug("Detected Retina agent.");
            return true;
         }
         if (htmlContent.Contains(RETINA_HTML_PATTERN2, StringComparison.InvariantCultureIgnoreCase))
         {
            _systemLogger.Debug("Detected Retina agent2.");
            return true;
         }

         return false;
      }

      /// <summary>
      /// Returns the outer HTML of the first pre element. When that element is missing,
      /// SelectSingleNode gives null, the access throws, and the catch turns it into an empty
      /// string.
      /// </summary>
      private string FilterKeysValuesFromHtml(string htmlContent)
      {
         _logger.Debug("FilterKeysValuesFromHtml");
         try
         {
            var hmlXpath = $@"/html[1]/body[1]/pre[1]"; 
            var doc = new HtmlDocument();
            doc.LoadHtml(htmlContent);
            var result = doc.DocumentNode.SelectSingleNode(hmlXpath).OuterHtml;
            _systemLogger.Debug("Found match. Base64 match: " + Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(result)));
            return result;
         }
         catch (Exception ex)
         {
            _logger.Error(ex, "Error while retrieving keys values");
            _logger.Debug("There is an issue, Response: " + htmlContent);
            return "";
         }
      }

      /// <summary>
      /// Fetches the address with HtmlWeb and returns the whole document markup. Any exception
      /// becomes an empty string plus a user-facing ServerMessage.
      /// </summary>
      private string DownloadHtml(string htmlAddress)
      {
         try
         {
            _logger.Debug("Trying to download content from address.");
            var doc = new HtmlWeb().Load(htmlAddress);
            return doc.DocumentNode.OuterHtml;
         }
         catch (Exception ex)
         {
            ServerMessage = "Connection problem. You might be logged out. Please copy all eaDebug files and get in touch with LemonTree support.";
            _logger.Error(ex, "Problem downloading html with serverUrl: ");
            return "";
         }
      }

      /// <summary>
      /// Appends REST_API_URL only when ApiUrl lacks it, so both forms give the same base address.
      /// VERSION_PROVIDER is then requested relative to that base.
      /// </summary>
      public static CodebeamerVersion GetVersionFromOldRestApi(CodebeamerConnection cbConnection, Server server)
      {
         string restResult;
         var urlWithPermissionsApi = cbConnection.ApiUrl;
         if (!urlWithPermissionsApi.EndsWith(REST_API_URL))
         {
            urlWithPermissionsApi += REST_API_URL;
         }
         var providerAddress = $@"{VERSION_PROVIDER}";

         // when using the old REST approach with OIDC we need to verify the access token singelhandedly.
         if (cbConnection.UseOpenIdConnect && !OpenIdConnectService.IsAccessTokenValid(server.OpenIdConnect.Token))
         {
            return new CodebeamerVersion(null, "");
         }

         try
         {
            using (var webClient = new WebClient())
            {
               webClient.BaseAddress = urlWithPermissionsApi;
               // OpenID Connect connections send a bearer token; all others use username and
               // password credentials.
               if (cbConnection.UseOpenIdConnect)
               {
                  webClient.Headers[HttpRequestHeader.Authorization] = "Bearer " + cbConnection.AccessToken;
               }
               else
               {
                  webClient.Credentials = new NetworkCredential(cbConnection.Credentials.Username, cbConnection.Credentials.Password);
               }
               // The response body is a JSON string literal, which is unwrapped to plain text
               // before version parsing.
               restResult = JsonConvert.DeserializeObject<string>(webClient.DownloadString(providerAddress));
            }
         }
         catch (Exception ex)
         {
            _logger.Error(ex);
            return new CodebeamerVersion(null, "");
         }

         // A null or empty body, like any exception above, yields a version object with a null
         // Version.
         if (string.IsNullOrEmpty(restResult))
         {
            return new CodebeamerVersion(null, "");
         }
         return ParseVersion(restResult);
      }
   }

   /// <summary>
   /// Passed around as the parse result. ToUsableString, used for logging, formats a null Version
   /// as an empty value.
   /// </summary>
   public class CodebeamerVersion
   {
      public Version Version { get; }
      public string Postfix { get;  }

      public CodebeamerVersion(Version version = null, string postfix = "")
      {
         Version = version;
         Postfix = postfix;
      }
      public string ToUsableString()
      {
         return string.Format("{0}, Postfix '{1}'", Version, Postfix);
      }

      public override string ToString()
      {
         return Version.ToString();
      }
   }
}
