using System;
using System.Collections.Generic;
using NLog;
using CYRIVEL.Apps.Codebeamer.EaAddin.Settings;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Features
{
    /// <summary>
    /// Holds which add-in features are on for one server version. A feature absent from the map
    /// counts as off.
    /// </summary>
    public class AddinFeatures
    {
        private readonly Dictionary<Feature, bool> _features;

        public AddinFeatures(CodebeamerVersion version)
        {
            LogManager.GetCurrentClassLogger().Info($"{version?.ToUsableString()} is being initialized for addin feature.");
            // The map is built once per instance. A version change needs a new instance, as Create
            // does.
            _features = InitializeFeatures(version);
        }

        private Dictionary<Feature, bool> InitializeFeatures(CodebeamerVersion version)
        {
            var features = new Dictionary<Feature, bool>();

            //legacy version
            if (version?.Version >= new Version("10.3"))
            {
                features.Add(Feature.Baselines, true);
            }

            if (version?.Version >= new Version("10.2"))
            {
                features.Add(Feature.OpenIdConnect, true);
            }

            // This branch and the 10.2 check cannot both add OpenIdConnect, because a null version
            // fails the comparison above. Dictionary.Add throws on a duplicate key, so any new
            // branch that adds the same feature must stay exclusive.
            if (version == null)
            {
                // Tracker selection is allowed even if no version number is available.
                // Selected trackers can always be used even if Baselines are not available and
                // OpenIdConnect is refused by the server.
                features.Add(Feature.OpenIdConnect, true);
            }

            //feature active independent of the version
            features.Add(Feature.AdvancedMappingConfiguration, true);
            // These features are added for every version, including null.
            features.Add(Feature.Export, true);
            features.Add(Feature.ExportAllNestedDiagrams, true);
            features.Add(Feature.ExportDiagramsOnly, true);
            features.Add(Feature.MultiServerConfiguration, true);
            features.Add(Feature.NavigateFromCodebeamerToEa, true);
            features.Add(Feature.NavigateFromEaToCodebeamer, true);

            return features;
        }

        /// <summary>
        /// Indicates whether or not this addin feature {@link Feature} is active for the connected codebeamer version
        /// </summary>
        /// <param name="feature"></param>
        /// <returns>true, if the feature is active for its version, otherwise false</returns>
        public bool IsActive(Feature feature)
        {
            // Unknown features return false instead of throwing KeyNotFoundException.
            if (!_features.ContainsKey(feature)) return false;
            return _features[feature];
        }

        public static AddinFeatures Create(UserSettings userSettings)
        {
            // Starts from the no-version feature set, which is kept when there is no active server
            // or it is not valid.
            AddinFeatures features = new AddinFeatures(null);
            Server activeServer = userSettings.ActiveServer;
            if (activeServer != null)
            {
                CodebeamerServer codebeamerServer = new CodebeamerServer(activeServer);
                if (codebeamerServer.IsValid)
                {
                    features = new AddinFeatures(codebeamerServer.CodebeamerVersion);
                }
            }
            return features;
        }
    }
}
