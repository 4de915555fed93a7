using System;
namespace SELDAZO.Components.Licensing.RLM
{
    /// <summary>
    /// Defaults are demos allowed, 30 roam and demo days, a one-minute heartbeat and no retries.
    /// The controller caps DemoMaxDays at 90 and forces RoamMaxDays to 0 except when requesting an
    /// offline license.
    /// </summary>
    public class LicenseControllerSettings
    {
        /// <summary>
        /// If relative then: %APPDATA%/PrivoRio/MyEnviromentVariables
        /// </summary>
        public string LogFilePathRLM { get; set; }
        public string ProductName { get; set; }
        public string ProductVersion { get; set; }
        public string DemoVersion { get; set; }
        public bool CopyLicensesOnFirstRun { get; set; }
        /// <summary>
        /// Special case if you copy all your lics with all prefixes this folder is the folder to copy form.
        /// Good if you want lics in appdata in release
        /// And some demo lics in bib folder for debug
        /// </summary>
        public string RelativeLicenseSourcePath { get; set; }
        /// <summary>
        /// If relative then: %APPDATA%/PrivoRio/MyEnviromentVariables
        /// </summary>
        public string LicensePath { get; set; }
        public bool AllowDemo { get; set; }
        public int? RoamMaxDays { get; set; }
        public int DemoMaxDays { get; set; }
        /// <summary>
        /// Only whole seconds are used, and fractions are dropped.
        /// </summary>
        public TimeSpan HeartbeatInterval { get; set; }
        /// <summary>
        /// Number of heartbeat retries.
        /// </summary>
        public int RetryCount { get; set; }


        public LicenseControllerSettings()
        {
            CopyLicensesOnFirstRun = true;
            AllowDemo = true;
            RoamMaxDays = 30;
            DemoMaxDays = 30;
            HeartbeatInterval = TimeSpan.FromMinutes(1);
            RetryCount = 0;
        }

    }
}
