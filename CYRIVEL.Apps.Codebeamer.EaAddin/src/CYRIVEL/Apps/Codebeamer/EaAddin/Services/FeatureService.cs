using CYRIVEL.Apps.Codebeamer.EaAddin.Features;
using CYRIVEL.Apps.Codebeamer.EaAddin.Licensing;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Services
{
    /// <summary>
    /// This service hold the license and the version features.
    /// If you want to check if a feature is available, just call IsEnabled.
    /// </summary>
    public class FeatureService
    {
        public LicenseFeatures LicenseFeatures { get; set; }

        public AddinFeatures VersionFeatures { get; set; }

        public FeatureService(LicenseFeatures licenseFeatures, AddinFeatures features)
        {
            LicenseFeatures = licenseFeatures;
            VersionFeatures = features;
        }

        /// <summary>
        /// A feature counts as enabled only when the licence allows it and the add-in version has
        /// it active. Both feature sets must be set or this throws.
        /// </summary>
        public bool IsEnabled(Feature feature)
        {
            return LicenseFeatures.IsAllowed(feature) && VersionFeatures.IsActive(feature);
        }
    }
}
