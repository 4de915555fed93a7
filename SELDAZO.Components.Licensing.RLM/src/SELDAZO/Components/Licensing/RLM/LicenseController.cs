/*
 * Wraps an RLM-style license manager so an application can check, apply, roam and release licenses
 * stored in one license folder. The constructor resolves the folder from the settings, creates it,
 * optionally copies bundled license files into it and sets up the diagnostic log path. Each public
 * check goes through Internal_GetLicenseInfo: a manager is created on demand, with a fallback to
 * the demo product, and its LicenseInfo is turned into a LicenseResponse. Every conversion logs
 * the data and raises LicenseChanged. CreateLicenseManager is the one place that replaces the
 * manager together with its heartbeat retry counter, and the heartbeat calls back into the same
 * refresh path.
 */
using LicenseSupport;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Text.Resources;


namespace SELDAZO.Components.Licensing.RLM
{
    /// <summary>
    /// _licenseManager holds the current manager and _ctRetriesLeft its heartbeat retry counter;
    /// CreateLicenseManager replaces both together and Dispose disposes both.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Code Quality", "IDE0067:Objekte verwerfen, bevor Bereich verloren geht",
    Justification = "<Ausstehend>")]
    public class LicenseController : IDisposable
    {
        /// <summary>
        /// Calling this method causes the License response to be set and invoking LicenseChanged.
        /// </summary>
        /// <param name="e"></param>
        private void OnLicenseChanged(LicenseResponse e)
        {
            // Reached from LicenseInfoToResponse on every conversion, so subscribers are notified
            // on each check, heartbeat tick and successful apply, whether or not anything changed.
            _logger.Debug("OnLicenseChanged()");
            LicenseChanged?.Invoke(e);
        }

        #region Constants

        private const string LIC_EXT = ".lic";
        private const string ROAMING_LIC_FILE = "roaming.lic";
        private const string DEMO_LIC_FILE = "demo.lic";
        /// <summary>
        /// Serves both as the start of new floating file names in ApplyFloatingLicense and as the
        /// GetFiles search pattern in HandleActiveRoamingLicenseFile.
        /// </summary>
        private const string FLOATING_LIC_FILE_PREFIX = "floating-" + LIC_EXT;
        private const string LICENSE_FILE_PREFIX = "license-";

        /// <summary>
        /// Value that CreateLicenseManager substitutes for a positive roaming request unless the
        /// caller asks to keep it.
        /// </summary>
        private const int RLM_ROAM_DEFAULT = 0;
        /// <summary>
        /// Passed by ReturnOfflineFloating; CreateLicenseManager never resets it, so it always
        /// reaches LicenseFactory unchanged.
        /// </summary>
        private const int RLM_ROAM_RETURN_OFFLINE = -1;

        /// <summary>
        /// The constructor clamps DemoMaxDays to this value, so StartDemo never asks for more than
        /// 90 days.
        /// </summary>
        private const int DEMO_DURATION_UPPER_LIMIT = 90;

        #endregion Constants

        #region Public fields
        /// <summary>
        /// Event is fired when licensing information changes (acquiring license, disposing license etc.)
        /// </summary>
        public event LicenseChangedDelegate LicenseChanged;
        public delegate void LicenseChangedDelegate(LicenseResponse licenseResponse);

        #endregion Public fields

        #region Private fields

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Static logger under the name "System", used only by OutputLicenseInfoToLogger for the
        /// per-check license dump.
        /// </summary>
        private static readonly Logger _systemLogger = LogManager.GetLogger("System");
        /// <summary>
        /// Matches "@" followed by a dotted IPv4 address with each octet limited to 0-255, then any
        /// number of ":digits" groups; ParseServerUrlIP picks the address and port out of these
        /// matches.
        /// </summary>
        private static readonly Regex _serverUrlParser = new Regex(@"(?:@)(?:(?:25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9][0-9]|[0-9])\.){3}(?:25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9][0-9]|[0-9])(?::\d+)*");

        /// <summary>
        /// Retry counter handed to StartAutoHeartbeat; it starts at zero and is disposed and
        /// recreated with RetryCount each time CreateLicenseManager runs.
        /// </summary>
        CountdownEvent _ctRetriesLeft = new CountdownEvent(0);

        /// <summary>
        /// Product built from ProductVersion; used for normal checks, roaming and probing applied
        /// files.
        /// </summary>
        private Product _full;
        /// <summary>
        /// Same product name with DemoVersion; TryStartDemoDefaultProduct and StartDemo use it.
        /// </summary>
        private Product _demo;
        /// <summary>
        /// Absolute license folder from GetAbsoluteLicensePath; ApplyLicenseKey recomputes it, and
        /// every file operation and manager uses it.
        /// </summary>
        private string _licenseFolder;
        private ILicenseManager _licenseManager;
        /// <summary>
        /// Stays null until InitializeLogger finds a LogFilePathRLM setting; managers receive
        /// whatever value it holds when they are created.
        /// </summary>
        private string _diagnosticLog;

        /// <summary>
        /// Holds the caller's settings object by reference, so the DemoMaxDays clamp in the
        /// constructor is visible to the caller too.
        /// </summary>
        private readonly LicenseControllerSettings _settings;


        #endregion Private fields

        #region Public properties

        #endregion Public properties

        #region Constructor/Destructor

        public LicenseController(LicenseControllerSettings settings)
        {
            _settings = settings;

            // Example: DemoMaxDays 120 becomes 90, while the default of 30 is kept.
            if (_settings.DemoMaxDays > DEMO_DURATION_UPPER_LIMIT)
            {
                _settings.DemoMaxDays = DEMO_DURATION_UPPER_LIMIT;
            }

            // Must run first because _licenseFolder is only set here, and the folder creation and
            // CopyLicenses below depend on it.
            InitializeConfiguration();

            // The folder is only created when nothing exists at that path, which also avoids
            // creating a directory over an existing file.
            if (!File.Exists(_licenseFolder) && !Directory.Exists(_licenseFolder))
            {
                Directory.CreateDirectory(_licenseFolder);
            }

            if (_settings.CopyLicensesOnFirstRun)
            {
                CopyLicenses();
            }

            // Runs after the license folder work, so no manager exists yet when _diagnosticLog is
            // set; managers are created later and pick it up.
            InitializeLogger();
        }

        /// <summary>
        /// Invoked by the automatic heartbeat; refreshes the license state.
        /// </summary>
        private void HeartbeatTick()
        {
            // The returned response is discarded, so the heartbeat refreshes the manager and
            // raises LicenseChanged without updating LicenseResponse.
            Internal_GetLicenseInfo();
        }

        #region Configuration

        private void InitializeConfiguration()
        {
            // With a blank LicensePath the value passes through unchanged, so the folder stays
            // blank.
            _licenseFolder = GetAbsoluteLicensePath(_settings.LicensePath);
            _full = new Product(_settings.ProductName, _settings.ProductVersion);
            _demo = new Product(_settings.ProductName, _settings.DemoVersion);
        }

        private void InitializeLogger()
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(_settings.LogFilePathRLM))
                {
                    // Resolved by the same rules as the license folder, so a relative log path
                    // ends up under the application-data folder.
                    string logFilePath = GetAbsoluteLicensePath(_settings.LogFilePathRLM);
                    // Only the parent directory is created; the file itself is left to the license
                    // library, and a failure here is logged as a warning while _diagnosticLog
                    // stays unset.
                    Directory.CreateDirectory(Path.GetDirectoryName(logFilePath));
                    _diagnosticLog = logFilePath;
                    _logger.Debug("_diagnosticLog has been set to: {diagnosticLog}", _diagnosticLog);
                }
                else
                {
                    _logger.Error("_settings.LogFilePathRLM is not set");
                }
            }
            catch (Exception ex)
            {
                _logger.Warn(ex, "Failed to create RLM logfile directory");
            }
        }

        private void CopyLicenses()
        {
            // Source files are looked up next to the executing assembly, not the process working
            // directory.
            var executionDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var relativeLicenseSourcePath = _settings.RelativeLicenseSourcePath;

            if (string.IsNullOrEmpty(relativeLicenseSourcePath))
            {
                // Fallback subfolder when no relative source path is configured.
                relativeLicenseSourcePath = @"Bin\";
            }

            string absoluteLicenseSourcePath = Path.Combine(executionDirectory, relativeLicenseSourcePath);

            //we check if there are updated license files from previous setups
            var licenseFolderFromSource = new List<string>
            {
                ROAMING_LIC_FILE
            };

            // demo.lic is only copied when demos are allowed; roaming.lic is always a candidate.
            if (_settings.AllowDemo)
            {
                licenseFolderFromSource.Add(DEMO_LIC_FILE);
            }

            foreach (string file in licenseFolderFromSource)
            {
                var licenseSourceFileInfo = new FileInfo(Path.Combine(absoluteLicenseSourcePath, file));
                var licenseDestinationFileInfo = new FileInfo(Path.Combine(_licenseFolder, file));

                // A missing source file is logged and skipped; the remaining files are still
                // processed.
                if (!licenseSourceFileInfo.Exists)
                {
                    _logger.Error("License source file does not exist: " + licenseSourceFileInfo.FullName + " -> abort operation");
                    continue;
                }

                //check if license destination folder exists, if not just create it
                if (!Directory.Exists(_licenseFolder))
                {
                    Directory.CreateDirectory(_licenseFolder);
                }

                //check if license destination file exists and check wich file is newer; source license or destination license;

                if (!licenseDestinationFileInfo.Exists || licenseSourceFileInfo.LastWriteTime > licenseDestinationFileInfo.LastWriteTime)
                {
                    _logger.Debug("License file update detected: " + licenseSourceFileInfo.FullName + " -> " + licenseDestinationFileInfo.FullName + " -> abort operation");
                    licenseSourceFileInfo.CopyTo(licenseDestinationFileInfo.FullName, true);
                }
                else
                {
                    _logger.Debug("License file is up to date in destination: " + licenseSourceFileInfo.FullName + " -> " + licenseDestinationFileInfo.FullName + StringTable.GetString12());
                }
            }
        }

        /// <summary>
        /// Returns blank input unchanged. Rooted paths and paths that exist as directories relative
        /// to the current working directory are made absolute as they are. Anything else goes under
        /// a fixed subfolder of the roaming application-data folder, so "Licenses" becomes
        /// "&lt;ApplicationData&gt;\&lt;subfolder&gt;\Licenses".
        /// </summary>
        private static string GetAbsoluteLicensePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return path;
            }

            if (Directory.Exists(path) || Path.IsPathRooted(path))
            {
                return Path.GetFullPath(path);
            }

            return Path.GetFullPath(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PrivoRio", path));
        }

        private ILicenseManager CreateLicenseManager(Product product, int? roamForDays = null, bool ignoreExisitingLicenseManager = false)
        {
            // The previous manager is released and disposed before a new one is made, so at most
            // one heartbeat-driven manager is held in _licenseManager.
            _licenseManager?.ReleaseLicense();
            _licenseManager?.Dispose();

            _ctRetriesLeft?.Dispose();
            // The retry counter is rebuilt with RetryCount for every new manager, so each one
            // starts with a full set of retries.
            _ctRetriesLeft = new CountdownEvent(_settings.RetryCount);

            // Unless ignoreExisitingLicenseManager is set, a positive roam request is turned into
            // 0: SetupLicenseManager with RoamMaxDays 30 passes 0, RequestOfflineFloating passes
            // 30, and -1 or null pass through unchanged.
            if (!ignoreExisitingLicenseManager && roamForDays != RLM_ROAM_RETURN_OFFLINE && roamForDays > 0)
            {
                roamForDays = RLM_ROAM_DEFAULT;
            }

            _licenseManager = LicenseFactory.CheckLicense(_licenseFolder, product, roamForDays, _diagnosticLog);

            // The interval is truncated to whole seconds (90.7 s becomes 90), and HeartbeatTick is
            // the callback, so each tick re-enters Internal_GetLicenseInfo.
            _licenseManager.StartAutoHeartbeat((int)_settings.HeartbeatInterval.TotalSeconds, true, _ctRetriesLeft, HeartbeatTick);

            return _licenseManager;
        }

        #endregion Configuration

        #endregion Constructor/Destructor

        #region Public methods

        #region Internals
        /// <summary>
        /// Moves every older floating file out of the license folder so that only activeLicensePath
        /// is left for the library to load; roaming.lic and demo.lic are kept in place.
        /// </summary>
        private void HandleActiveRoamingLicenseFile(string activeLicensePath)
        {
            //Hack to remove all roaming lics, All other lics but the current one have to go to prohibit RLM using "other" roaminglics.
            var allOtherLicenseFiles = Directory
              .GetFiles(_licenseFolder, FLOATING_LIC_FILE_PREFIX + "*")
              .Where(x => x != activeLicensePath && Path.GetFileName(x) != ROAMING_LIC_FILE
              && Path.GetFileName(x) != DEMO_LIC_FILE)
              .ToList();

            if (allOtherLicenseFiles.Any())
            {
                _logger.Debug("Remove previous lic files from license folder");

                string destinationFolderName = Path.Combine(_licenseFolder, "history");
                Directory.CreateDirectory(destinationFolderName);

                foreach (string inactiveLic in allOtherLicenseFiles)
                {
                    string destinationPath = string.Empty;

                    try
                    {
                        string currentFileName = Path.GetFileName(inactiveLic);
                        destinationPath = Path.Combine(destinationFolderName, currentFileName);

                        //handle existing file with same name
                        if (File.Exists(destinationPath))
                        {
                            // On a name clash a timestamp is appended: a "license-" file becomes
                            // "license-yyyyMMdd-HHmmss.lic", and any other file becomes
                            // "<name>-yyyyMMdd-HHmmss.lic".
                            string renamedFile = (Path.GetFileNameWithoutExtension(inactiveLic).StartsWith(LICENSE_FILE_PREFIX) ? LICENSE_FILE_PREFIX : Path.GetFileNameWithoutExtension(inactiveLic) + "-") + DateTime.Now.ToString("yyyyMMdd-HHmmss") + LIC_EXT;
                            destinationPath = Path.Combine(destinationFolderName, renamedFile);
                        }

                        File.Move(inactiveLic, destinationPath);
                        _logger.Info("Previsously active license file has been moved to history folder: " + destinationPath);
                    }
                    catch (Exception ex)
                    {
                        // A failed move is only logged; the loop goes on with the next file and
                        // the file stays in the license folder.
                        _logger.Warn(ex, "Previsously active license file could not be moved to history folder {current} -> {new}", inactiveLic, destinationPath);
                    }
                }
            }
        }

        /// <summary>
        /// True only for a valid license with days left that is either roaming or has no more than
        /// DemoMaxDays remaining. With DemoMaxDays 30, a non-roaming license with 20 days gives
        /// true and one with 45 gives false. LicenseInfoToResponse uses it for ShowExpireMessage.
        /// </summary>
        private bool VerifyLoadedLicenseInfoIsValidLicense(LicenseInfo licenseInfo)
        {
            return licenseInfo.IsValid && licenseInfo.DaysRemaining > 0 && (licenseInfo.Roaming.IsRoamingLicense || (!licenseInfo.Roaming.IsRoamingLicense && licenseInfo.DaysRemaining <= _settings.DemoMaxDays));
        }

        private static bool IsLicenseFloatingOrRoming(LicenseInfo licenseInfo)
        {
            return licenseInfo.IsFloating || licenseInfo.Roaming.IsRoamingLicense;
        }

        /// <summary>
        /// True only if demos are allowed, the current license is invalid, its status shows no demo
        /// state and is not Unknown, and the library finds a demo license for DemoVersion in the
        /// folder.
        /// </summary>
        private bool IsDemoLicenseAvailable(LicenseInfo licenseInfo)
        {
            //files exist in bin directory but startdemo had not been called

            bool check = _settings.AllowDemo && !licenseInfo.IsValid && licenseInfo.Status != LicenseStatus.Unknown //demo needs to be started manually
            && licenseInfo.Status != LicenseStatus.LicenseDemoExpired && licenseInfo.Status != LicenseStatus.LicenseDemoNotAvailable && licenseInfo.Status != LicenseStatus.LicenseDemoRunning
            && LicenseManager.IsDemoLicenseAvailable(_licenseFolder, _settings.DemoVersion);

            return check;
        }

        /// <summary>
        /// Needs a valid license, a roaming license for the full version reported by the library, a
        /// roaming.lic file in the folder, and a license that is floating or roaming; a blank
        /// folder gives false.
        /// </summary>
        private bool IsRoamingAvailable(LicenseInfo licenseInfo)
        {
            bool check = licenseInfo.IsValid;
            if (!check)
            {
                return false;
            }

            check &= LicenseManager.IsRoamingLicenseAvailable(_licenseFolder, _full.Version);

            if (check && !string.IsNullOrWhiteSpace(_licenseFolder))
            {
                string checkFilePath = _licenseFolder;
                // If the folder setting names a .lic file, its directory is searched for
                // roaming.lic instead.
                if (Path.GetExtension(checkFilePath).Equals(LIC_EXT, StringComparison.InvariantCultureIgnoreCase))
                {
                    checkFilePath = Path.GetDirectoryName(checkFilePath);
                }

                check &= System.IO.File.Exists(Path.Combine(checkFilePath, ROAMING_LIC_FILE));
            }
            else
            {
                check = false;
            }

            check &= licenseInfo.IsFloating || licenseInfo.Roaming.IsRoamingLicense;

            return check;
        }

        private void EnsureLicenseManager()
        {
            // Creates a full-product manager only when none exists; an existing manager, including
            // a demo one, is reused.
            if (_licenseManager == null) //needed if called directly
            {
                SetupLicenseManager();
            }

            // Runs on every refresh, so an invalid full license can be switched to the demo
            // product at any heartbeat.
            if (_settings.AllowDemo)
            {
                TryStartDemoDefaultProduct();
            }
        }

        private void SetupLicenseManager()
        {
            _logger.Debug("SetupLicenseManager()");
            _licenseManager = CreateLicenseManager(_full, _settings.RoamMaxDays);
        }

        /// <summary>
        /// Loads one specific file with a separate manager and no roaming, then releases it;
        /// _licenseManager is not touched.
        /// </summary>
        private LicenseInfo GetLicenseInfoFromFileByPath(string path)
        {
            ILicenseManager loadedLicense = LicenseFactory.CheckLicense(path, _full, null, _diagnosticLog);
            LicenseInfo result = loadedLicense.LicenseInfo;
            loadedLicense.ReleaseLicense();

            return result;
        }

        private void WriteFloatingUrlToFile(string serverUrl, string destinationFile)
        {
            try
            {
                // Passing -1 as the default port means a port is only written when the URL
                // contains one.
                var floatingServer = ParseServerUrlIP(serverUrl, -1);

                string fileContent = "SERVER " + floatingServer.Item1 + StringTable.GetString26();

                if (floatingServer.Item2 > -1)
                {
                    fileContent += $" {floatingServer.Item2}";
                }

                File.WriteAllText(destinationFile, fileContent);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
        }

        private Tuple<string, int> ParseServerUrlIP(string url, int defaultPort = 5053)
        {
            // The address is the first match that StringExtensions.IsInteger rejects, and the port
            // is the first match it accepts, converted by ToIntOrDefault with defaultPort as the
            // fallback.
            var ips = _serverUrlParser.Matches(url).OfType<Match>().Select(match => match.Value);
            return new Tuple<string, int>(ips.SkipWhile(ip => StringExtensions.IsInteger(ip)).FirstOrDefault(), StringExtensions.ToIntOrDefault(ips.SkipWhile(ip => !StringExtensions.IsInteger(ip)).FirstOrDefault(), defaultPort));
        }

        private void TryStartDemoDefaultProduct()
        {
            if (!_licenseManager.LicenseInfo.IsValid && _settings.AllowDemo)
            {
                // Falls back to the demo product only for these three statuses; other invalid
                // statuses keep the full-product manager.
                if (_licenseManager.LicenseInfo.Status == LicenseStatus.LicenseDataNotFound || _licenseManager.LicenseInfo.Status == LicenseStatus.LicenseWrongProduct || _licenseManager.LicenseInfo.Status == LicenseStatus.ServerError)
                {
                    // CreateLicenseManager releases the full-product manager and starts a
                    // heartbeat for the demo manager.
                    _licenseManager = CreateLicenseManager(_demo);
                }
            }
        }
        #endregion Internals

        /// <summary>
        /// Checks the connection to the used license server.
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public bool TestConnection(string url)
        {
            bool result = false;
            try
            {
                // Uses the default port 5053 as the fallback; any exception, including from a URL
                // without a match, is logged and gives false.
                var floatingServer = ParseServerUrlIP(url);
                result = LicenseManager.TestServerConnection(floatingServer.Item1, floatingServer.Item2);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }

            return result;
        }

        /// <summary>
        /// Applies a license file by its path.
        /// Basically reads the contents of the license file and calls <see cref="ApplyLicenseKey(string)"/>.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public StatusMessage ApplyLicenseFile(string filePath)
        {
            // Returned unchanged when the path is blank or the file does not exist.
            var message = new StatusMessage { Success = false, Message = StatusResources.StatusMessage_LicenseFileError };

            try
            {
                if (!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath))
                {
                    string licenseKey = File.ReadAllText(filePath);
                    message = ApplyLicenseKey(licenseKey);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Unable to apply license from file.");
                message.Success = false;
                message.Message = ex.ToString();
            }

            return message;
        }

        /// <summary>
        /// Applies a license by the license text.
        /// Writes the license to the specified license folder so that <see cref="LicenseManager"/> can load it.
        /// </summary>
        /// <param name="licenseKey"></param>
        /// <returns></returns>
        public StatusMessage ApplyLicenseKey(string licenseKey)
        {
            StatusMessage statusMessage;
            try
            {
                // Recomputes _licenseFolder and both products from the current settings before the
                // file is written.
                InitializeConfiguration();//otherways will throw exception because license folder or log folder does not exist

                if (!Directory.Exists(_licenseFolder))
                {
                    Directory.CreateDirectory(_licenseFolder);
                }

                // The name has one-second resolution, so a second apply within the same second
                // hits the check below and returns the exception text as a failed message.
                string licFilePath = Path.Combine(_licenseFolder, LICENSE_FILE_PREFIX + DateTime.Now.ToString("yyyyMMdd-HHmmss") + LIC_EXT);

                if (File.Exists(licFilePath))
                {
                    throw new InvalidOperationException("The license file already exists: " + licFilePath);
                }

                File.WriteAllText(licFilePath, licenseKey);

                // The current license is released before the new file is probed, and it is not
                // re-acquired here.
                _licenseManager?.ReleaseLicense();
                LicenseInfo loadedLicense = GetLicenseInfoFromFileByPath(licFilePath);

                if (loadedLicense.IsValid)
                {
                    // Only after the new file proves valid are other floating files moved to
                    // history.
                    HandleActiveRoamingLicenseFile(licFilePath);

                    statusMessage = new StatusMessage { Success = true, Message = StatusResources.StatusMessage_Success };
                    // The property setter does not raise anything itself; LicenseChanged comes
                    // from LicenseInfoToResponse.
                    this.LicenseResponse = LicenseInfoToResponse(loadedLicense);
                }
                else
                {
                    // An invalid file is removed, so the folder only keeps keys that loaded as
                    // valid.
                    File.Delete(licFilePath);

                    statusMessage = new StatusMessage { Success = false, Message = GetLicenseLoadFailMessageFromState(loadedLicense.Status) };
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                statusMessage = new StatusMessage { Success = false, Message = ex.ToString() };
            }

            return statusMessage;
        }

        private string GetLicenseLoadFailMessageFromState(LicenseStatus status)
        {
            string message;
            // Only LicenseExpired and LicenseWrongVersion get their own messages; every other
            // status reports that the license is not compatible.
            switch (status)
            {
                case LicenseStatus.LicenseExpired:
                    message = StatusResources.StatusMessage_Expired;
                    break;
                case LicenseStatus.LicenseWrongVersion:
                    message = StatusResources.StatusMessage_OutOfMaintenance;
                    break;
                default:
                    message = StatusResources.StatusMessage_NotCompatible;
                    break;
            }

            return message;
        }

        /// <summary>
        /// Writes the supplied floating license information to a file and checks out a floating license.
        /// </summary>
        /// <param name="serverUrl"></param>
        public LicenseInfo ApplyFloatingLicense(string serverUrl)
        {
            if (string.IsNullOrWhiteSpace(serverUrl))
            {
                // Whitespace-only URLs are rejected the same way as null.
                throw new ArgumentNullException(nameof(serverUrl));
            }

            _logger.Debug($"TryApplyOnlineLicense(serverUrl: {serverUrl})");

            string floatingLicFilePath = Path.Combine(_licenseFolder, FLOATING_LIC_FILE_PREFIX + DateTime.Now.ToString("yyyyMMdd-HHmmss") + LIC_EXT);

            // Errors while writing are only logged, so the probe below still runs on the intended
            // path.
            WriteFloatingUrlToFile(serverUrl, floatingLicFilePath);

            File.Exists(floatingLicFilePath);

            LicenseInfo licenseLoadResult = GetLicenseInfoFromFileByPath(floatingLicFilePath);

            // Requires both a valid result and a status other than LicenseExpired before the file
            // is kept and the response is updated.
            if (licenseLoadResult.IsValid && licenseLoadResult.Status != LicenseStatus.LicenseExpired)
            {
                HandleActiveRoamingLicenseFile(floatingLicFilePath);
                this.LicenseResponse = LicenseInfoToResponse(licenseLoadResult);
            }
            else
            {
                try
                {
                    // A failed delete is only logged, so a rejected floating file can stay in the
                    // folder.
                    File.Delete(floatingLicFilePath);
                }
                catch (Exception ex)
                {
                    _logger.Warn(ex);
                }
            }

            // Returns the raw LicenseInfo for success and failure alike.
            return licenseLoadResult;
        }

        public LicenseResponse StartDemo()
        {
            if (_settings.AllowDemo)
            {
                if (_licenseManager == null)
                {
                    // This fallback manager is built directly, without CreateLicenseManager, so it
                    // has no heartbeat, no diagnostic log and no roaming setting.
                    _licenseManager = new LicenseManager(_licenseFolder, new Product(_settings.ProductName, _settings.ProductVersion), null, null);
                }
                // DemoMaxDays is at most 90 here because of the constructor clamp.
                _licenseManager.StartDemo(_settings.DemoMaxDays, _demo);
            }

            // Runs even when demos are not allowed, so the call then just reports the current
            // state.
            this.LicenseResponse = Internal_GetLicenseInfo();

            return this.LicenseResponse;
        }

        /// <summary>
        /// Calls <see cref="EnsureLicenseManager"/> and checks the license state.
        /// </summary>
        private LicenseResponse Internal_GetLicenseInfo()
        {
            // May create or replace _licenseManager before its LicenseInfo is read.
            EnsureLicenseManager();

            LicenseResponse licenseResponse = LicenseInfoToResponse(_licenseManager.LicenseInfo);

            return licenseResponse;
        }

        private LicenseResponse LicenseInfoToResponse(LicenseInfo licenseInfo)
        {
            // These defaults are mostly overwritten below; DaysLeft stays -1 unless the license is
            // valid.
            var licenseCheckResult = new LicenseResponse
            {
                IsLicenseValid = false,
                IsDemoAvailable = false,
                DaysLeft = -1,
                IsDemo = false,
                Customer = string.Empty,
                Issuer = string.Empty,
                IssueDate = string.Empty,
                IsExpired = false,
                ProductName = string.Empty,
                LicenseType = "standard",
                Share = string.Empty,
                LastErrorMessage = string.Empty,
                HostId = string.Empty,
                Status = LicenseStatus.Unknown
            };

            licenseCheckResult.Issuer = licenseInfo.Issuer;
            licenseCheckResult.IssueDate = licenseInfo.Issued;

            licenseCheckResult.IsExpired = licenseInfo.Status == LicenseStatus.LicenseExpired;

            licenseCheckResult.ProductName = licenseInfo.ProductName;
            licenseCheckResult.LicensePath = _licenseFolder;
            licenseCheckResult.IsDemo = licenseInfo.Status == LicenseStatus.LicenseDemoRunning;


            licenseCheckResult.IsFloating = IsLicenseFloatingOrRoming(licenseInfo);

            licenseCheckResult.IsRoaming = licenseInfo.Roaming.IsRoamingLicense;
            licenseCheckResult.RoamingMaxDays = licenseInfo.Roaming.MaxDays;
            licenseCheckResult.RoamingMaxLicenses = licenseInfo.Roaming.MaxLicenses;

            // Example: a floating, non-roaming license gives "floating", a roaming one gives
            // "floating roaming", and anything else gives "standard".
            licenseCheckResult.LicenseType = (IsLicenseFloatingOrRoming(licenseInfo) ? "floating" : "standard") + (licenseInfo.Roaming.IsRoamingLicense ? " roaming" : string.Empty);
            licenseCheckResult.Share = Enum.GetName(typeof(Share), licenseInfo.Share);

            licenseCheckResult.HoldTime = licenseInfo.HoldTime;
            licenseCheckResult.MinCheckoutTime = licenseInfo.MinCheckoutTime;

            licenseCheckResult.MaxShare = licenseInfo.MaxShare;
            licenseCheckResult.FloatingUrl = licenseInfo.LicenseServer;

            licenseCheckResult.Customer = licenseInfo.Customer;

            // HostId is read from the current manager, so it is null when none exists.
            licenseCheckResult.HostId = _licenseManager?.GetHostId(3);
            licenseCheckResult.Status = licenseInfo.Status;
            licenseCheckResult.Type = licenseInfo.Type.ToString();
            licenseCheckResult.LastErrorMessage = licenseInfo.LastErrorMessage;

            licenseCheckResult.HasServerError = licenseInfo.Status == LicenseStatus.ServerError;
            licenseCheckResult.IsDemoAvailable = IsDemoLicenseAvailable(licenseInfo);
            // This later assignment wins, so IsDemo finally reflects DetachedDemo and not the
            // LicenseDemoRunning check above.
            licenseCheckResult.IsDemo = licenseInfo.DetachedDemo;

            licenseCheckResult.IsRequestOfflineAvailable = licenseInfo.IsFloating && !licenseInfo.Roaming.IsRoamingLicense;
            licenseCheckResult.IsReturnOfflineAvailable = licenseInfo.Roaming.IsRoamingLicense;
            licenseCheckResult.IsLicenseValid = licenseInfo.IsValid;
            if (licenseInfo.IsValid)
            {
                licenseCheckResult.DaysLeft = licenseInfo.DaysRemaining;
            }

            licenseCheckResult.IsRoamingAvailable = IsRoamingAvailable(licenseInfo);

            licenseCheckResult.ShowExpireMessage = VerifyLoadedLicenseInfoIsValidLicense(licenseInfo);

            // When Expiration is "TIME_LIMITED" (any case), LicenseVersion is reported instead;
            // otherwise Expiration itself is used.
            licenseCheckResult.EndOfMaintenance = string.Equals(licenseInfo.Expiration, "TIME_LIMITED", StringComparison.CurrentCultureIgnoreCase)
                ? licenseInfo.LicenseVersion
                : licenseInfo.Expiration;
            licenseCheckResult.Options = licenseInfo.Options;

            // Logging and the LicenseChanged event happen on every conversion, including from
            // heartbeats and apply calls.
            OutputLicenseInfoToLogger(licenseCheckResult, licenseInfo);
            OnLicenseChanged(licenseCheckResult);

            return licenseCheckResult;
        }

        /// <summary>
        /// Outputs all license information to the license controllers <see cref="Logger"/> with level <see cref="LogLevel.Info"/>.
        /// </summary>
        private void OutputLicenseInfoToLogger(LicenseResponse response, LicenseInfo licenseInfo)
        {
            _systemLogger.Info("HostId: {hostId}", response.HostId);
            _systemLogger.Info("License Path: {licensePath}", _licenseFolder);
            _systemLogger.Info("Product Name: {productName}", licenseInfo.ProductName);
            _systemLogger.Info("Product Version: {version}", licenseInfo.ProductVersion);
            _systemLogger.Info("License Product: {licenseProduct}", licenseInfo.LicenseProduct);
            _systemLogger.Info("License Version: {licenseVersion}", licenseInfo.LicenseVersion);
            _systemLogger.Info("Issuer: {issuer}", licenseInfo.Issuer);
            _systemLogger.Info("Issued: {issued}", licenseInfo.Issued);
            _systemLogger.Info("Days remaining: {daysRemaining}", response.DaysLeft);

            _systemLogger.Info("Expiration: {expirationDate}", licenseInfo.Expiration);
            _systemLogger.Info("Customer: {customer}", licenseInfo.Customer);
            _systemLogger.Info("Contract: {contract}", licenseInfo.Contract);
            _systemLogger.Info("HostId: {hostId}", licenseInfo.HostId);
            _systemLogger.Info("HoldTime: {holdtime}", licenseInfo.HoldTime);
            _systemLogger.Info("MinCheckoutTime: {minChckoutTime}", licenseInfo.MinCheckoutTime);
            _systemLogger.Info("Share: {share}", licenseInfo.Share);
            _systemLogger.Info("MaxShare: {maxShare}", licenseInfo.MaxShare);
            _systemLogger.Info("Options: {options}", licenseInfo.Options);
            _systemLogger.Info("Type: {type}", licenseInfo.Type);
            _systemLogger.Info("Response.Status: {responseStatus}", response.Status);
            _systemLogger.Info("Status: {status}", licenseInfo.Status);
            _systemLogger.Info("DetachedDemo: {detachedDemo}", licenseInfo.DetachedDemo);
            _systemLogger.Info("DiagnosticLog: {diagnosticLog}", licenseInfo.DiagnosticLog);
            _systemLogger.Info("LicenseServer: {licenseServer}", licenseInfo.LicenseServer);
            _systemLogger.Info("Roaming.IsRoamingLicense: {isRoamingLicense}", licenseInfo.Roaming.IsRoamingLicense);
            _systemLogger.Info("Roaming.MaxDays: {maxDays}", licenseInfo.Roaming.MaxDays);
            _systemLogger.Info("Roaming.MaxLicenses: {maxLicenses}", licenseInfo.Roaming.MaxLicenses);
            _systemLogger.Info("Result: {result}", response.IsLicenseValid ? "License is valid" : "License is invalid");
            _systemLogger.Info("Demo status: {demoStatus}", response.IsDemo ? "Demo is in use" : "Demo is not in use");
            _systemLogger.Info("Demo available: {demoAvailable}", response.IsDemoAvailable ? "True" : "False");
            _systemLogger.Info("Last Error: {errorMessage}", string.IsNullOrWhiteSpace(response.LastErrorMessage) ? "No errors" : response.LastErrorMessage);
        }

        /// <summary>
        /// Checks the current loaded license.
        /// </summary>
        public LicenseResponse CheckLicense()
        {
            _logger.Debug("CheckLicense()");
            this.LicenseResponse = Internal_GetLicenseInfo();
            return this.LicenseResponse;
        }

        public LicenseResponse RequestOfflineFloating()
        {
            _logger.Debug("RequestOfflineFloating()");

            // Passing true keeps RoamMaxDays, for example 30, instead of resetting it to 0, so
            // this manager requests the roaming checkout.
            _licenseManager = CreateLicenseManager(_full, _settings.RoamMaxDays, true);

            if (_licenseManager.LicenseInfo.IsValid)
                SetupLicenseManager();


            // Unlike CheckLicense, this path does not update LicenseResponse.
            return Internal_GetLicenseInfo();
        }

        public LicenseResponse ReturnOfflineFloating()
        {
            _logger.Debug("ReturnOfflineFloating()");
            // Passing true keeps the -1 request so the library returns the roamed license.
            _licenseManager = CreateLicenseManager(_full, RLM_ROAM_RETURN_OFFLINE, true);

            return Internal_GetLicenseInfo();
        }

        public void ReleaseLicense()
        {
            _logger.Debug("ReleaseFloatingLicense()");

            // The manager is released but stays assigned and is not disposed, so a later check
            // reuses it rather than creating a new one.
            _licenseManager?.ReleaseLicense();
        }



        #endregion Public methods

        #region IDisposable

        private bool _disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing after the first.
            if (_disposed)
                return;

            // The finalizer passes false, so managed members are disposed only through Dispose().
            if (disposing)
            {
                _licenseManager?.Dispose();

                _ctRetriesLeft?.Dispose();
            }
            _disposed = true;
        }

        ~LicenseController()
        {
            Dispose(false);
        }

        #endregion IDisposable
        /// <summary>
        /// Set by CheckLicense, StartDemo and successful apply calls; heartbeats and the offline
        /// roaming methods leave it unchanged.
        /// </summary>
        public LicenseResponse LicenseResponse { get; private set; }

    }
}
