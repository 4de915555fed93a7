/*
 * Checks the add-in's license through an RLM license controller, turns it into a Light, Pro or
 * None feature set, and drives the license dialog. RefreshLicense builds a new controller from the
 * shared static settings and stores the latest LicenseResponse. When that response is valid, it
 * also replaces Features and raises LicenseFeaturesUpdate. ShowLicenseDialog makes sure a result
 * is held, fills the dialog from it and wires the dialog's events to handlers. Each handler calls
 * the controller, refreshes on success and repopulates the dialog. The handlers go through
 * _controller, which ShowLicenseDialog creates through RefreshLicense when no license info is held
 * yet.
 */
using SELDAZO.Components.Licensing.RLM;
using SELDAZO.Components.Licensing.RLM.UI;
using CYRIVEL.Apps.Codebeamer.EaAddin;
using CYRIVEL.Apps.Codebeamer.EaAddin.Licensing;
using NLog;
using System;
using System.IO;

namespace AppLocations
{
	internal class LicenseManager
	{
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
		private const string _serverSuccessMessage = "Connection successful.";
		private const string _applyingNewLicenseHeader = "Applying New License";
		private const string _applyingNewLicenseFail = "An error occurred. Please consult the log file for details.";

		private const string PRODUCT_NAME = "Codebeamer EA Addin";
		private const string LIGHT_NAME = "Codebeamer EA Addin Light";
		private const string EA_INTEGRATION_TYPE = "ea_integration";
		private const string OPTION_SEPARATOR = "=";
		private const string LICENSE_FEATURE = "license";
		private const string FEATURES_LICENSE_LIGHT = "light";
		private const string FEATURES_LICENSE_PRO = "pro";
		private const string DEMO_VERSION = "1.0";

		/// <summary>
		/// Shown whenever a floating server connection test fails, both from the test button and
		/// before a floating license is applied.
		/// </summary>
		private readonly string _serverErrorMessage = PRODUCT_NAME + " license server is not currently running. Please start the application and try again." + Environment.NewLine + "Please contact support@vendor.example if you continue having problems.";
		/// <summary>
		/// Replaced by a new instance on every RefreshLicense, so the handlers always call
		/// whichever instance the latest refresh created.
		/// </summary>
		private SELDAZO.Components.Licensing.RLM.LicenseController _controller;
		/// <summary>
		/// Holds the latest check or apply result. It stays null until a RefreshLicense reaches
		/// CheckLicense, and ShowLicenseDialog uses that null to decide whether to refresh first.
		/// </summary>
		private LicenseResponse _licenseInfo;

		/// <summary>
		/// Every controller that RefreshLicense creates uses this one settings object, which allows
		/// demo licenses of up to 30 days and roaming of up to 30 days.
		/// </summary>
		internal static readonly LicenseControllerSettings LicenseSettings = new LicenseControllerSettings()
		{
			AllowDemo = true,
			CopyLicensesOnFirstRun = true,
			DemoMaxDays = 30,
			DemoVersion = DEMO_VERSION,
			LicensePath = AppPaths.LicensesFolder,
			LogFilePathRLM = Path.Combine(AppPaths.ApplicationDataFolder, "License", "License.log"),
			ProductName = PRODUCT_NAME,
			ProductVersion = CYRIVEL.Apps.Codebeamer.EaAddin.Licensing.LicenseController.PRODUCT_VERSION,
			RoamMaxDays = 30,
		};

		/// <summary>
		/// Starts as None, whose feature map is empty, so IsAllowed denies every feature. It is
		/// only replaced when a refresh finds a valid license.
		/// </summary>
		public LicenseFeatures Features { get; private set; } = new LicenseFeatures(LicenseType.None);

		public bool IsLicenseValid => _licenseInfo != null && _licenseInfo.IsLicenseValid;

		/// <summary>
		/// Raised only from RefreshLicense, right after Features has been rebuilt from a valid
		/// license.
		/// </summary>
		public event Action LicenseFeaturesUpdate;

		private void UpdateLicenseFeatures()
		{
			LicenseFeaturesUpdate?.Invoke();
		}


		/// <summary>
		/// Type "ea_integration" counts as Pro whatever the options say. Otherwise Options must
		/// split on "=" into exactly two parts, with a key of "license" and a value of light or
		/// pro, compared case-insensitively. For example, "license=PRO" gives Pro, "license=pro=x"
		/// splits into three parts and gives None, and "edition=light" gives None.
		/// </summary>
		public static LicenseType GetLicenseType(LicenseResponse licenseInfo)
		{
			//pro license
			if (licenseInfo.Type == EA_INTEGRATION_TYPE)
			{
				return LicenseType.Pro;
			}

			if (string.IsNullOrEmpty(licenseInfo?.Options))
			{
				return LicenseType.None;
			}

			// Convert.ToChar turns the one-character separator string into the char '=' that Split
			// needs.
			var options = licenseInfo.Options.Split(Convert.ToChar(OPTION_SEPARATOR));

			if (options.Length != 2)
			{
				return LicenseType.None;
			}

			//must exactly match license feature name
			if (!options[0].Equals(LICENSE_FEATURE, StringComparison.OrdinalIgnoreCase))
			{
				return LicenseType.None;
			}

			if (options[1].Equals(FEATURES_LICENSE_LIGHT, StringComparison.OrdinalIgnoreCase))
			{
				return LicenseType.Light;
			}

			if (options[1].Equals(FEATURES_LICENSE_PRO, StringComparison.OrdinalIgnoreCase))
			{
				return LicenseType.Pro;
			}

			return LicenseType.None;
		}


		internal static string GetLicenseDescription(LicenseResponse licenseInfo)
		{
			var licenseType = GetLicenseType(licenseInfo);
			// None maps to an empty name. The throw arm is only reached by enum values outside the
			// three listed.
			var productType = licenseType switch
			{
				LicenseType.Light => LIGHT_NAME,
				LicenseType.Pro => PRODUCT_NAME,
				LicenseType.None => string.Empty,
				_ => throw new ArgumentOutOfRangeException(),
			};

			// The suffix depends only on the ea_integration type, which GetLicenseType always
			// reports as Pro. That type yields "Codebeamer EA Addin (Floating)", while the option
			// "license=light" yields "Codebeamer EA Addin Light".
			return productType + (licenseInfo.Type == EA_INTEGRATION_TYPE ? " (Floating)" : string.Empty);
		}


		/// <summary>
		/// Opens license dialog.
		/// </summary>
		internal void ShowLicenseDialog()
		{
			// if not in a valid state, check for valid licenses
			if (_licenseInfo == null)
			{
				// Creates the controller and a first result, so the dialog setup and the handlers
				// below have something to work with.
				RefreshLicense();
			}

			// and open dialog
			var ld = new LicenseDialog();

			// set up dialog
			UpdateLicenseInfoFromControllerResult(ld, _licenseInfo);

			//hook licensing events
			ld.DemoLicenseApplied += (o, e) => ApplyNewDemoLicense(o);
			// Each handler gets the dialog as sender and uses it to repopulate the dialog after
			// its controller call. The demo and roaming lambdas discard the event args.
			ld.PlainTextLicenseApplied += NewPlainTextLicense;
			ld.FileLicenseApplied += ApplyNewFileLicense;
			ld.FloatingLicenseApplied += ApplyNewFloatingLicense;
			ld.TestFloatingConnection += TestFloatingConnection;
			ld.ToggleRoaming += (sender, e) => ToggleRoaming(sender);

			// open dialog
			ld.ShowDialog();
		}


		// handlers

		private void ToggleRoaming(object sender)
		{
			var ld = sender as LicenseDialog;
			if (ld != null)
			{
				// Flips the roaming state: an already roaming license is returned, otherwise
				// offline use is requested.
				LicenseResponse lm = ld.LicenseInfo.IsRoaming ? _controller.ReturnOfflineFloating() : _controller.RequestOfflineFloating();
				// Only a valid result replaces _licenseInfo, but the dialog shows lm either way,
				// so an error state becomes visible.
				if (lm.IsLicenseValid)
				{
					_licenseInfo = lm;
				}
				else
				{
					// Falls back to the generic text when the library gives no error message.
					CustomMessageBox.ShowError(string.IsNullOrWhiteSpace(lm.LastErrorMessage) ? _applyingNewLicenseFail : lm.LastErrorMessage, _applyingNewLicenseHeader);
				}

				UpdateLicenseInfoFromControllerResult(ld, lm);
			}
		}

		private void TestFloatingConnection(object sender, LicenseAppliedEventArgs e)
		{
			if (_controller.TestConnection(e.LicenseData))
			{
				CustomMessageBox.ShowInfo(_serverSuccessMessage);
			}
			else
			{
				CustomMessageBox.ShowError(_serverErrorMessage, _applyingNewLicenseHeader);
			}
		}

		private void ApplyNewFileLicense(object sender, LicenseAppliedEventArgs e)
		{
			var lm = _controller.ApplyLicenseFile(e.LicenseData);
			HandleApplyResult(sender, lm);
		}

		private void ApplyNewFloatingLicense(object sender, LicenseAppliedEventArgs e)
		{
			// The connection is tested first, so an unreachable server produces the server message
			// instead of an apply error.
			if (_controller.TestConnection(e.LicenseData) == false)
			{
				CustomMessageBox.ShowError(_serverErrorMessage, _applyingNewLicenseHeader);
				return;
			}

			var lm = _controller.ApplyFloatingLicense(e.LicenseData);
			if (lm.IsValid)
			{
				// RefreshLicense replaces _controller, so the LicenseResponse read below comes
				// from the new controller.
				RefreshLicense();
				if (sender is LicenseDialog ld)
				{
					UpdateLicenseInfoFromControllerResult(ld, _controller.LicenseResponse);
				}
			}
			else
			{
				CustomMessageBox.ShowError(string.IsNullOrWhiteSpace(lm.InternalStatus.Message) ? _applyingNewLicenseFail : lm.InternalStatus.Message, _applyingNewLicenseHeader);
			}
		}

		private void NewPlainTextLicense(object sender, LicenseAppliedEventArgs e)
		{
			var lm = _controller.ApplyLicenseKey(e.LicenseData);
			HandleApplyResult(sender, lm);
		}

		/// <summary>
		/// Shared by the file and key paths. A failure shows the library's message as an info box,
		/// and a success refreshes the license. In both cases the dialog is then refilled from a
		/// fresh CheckLicense on the current controller.
		/// </summary>
		private void HandleApplyResult(object sender, StatusMessage lm)
		{
			if (lm.Success == false)
			{
				CustomMessageBox.ShowInfo(lm.Message);
			}
			else
			{
				RefreshLicense();
			}

			//update dialog
			if (sender is LicenseDialog ld)
			{
				UpdateLicenseInfoFromControllerResult(ld, _controller.CheckLicense());
			}
		}




		/// <summary>
		/// Handle new demo license request.
		/// </summary>
		private void ApplyNewDemoLicense(object sender)
		{
			// StartDemo's own result, not the refreshed one, is what the dialog shows below.
			var m = _controller.StartDemo();

			// operation failed
			if (!m.IsLicenseValid)
			{
				CustomMessageBox.ShowError(string.IsNullOrWhiteSpace(m.LastErrorMessage) ? _applyingNewLicenseFail : m.LastErrorMessage, _applyingNewLicenseHeader);
			}
			else
			{
				RefreshLicense();
			}

			if (sender is LicenseDialog ld)
			{
				UpdateLicenseInfoFromControllerResult(ld, m);
			}
		}

		/// <summary>
		/// Fills the dialog from lr. It blanks the product name and validity date, shows the
		/// license type only for a valid result, and shows the description from
		/// GetLicenseDescription under the "license" label. It then opens the license-info main tab
		/// and license tab index 2.
		/// </summary>
		private void UpdateLicenseInfoFromControllerResult(LicenseDialog ld, LicenseResponse lr)
		{
			// set license into dialog
			ld.LicenseInfo.UpdateLicenseInfo(lr);

			// update product information
			ld.LicenseInfo.ProductName = string.Empty;
			ld.LicenseInfo.SetProductLogo(AddinStrings.CB_Logo);
			ld.LicenseInfo.Type = !lr.IsLicenseValid ? string.Empty : lr.LicenseType;
			ld.LicenseInfo.Options = GetLicenseDescription(lr);
			ld.LicenseLabels.Options = LICENSE_FEATURE;
			ld.LicenseInfo.ValidUntil = string.Empty;

			// select tabs
			ld.LicenseInfo.SelectedMainTab = LicenseViewInfo.MainTab.LicenseInfo;
			ld.LicenseInfo.SelectedLicenseTab = 2;
		}


		/// <summary>
		/// Check license and update UI.
		/// </summary>
		public void RefreshLicense()
		{
			try
			{
				var settings = LicenseSettings;

				// A fresh controller is built from the shared settings on every call, so the
				// previous instance is dropped.
				_controller = new SELDAZO.Components.Licensing.RLM.LicenseController(settings);

				_licenseInfo = _controller.CheckLicense();
				// An invalid result is still stored, so IsLicenseValid reports false, but Features
				// and the update event are left untouched.
				if (_licenseInfo.IsLicenseValid)
				{
					_logger.Info("License is valid.");
					Features = new LicenseFeatures(GetLicenseType(_licenseInfo));
					_logger.Info("License type is: " + GetLicenseDescription(_licenseInfo));

					UpdateLicenseFeatures();
				}
			}
			catch (Exception ex)
			{
				// Any failure is only logged, and the fields keep whatever state they reached
				// before the exception.
				_logger.Error(ex, "License could not be checked.");
			}
		}
	}
}
