/*
 * Internal contract for a disposable license manager: callers read LicenseInfo, check out or
 * release a license, start demos, and start a heartbeat.
 */
using System;
using System.Threading;

namespace SELDAZO.Components.Licensing.RLM
{
	internal interface ILicenseManager : IDisposable
	{
		LicenseInfo LicenseInfo { get; }

		void ReleaseLicense();

		void StartDemo(int demoDuration, Product demoProduct);

		void StartDemo(Product demoProduct);

		string GetHostId(int type = 3);

		void StartAutoHeartbeat(int period, bool autoReconnect, CountdownEvent retriesLeft, Action notifyAction);

		void CheckoutLicense();
	}
}
