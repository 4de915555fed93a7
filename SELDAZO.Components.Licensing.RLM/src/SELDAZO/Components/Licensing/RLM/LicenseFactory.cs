/*
 * Builds a LicenseManager for a path and product, checking out a license right away only when its
 * status after construction is still Unknown.
 */
using NLog;

namespace SELDAZO.Components.Licensing.RLM
{
    internal static class LicenseFactory
    {
        public static ILicenseManager CheckLicense(string licensePath, Product product, int? roamForDays = null, string diagnosticLog = null)
        {
            var licenseManager = new LicenseManager(licensePath, product, diagnosticLog, roamForDays);

            if (licenseManager.LicenseInfo.Status == LicenseStatus.Unknown)
            {
                licenseManager.CheckoutLicense();
            }

            return licenseManager;
        }
    }
}
