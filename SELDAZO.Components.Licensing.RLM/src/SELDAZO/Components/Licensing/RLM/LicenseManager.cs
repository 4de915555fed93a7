/*
 * Wraps a native RLM licensing handle for one product. The constructor puts the roaming setting
 * into the environment, opens the handle for the license path, turns on optional diagnostics and
 * records any init failure in LicenseInfo. CheckoutLicense queues each checkout handle, copies the
 * attributes of the oldest queued handle into LicenseInfo and maps the checkout status to a
 * LicenseStatus. StartDemo first requests a detached demo and then checks out, while
 * ReleaseLicense checks handles back in, oldest first. Static helpers probe a server over TCP or
 * open a temporary handle to test a checkout. StartAutoHeartbeat feeds heartbeat statuses through
 * the same status mapping.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using Text.Resources;
namespace SELDAZO.Components.Licensing.RLM
{
	internal sealed class LicenseManager : ILicenseManager, IDisposable
	{
		private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

		internal const int RLM_DEFAULT_PORT = 5053;

		/// <summary>
		/// Native handle from rlm_init, passed to every instance call into RLM and set to zero by
		/// Dispose.
		/// </summary>
		private IntPtr _rlmHandle;

		/// <summary>
		/// Demo length in days, used by the StartDemo overload that takes no duration.
		/// </summary>
		private const int DEMO_DURATION = 30;

		private const string RLM_ROAMING_ENVIRONMENT_VARIABLE = "RLM_ROAM";

		/// <summary>
		/// Static, so the delegate given to native code stays referenced while heartbeats run. It
		/// is built only once, so the retriesLeft and notifyAction captured by the first
		/// StartAutoHeartbeat call are the ones every later call reuses.
		/// </summary>
		private static RlmInteropProxy.rlm_hb_notify _notifyCallback;

		private bool disposed;

		public LicenseInfo LicenseInfo
		{
			get;
		}

		internal LicenseManager(string licensePath, Product product, string diagnosticLogPath = null, int? roamingDays = null)
			: this(licensePath, product.Name, product.Version, diagnosticLogPath, roamingDays)
		{
		}

		/// <summary>
		/// Checkout handles in the order they were taken. FillLicenseInfo reads the front entry,
		/// and ReleaseLicense checks in from the front.
		/// </summary>
		private readonly Queue<IntPtr> _licenses = new Queue<IntPtr>();

		private LicenseManager(string licensePath, string productName, string productVersion, string diagnosticLogPath, int? roamingDays)
		{
			// LicenseInfo exists before anything else runs, so the init failures below can be
			// recorded on it.
			LicenseInfo = new LicenseInfo(productName, productVersion, -1);
			_logger.Info(StringTable.GetString89(), licensePath);
			// Runs before rlm_init, so the roaming setting is already in the environment when the
			// handle opens.
			SetUpRoamingLicense(roamingDays);
			_rlmHandle = RlmInteropProxy.rlm_init(licensePath, null, null);
			int num = RlmInteropProxy.rlm_stat(_rlmHandle);
			// Diagnostics are set up whatever the init status was. An empty path leaves them off
			// and DiagnosticLog empty.
			LicenseInfo.DiagnosticLog = SetupDiagnosticLog(diagnosticLogPath);
			// Status -102 is logged at Info level and recorded as LicenseDataNotFound. Any other
			// nonzero status only marks the license invalid and leaves Status unchanged.
			if (num == -102)
			{
				_logger.Info(StringTable.GetString90(), licensePath, GetErrorString(num, StringTable.GetString17()));
				LicenseInfo.IsValid = false;
				LicenseInfo.Status = LicenseStatus.LicenseDataNotFound;
			}
			else if (num != 0)
			{
				LicenseInfo.IsValid = false;
				_logger.Error(StringTable.GetString91(), licensePath, GetErrorString(num, StringTable.GetString17()));
			}
		}

		/// <summary>
		/// Fills a 76-byte buffer with the host id of the requested type and decodes the ASCII
		/// bytes before the first zero byte. If there is no zero byte, all 76 bytes are decoded.
		/// </summary>
		public string GetHostId(int type = 3)
		{
			byte[] array = new byte[76];
			RlmInteropProxy.rlm_hostid(_rlmHandle, type, array);
			return Encoding.ASCII.GetString(array.TakeWhile((byte b) => b != 0).ToArray());
		}

		public void StartDemo(Product demoProduct)
		{
			StartDetachedDemo(DEMO_DURATION, demoProduct);
		}

		public void StartDemo(int demoDuration, Product demoProduct)
		{
			StartDetachedDemo(demoDuration, demoProduct);
		}

		/// <summary>
		/// Describes the demo with the product's name and version, and makes that product the one
		/// later checkouts request. On success the queue is emptied and a fresh checkout fills
		/// LicenseInfo. On failure the license is marked invalid with LicenseDemoNotAvailable and
		/// an RLM error text.
		/// </summary>
		private void StartDetachedDemo(int durationDays, Product demoProduct)
		{
			string info = StringTable.GetString92() + demoProduct.Name + StringTable.GetString93() + demoProduct.Version + StringTable.GetString94();
			int num = RlmInteropProxy.rlm_detached_demo(_rlmHandle, durationDays, info);
			_logger.Trace(StringTable.GetString95() + num);
			LicenseInfo.ProductName = demoProduct.Name;
			LicenseInfo.ProductVersion = demoProduct.Version;
			if (num == 0)
			{
				_licenses.Clear();
				CheckoutLicense();
				// Replaces the message that CheckoutLicense's status mapping just set.
				LicenseInfo.LastErrorMessage = StringTable.GetString17();
			}
			else
			{
				LicenseInfo.IsValid = false;
				LicenseInfo.Status = LicenseStatus.LicenseDemoNotAvailable;
				LicenseInfo.LastErrorMessage = GetErrorString(num, StringTable.GetString96());
			}
		}

		/// <summary>
		/// Checks out one license of the product and version now held in LicenseInfo. The handle is
		/// queued even when the checkout fails, so each call adds one entry that ReleaseLicense
		/// must remove later. FillLicenseInfo reads the oldest queued handle, which need not be
		/// this one, and only then is the status mapped.
		/// </summary>
		public void CheckoutLicense()
		{
			int count = 1;
			IntPtr intPtr = RlmInteropProxy.rlm_checkout(_rlmHandle, LicenseInfo.ProductName, LicenseInfo.ProductVersion, count);
			_licenses.Enqueue(intPtr);
			int num = RlmInteropProxy.rlm_license_stat(intPtr);
			if (num != 0)
			{
				_logger.Warn(StringTable.GetString97(), GetErrorString(num, StringTable.GetString17()));
			}
			else
			{
				_logger.Info(StringTable.GetString98());
			}
			FillLicenseInfo();
			UpdateLicenseInfoWithState(num);
		}

		/// <summary>
		/// Maps an RLM status onto IsValid, InternalStatus, Status and LastErrorMessage, and only 0
		/// counts as valid. Example: status -22 gives IsValid false, Status AllLicensesInUse and a
		/// formatted error text.
		/// </summary>
		private void UpdateLicenseInfoWithState(int status)
		{
			string lastErrorMessage = string.Empty;
			LicenseInfo.IsValid = (status == 0);
			LicenseInfo.InternalStatus.SetCode(status);
			switch (status)
			{
			case 0:
				// A detached demo forces Type to Demo, and a Demo type sets LicenseDemoRunning. A
				// non-demo success leaves Status as it was and clears the message.
				if (LicenseInfo.DetachedDemo)
				{
					LicenseInfo.Type = Type.Demo;
				}
				if (LicenseInfo.Type == Type.Demo)
				{
					LicenseInfo.Status = LicenseStatus.LicenseDemoRunning;
				}
				_logger.Trace(StringTable.GetString99() + LicenseInfo.DaysRemaining);
				break;
			case -3:
				LicenseInfo.Status = LicenseStatus.LicenseExpired;
				lastErrorMessage = GetErrorString(status, StringTable.GetString102());
				break;
			case -1:
			case -2:
				LicenseInfo.Status = LicenseStatus.LicenseWrongProduct;
				_logger.Trace(StringTable.GetString100() + status + StringTable.GetString101());
				lastErrorMessage = GetErrorString(status, StringTable.GetString102());
				break;
			case -6:
				LicenseInfo.Status = LicenseStatus.LicenseWrongVersion;
				lastErrorMessage = GetErrorString(status, StringTable.GetString102());
				break;
			case -49:
				LicenseInfo.Status = LicenseStatus.LicenseDemoExpired;
				_logger.Trace(StringTable.GetString103());
				lastErrorMessage = GetErrorString(status, StringTable.GetString102());
				break;
			// -137 is still recorded as a running demo, but IsValid stays false and an error
			// message is set.
			case -137:
				LicenseInfo.Status = LicenseStatus.LicenseDemoRunning;
				_logger.Trace(StringTable.GetString104());
				lastErrorMessage = GetErrorString(status, StringTable.GetString102());
				break;
			case -17:
			case -43:
				LicenseInfo.Status = LicenseStatus.ServerError;
				_logger.Trace(StringTable.GetString105());
				lastErrorMessage = GetErrorString(status, StringTable.GetString102());
				break;
			case -7:
			case -40:
				LicenseInfo.Status = LicenseStatus.TamperingAttemptDetected;
				lastErrorMessage = GetErrorString(status, StringTable.GetString102());
				_logger.Warn(StringTable.GetString106() + status + StringTable.GetString101());
				break;
			case -22:
				LicenseInfo.Status = LicenseStatus.AllLicensesInUse;
				lastErrorMessage = GetErrorString(status, StringTable.GetString102());
				_logger.Trace(StringTable.GetString100() + status + StringTable.GetString101());
				break;
			case -31:
				LicenseInfo.Status = LicenseStatus.NoRoamingLicenseAvailable;
				lastErrorMessage = GetErrorString(status, StringTable.GetString102());
				_logger.Trace(StringTable.GetString107() + status + StringTable.GetString101());
				break;
			case -32:
				LicenseInfo.Status = LicenseStatus.RoamingMaxDaysTooBig;
				lastErrorMessage = GetErrorString(status, StringTable.GetString102());
				_logger.Trace(StringTable.GetString107() + status + StringTable.GetString101());
				break;
			case -18:
				LicenseInfo.Status = LicenseStatus.NotSupported;
				lastErrorMessage = GetErrorString(status, StringTable.GetString102());
				_logger.Trace(StringTable.GetString100() + status + StringTable.GetString101());
				break;
			case -27:
			case -28:
			case -29:
			case -30:
			case -33:
			case -34:
			case -57:
			case -63:
			case -64:
			case -65:
			case -66:
				LicenseInfo.Status = LicenseStatus.RoamingError;
				lastErrorMessage = GetErrorString(status, StringTable.GetString102());
				_logger.Trace(StringTable.GetString107() + status + StringTable.GetString101());
				break;
			// Unlisted codes also reset DaysRemaining to -1, overriding the value FillLicenseInfo
			// read.
			default:
				LicenseInfo.Status = LicenseStatus.Error;
				LicenseInfo.DaysRemaining = -1;
				lastErrorMessage = GetErrorString(status, StringTable.GetString102());
				_logger.Trace(StringTable.GetString100() + status + StringTable.GetString101());
				break;
			}
			LicenseInfo.LastErrorMessage = lastErrorMessage;
		}

		/// <summary>
		/// Asks RLM for the text of the code using a 512-byte buffer, then formats that text with
		/// the caller's context and the numeric code.
		/// </summary>
		internal static string GetErrorString(int errStat, string additionalInfo = "")
		{
			string arg = GetString(RlmInteropProxy.rlm_errstring_num(errStat, new byte[512]));
			return string.Format(StringTable.GetString108(), additionalInfo, arg, errStat);
		}

		/// <summary>
		/// Copies every attribute of the front queued handle into LicenseInfo. IsFloating is true
		/// only when the license has no host id but does name a server. For example, an empty
		/// HostId with a set LicenseServer gives true.
		/// </summary>
		private void FillLicenseInfo()
		{
			IntPtr handle = _licenses.Peek();
			LicenseInfo.LicenseProduct = GetString(RlmInteropProxy.rlm_license_product(handle));
			LicenseInfo.LicenseVersion = GetString(RlmInteropProxy.rlm_license_ver(handle));
			LicenseInfo.DetachedDemo = (RlmInteropProxy.rlm_license_detached_demo(handle) == 1);
			LicenseInfo.DaysRemaining = RlmInteropProxy.rlm_license_exp_days(handle);
			LicenseInfo.Expiration = GetString(RlmInteropProxy.rlm_license_exp(handle));
			LicenseInfo.Share = (Share)RlmInteropProxy.rlm_license_share(handle);
			LicenseInfo.MaxShare = RlmInteropProxy.rlm_license_max_share(handle);
			LicenseInfo.MinCheckoutTime = RlmInteropProxy.rlm_license_min_checkout(handle);
			LicenseInfo.HoldTime = RlmInteropProxy.rlm_license_hold(handle);
			LicenseInfo.Customer = GetString(RlmInteropProxy.rlm_license_customer(handle));
			LicenseInfo.Contract = GetString(RlmInteropProxy.rlm_license_contract(handle));
			LicenseInfo.Issuer = GetString(RlmInteropProxy.rlm_license_issuer(handle));
			LicenseInfo.Issued = GetString(RlmInteropProxy.rlm_license_issued(handle));
			LicenseInfo.Type = (Type)RlmInteropProxy.rlm_license_type(handle);
			IntPtr options = RlmInteropProxy.rlm_license_options(handle);
			LicenseInfo.Options = GetString(options);
			LicenseInfo.Roaming.MaxDays = RlmInteropProxy.rlm_license_max_roam(handle);
			LicenseInfo.Roaming.MaxLicenses = RlmInteropProxy.rlm_license_max_roam_count(handle);
			LicenseInfo.Roaming.IsRoamingLicense = (RlmInteropProxy.rlm_license_roaming(handle) == 1);
			LicenseInfo.HostId = GetString(RlmInteropProxy.rlm_license_hostid(handle));
			LicenseInfo.LicenseServer = GetString(RlmInteropProxy.rlm_license_server(handle));
			LicenseInfo.IsFloating = (string.IsNullOrEmpty(LicenseInfo.HostId) && !string.IsNullOrEmpty(LicenseInfo.LicenseServer));
		}

		/// <summary>
		/// Checks in the oldest checkout, if there is one. Once none remain, it calls
		/// rlm_set_active with 0 on the RLM handle. On an empty queue it only makes that second
		/// call.
		/// </summary>
		public void ReleaseLicense()
		{
			if (_licenses.Count > 0)
			{
				RlmInteropProxy.rlm_checkin(_licenses.Dequeue());
			}
			if (_licenses.Count == 0)
			{
				RlmInteropProxy.rlm_set_active(_rlmHandle, 0);
			}
		}

		/// <summary>
		/// Copies a native ANSI string; a zero pointer gives null.
		/// </summary>
		private static string GetString(IntPtr strPtr)
		{
			return Marshal.PtrToStringAnsi(strPtr);
		}

		/// <summary>
		/// Accepts "host" or "port@host". One part uses port 5053, and two parts read the first
		/// part as the port, so "6000@srv" tries srv on port 6000. An empty string or more than one
		/// '@' throws ArgumentException, and a non-numeric port throws from Convert.ToInt32.
		/// </summary>
		public static bool TestServerConnection(string server)
		{
			if (string.IsNullOrEmpty(server))
			{
				throw new ArgumentException(StringTable.GetString109());
			}
			string[] array = server.Split('@');
			int port;
			string server2;
			switch (array.Length)
			{
			case 1:
				port = 5053;
				server2 = array[0];
				break;
			case 2:
				port = Convert.ToInt32(array[0]);
				server2 = array[1];
				break;
			default:
				throw new ArgumentException(StringTable.GetString109());
			}
			return TestServerConnection(server2, port);
		}

		/// <summary>
		/// Returns true only if a TCP connection opens. Any exception, such as an unknown host or a
		/// refused port, gives false.
		/// </summary>
		public static bool TestServerConnection(string server, int port)
		{
			try
			{
				TcpClient tcpClient = new TcpClient();
				tcpClient.Connect(server, port);
				tcpClient.Close();
				return true;
			}
			catch
			{
				return false;
			}
		}

		public static bool IsDemoLicenseAvailable(string licensePath, string productVersion)
		{
			return CheckLicenseAvailability(licensePath, productVersion);
		}

		/// <summary>
		/// Opens a temporary handle, accepting init status 0 or -102, and tries one checkout of a
		/// string-table product name at the given version before checking in and closing. Every
		/// checkout status except -139 and -1 returns true.
		/// </summary>
		private static bool CheckLicenseAvailability(string licensePath, string productVersion)
		{
			IntPtr intPtr = RlmInteropProxy.rlm_init(licensePath, null, null);
			int num = RlmInteropProxy.rlm_stat(intPtr);
			if (num != 0 && num != -102)
			{
				_logger.Error(StringTable.GetString110(), num);
				return false;
			}
			IntPtr intPtr2 = RlmInteropProxy.rlm_checkout(intPtr, StringTable.GetString111(), productVersion, 1);
			int num2 = RlmInteropProxy.rlm_license_stat(intPtr2);
			RlmInteropProxy.rlm_checkin(intPtr2);
			RlmInteropProxy.rlm_close(intPtr);
			return num2 != -139 && num2 != -1;
		}

		/// <summary>
		/// Creates the log's directory if needed, and only then turns on RLM diagnostics. If the
		/// directory can't be made, diagnostics stay off and an empty string is returned.
		/// </summary>
		private string SetupDiagnosticLog(string logPath)
		{
			if (string.IsNullOrEmpty(logPath))
			{
				return string.Empty;
			}
			string text = string.Empty;
			try
			{
				text = Path.GetDirectoryName(logPath);
				if (!Directory.Exists(text))
				{
					Directory.CreateDirectory(text);
				}
			}
			catch (Exception ex)
			{
				_logger.Warn(ex, StringTable.GetString112(), text, logPath);
				return string.Empty;
			}
			RlmInteropProxy.rlm_diagnostics(_rlmHandle, logPath);
			return logPath;
		}

		/// <summary>
		/// Passes the day count as text, or a string-table default when no count is given, under a
		/// string-table variable name.
		/// </summary>
		private static void SetUpRoamingLicense(int? roamingDays)
		{
			string text = (!roamingDays.HasValue) ? StringTable.GetString17() : Convert.ToString(roamingDays);
			SetEnvironmentVariable(StringTable.GetString113(), text);
		}

		private static int SetEnvironmentVariable(string varName, string value)
		{
			_logger.Info(StringTable.GetString114(), varName, value);
			// Hands RLM a single name, separator and value string; a nonzero result is logged and
			// returned.
			int num = RlmInteropProxy.rlm_putenv(varName + StringTable.GetString115() + value);
			if (num != 0)
			{
				_logger.Error(StringTable.GetString116(), num);
			}
			return num;
		}

		public static bool IsRoamingLicenseAvailable(string licensePath, string productVersion = "1.0")
		{
			return CheckRoamingLicenseAvailability(licensePath, productVersion);
		}

		/// <summary>
		/// Same probe as CheckLicenseAvailability but with a different product name. Here only
		/// checkout status -1 makes it return false.
		/// </summary>
		private static bool CheckRoamingLicenseAvailability(string licensePath, string productVersion)
		{
			IntPtr intPtr = RlmInteropProxy.rlm_init(licensePath, null, null);
			int num = RlmInteropProxy.rlm_stat(intPtr);
			if (num != 0 && num != -102)
			{
				_logger.Error(StringTable.GetString110(), num);
				return false;
			}
			IntPtr intPtr2 = RlmInteropProxy.rlm_checkout(intPtr, StringTable.GetString117(), productVersion, 1);
			int num2 = RlmInteropProxy.rlm_license_stat(intPtr2);
			RlmInteropProxy.rlm_checkin(intPtr2);
			RlmInteropProxy.rlm_close(intPtr);
			return num2 != -1;
		}

		/// <summary>
		/// Registers the callback that RLM calls on each heartbeat. retriesLeft counts heartbeats
		/// between notices. A heartbeat notifies when the count is already zero, when its own
		/// signal brings the count to zero, or when its status is 0, and then the count is reset. A
		/// notified status goes through UpdateLicenseInfoWithState before notifyAction runs.
		/// </summary>
		public void StartAutoHeartbeat(int interval, bool verbose, CountdownEvent retriesLeft, Action notifyAction)
		{
			if (_notifyCallback == null)
			{
				_notifyCallback = (handle, data, status) =>
				{
					bool notify = false;
					try
					{
						// Signal runs even for a status of 0, before the reset. Example with an
						// initial count of 3: two failed heartbeats only signal, and the third
						// reaches zero and notifies. Any exception from the event suppresses the
						// notice.
						if (retriesLeft.IsSet || retriesLeft.Signal() || status == 0)
						{
							notify = true;
							retriesLeft.Reset();
						}
					}
					catch
					{
						notify = false;
					}
					if (notify)
					{
						UpdateLicenseInfoWithState(status);
						notifyAction();
					}
				};
			}
			RlmInteropProxy.rlm_auto_hb(_rlmHandle, interval, verbose ? 1 : 0, _notifyCallback);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (!disposed)
			{
				// Registers the heartbeat again with a 60 interval and verbosity off, then zeroes
				// the handle. The queue is emptied without checking handles in. The disposed flag
				// keeps this from running twice.
				RlmInteropProxy.rlm_auto_hb(_rlmHandle, 60, 0, _notifyCallback);
				_rlmHandle = IntPtr.Zero;
				while (_licenses.Count > 0)
				{
					_licenses.Dequeue();
				}
				disposed = true;
			}
		}

		/// <summary>
		/// Runs the same cleanup when the object is collected without Dispose having been called.
		/// </summary>
		~LicenseManager()
		{
			Dispose(false);
		}
	}
}
