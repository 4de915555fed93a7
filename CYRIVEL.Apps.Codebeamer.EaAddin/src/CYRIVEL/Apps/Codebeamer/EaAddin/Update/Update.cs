/*
 * Checks a remote XML feed for a newer version of the connector. UpdateController sends the
 * installed version and a random identifier, created once when the class is first used, as query
 * parameters. It reads an item element into AvailableUpdateResponse and reports in UpdateResponse
 * whether the offered version is strictly newer. Any failure is logged at debug level and yields a
 * response with default values, so no update is reported.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Cache;
using System.Reflection;
using System.Xml.Serialization;
using NLog;
using CYRIVEL.Apps.Codebeamer.EaAddin.Properties;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Update
{
    [XmlRoot("item")]
    public class AvailableUpdateResponse
    {
        [XmlElement("version")]
        public string AvailableVersionString { get; set; }

        [XmlIgnore]
        public Version AvailableVersion => Version.TryParse(AvailableVersionString, out var availableVersion) ? availableVersion : new Version(1, 0, 0, 0);

        [XmlElement("url")]
        public string Url { get; set; }

        [XmlElement("changelog")]
        public string Changelog { get; set; }

        [XmlElement("mandatory")]
        public bool Mandatory { get; set; }
    }

    public class ConnectorVersion
    {
        public static Version Short => typeof(ConnectorVersion).Assembly.GetName().Version;
        /// <summary>
        /// Prefers the file version of the process entry assembly, then this assembly's file
        /// version, and otherwise the assembly version from Short.
        /// </summary>
        public static Version Detailed
        {
            get
            {
                var mainAssemblyFileVersionAttribute = Assembly.GetEntryAssembly()?.GetCustomAttributes<AssemblyFileVersionAttribute>().FirstOrDefault();
                var ownAssemblyFileVersionAttribute = typeof(ConnectorVersion).Assembly.GetCustomAttributes<AssemblyFileVersionAttribute>().FirstOrDefault();

                if (mainAssemblyFileVersionAttribute != null)
                {
                    Version.TryParse(mainAssemblyFileVersionAttribute.Version, out var version);
                    return version;
                }

                if (ownAssemblyFileVersionAttribute != null)
                {
                    Version.TryParse(ownAssemblyFileVersionAttribute.Version, out var version);
                    return version;
                }

                return Short;
            }
        }
    }


    public class UpdateController
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private static readonly string _uniqueInstanceId;
        private static readonly Version _installedVersion;

        static UpdateController()
        {
            // The N format gives 32 hex digits without hyphens, of which the first 10 are kept;
            // the value is created once, when the static constructor runs.
            _uniqueInstanceId = Guid.NewGuid().ToString("N").Substring(0, 10);
            try
            {
                _installedVersion = ConnectorVersion.Detailed;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, UpdateResources.TempFolderFailed);
                // If the version lookup throws, 1.0.0 is reported instead so the update check can
                // still run.
                _installedVersion = new Version(1, 0, 0);
            }
        }

        /// <summary>
        /// Builds the query-string pairs, with parameter names taken from resources, that accompany
        /// the update request.
        /// </summary>
        private static NameValueCollection Json()
        {
            return new NameValueCollection
            {
                {UpdateResources.VersionParameter, _installedVersion.ToString()},
                {UpdateResources.EaParameter, _uniqueInstanceId}
            };
        }

        public UpdateResponse Get()
        {
            var versionChangelog = new UpdateResponse();
            try
            {
                using (var webClient = new WebClient())
                {
                    // Bypasses every cache so each call sees the current feed.
                    webClient.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);
                    webClient.Headers[HttpRequestHeader.UserAgent] = UpdateResources.UserAgent;
                    webClient.QueryString.Add(Json());
                    var xmlSerializer = new XmlSerializer(typeof(AvailableUpdateResponse));
                    using (Stream stream = webClient.OpenRead(UpdateResources.UpdateFileUrl))
                    {
                        var availableVersion = (AvailableUpdateResponse)xmlSerializer.Deserialize(stream);
                        versionChangelog.ReleaseNotesUrl = availableVersion.Changelog;
                        versionChangelog.AvailableVersion = availableVersion.AvailableVersion.ToString();
                        versionChangelog.InstalledVersion = _installedVersion.ToString();
                        // Version comparison is component-wise, so 2.10 is newer than 2.9, and an
                        // equal version reports no update.
                        versionChangelog.UpdateAvailable = availableVersion.AvailableVersion > _installedVersion;
                        versionChangelog.Mandatory = availableVersion.Mandatory;
                        versionChangelog.Url = availableVersion.Url;
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Debug(e, UpdateResources.InfoPositingFailed);
            }

            return versionChangelog;
        }
    }

    /// <summary>
    /// Versions are passed on as text; all fields stay at their defaults when the check fails.
    /// </summary>
    public class UpdateResponse
    {
        public bool UpdateAvailable { get; set; }
        public string ReleaseNotesUrl { get; set; }
        public string InstalledVersion { get; set; }
        public string AvailableVersion { get; set; }
        public bool Mandatory { get; set; }
        public string Url { get; set; }
    }

    public class UpdateConfiguration
    {
        public const string UpdateUrl = "https://updates.vendor.example/downloads/LemonTree/Connect/codebeamer/LemonTree.Connect.codebeamer.xml";
    }
}
