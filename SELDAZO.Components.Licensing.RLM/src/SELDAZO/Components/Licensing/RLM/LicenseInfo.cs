namespace SELDAZO.Components.Licensing.RLM
{
    /// <summary>
    /// Represent the license with its values.
    /// </summary>
    public sealed class LicenseInfo
    {
        /// <summary>
        /// DaysRemaining starts at daysUsed, -1 by default, and Status at Unknown, which is the
        /// state that makes LicenseFactory check out. IsValid starts false, so a fresh instance
        /// reads as an invalid license until RLM fills it.
        /// </summary>
        internal LicenseInfo(string productName, string productVersion, int daysUsed = -1)
        {
            Status = LicenseStatus.Unknown;
            ProductName = productName;
            ProductVersion = productVersion;
            DaysRemaining = daysUsed;

            // Roaming is get-only and created here, so it is never null. LicenseController reads
            // Roaming.IsRoamingLicense, MaxDays and MaxLicenses without null checks and relies on
            // this.
            Roaming = new RoamingInfo();
            InternalStatus = new RmlStatus();
        }
        /// <summary>
        /// Gets the product name.
        /// </summary>
        public string ProductName { get; internal set; }
        /// <summary>
        /// Gets the client version.
        /// </summary>
        public string ProductVersion { get; internal set; }
        /// <summary>
        /// Gets the product name in the license.
        /// </summary>
        public string LicenseProduct { get; internal set; }
        /// <summary>
        /// Gets the license version.
        /// </summary>
        public string LicenseVersion { get; internal set; }
        /// <summary>
        /// Gets the days remaining of valid license or demo.
        /// </summary>
        public int DaysRemaining { get; internal set; }
        /// <summary>
        /// Gets the key expiration date. (format: yyyy/mm/dd).
        /// </summary>
        public string Expiration { get; internal set; }
        /// <summary>
        /// Gets the maintenance expiration date. (format: yyyy/mm/dd).
        /// </summary>
        public string Contract { get; internal set; }
        /// <summary>
        /// Holds the key customer.
        /// </summary>
        public string Customer { get; internal set; }
        /// <summary>
        /// Gets the key issuer.
        /// </summary>
        public string Issuer { get; internal set; }
        /// <summary>
        /// Gets the licensing date in the license.
        /// </summary>
        public string Issued { get; internal set; }
        /// <summary>
        /// Gets the type of the key.
        /// </summary>
        public Share Share { get; internal set; }
        /// <summary>
        /// Gets the maximum number of licenses in the key.
        /// </summary>
        public int MaxShare { get; internal set; }
        /// <summary>
        /// Gets the hold time of the license.
        /// </summary>
        public int HoldTime { get; internal set; }
        /// <summary>
        /// Gets the minimum checkout time.
        /// </summary>
        public int MinCheckoutTime { get; internal set; }
        /// <summary>
        /// Gets the license options.
        /// </summary>
        public string Options { get; internal set; }
        /// <summary>
        /// Gets the host id.
        /// </summary>
        internal string HostId { get; set; }
        /// <summary>
        /// Gets the type of the key.
        /// </summary>
        public Type Type { get; internal set; }
        /// <summary>
        /// Gets the status of the key.
        /// </summary>
        public LicenseStatus Status { get; internal set; }
        /// <summary>
        /// Gets whether the allocated license is valid for use.
        /// </summary>
        public bool IsValid { get; internal set; }
        /// <summary>
        /// Gets whether the demo is running in deteched mode or not (http only).
        /// </summary>
        public bool DetachedDemo { get; internal set; }
        /// <summary>
        /// Gets the roaming information.
        /// </summary>
        public RoamingInfo Roaming { get; }
        /// <summary>
        /// Gets the name and path to the diagnostic log file.
        /// </summary>
        public string DiagnosticLog { get; internal set; }
        /// <summary>
        /// Gets the address of the license server.
        /// </summary>
        public string LicenseServer { get; internal set; }
        /// <summary>
        /// Gets whether the license is floating.
        /// </summary>
        public bool IsFloating { get; set; }
        /// <summary>
        /// Gets the internal license status.
        /// </summary>
        public RmlStatus InternalStatus { get; set; }
        /// <summary>
        /// Gets last error.
        /// </summary>
        public string LastErrorMessage { get; set; }
    }
}
