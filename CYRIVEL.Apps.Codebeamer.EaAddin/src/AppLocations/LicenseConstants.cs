/*
 * Compile-time licensing values: product identity, demo version and day limit, roaming limit, a
 * diagnostic log file name and the demo label.
 */
namespace AppLocations
{
    internal static class LicenseConstants
    {
        public const string PRODUCT_NAME = "codebeamerconnector";
        public const string PRODUCT_VERSION_DEMO = "2.0";
        public const int MAX_DAYS_DEMO = 30;

        /// <summary>
        /// Typed as byte, so this limit cannot exceed 255.
        /// </summary>
        public const byte RLM_ROAM_MAX_DAYS = 30;

        public const string RLM_DIAGNOSTIC_LOG = @"LemonTree.Connect.codebeamer.RLM_Diagnostics.log";
        public const string DEMO_LICENSE = "Demo";
    }
}
