/*
 * Licensing result codes with implicit values counting up from 0, so Unknown is the default.
 */
namespace SELDAZO.Components.Licensing.RLM
{
	public enum LicenseStatus
	{
		Unknown,
		LicenseDemoRunning,
		LicenseDemoExpired,
		LicenseExpired,
		LicenseDemoNotAvailable,
		LicenseDataNotFound,
		LicenseWrongVersion,
		LicenseWrongProduct,
		ServerError,
		TamperingAttemptDetected,
		RoamingError,
		NoRoamingLicenseAvailable,
		RoamingMaxDaysTooBig,
		NotSupported,
		Error,
		AllLicensesInUse
	}
}
