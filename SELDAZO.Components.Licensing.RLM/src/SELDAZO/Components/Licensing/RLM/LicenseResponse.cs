/*
 * Holds a license status report as a data contract. The DataContract serializers, whose JSON one
 * is imported here, write each member under the camel-case name in its DataMember attribute, so
 * those names, not the C# names, form the wire format. Public fields and properties are mixed, and
 * either kind is serialized as long as it carries the attribute.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace SELDAZO.Components.Licensing.RLM
{
    /// <summary>
    /// Only members marked DataMember are serialized. Renaming a C# member keeps its JSON key, but
    /// changing a Name changes what readers receive.
    /// </summary>
    [DataContract]
    public class LicenseResponse
    {
        [DataMember(Name = "isLicenseValid")]
        public bool IsLicenseValid;

        [DataMember(Name="isDemoAvailable")]
        public bool IsDemoAvailable;

        [DataMember(Name = "daysLeft")]
        public int DaysLeft;

        [DataMember(Name = "lastErrorMessage")]
        public string LastErrorMessage;

        [DataMember(Name = "isExpired")]
        public bool IsExpired;

        [DataMember(Name = "customer")]
        public string Customer;

        [DataMember(Name = "productName")]
        public string ProductName;

        [DataMember(Name = "issueDate")]
        public string IssueDate;

        /// <summary>
        /// Only code in this assembly can set this. The serializer can still fill it when reading,
        /// because it is a DataMember.
        /// </summary>
        [DataMember(Name = "licensePath")]
        public string LicensePath { get; internal set; }

        [DataMember(Name = "hostId")]
        public string HostId;

        [DataMember(Name = "issuer")]
        public string Issuer;

        [DataMember(Name = "licenseType")]
        public string LicenseType;

        [DataMember(Name = "share")]
        public string Share;

        [DataMember(Name = "floatingUrl")]
        public string FloatingUrl;

        [DataMember(Name = "isDemo")]
        public bool IsDemo { get; set; }

        [DataMember(Name = "isFloating")]
        public bool IsFloating { get; set; }

        [DataMember(Name = "isRoaming")]
        public bool IsRoaming { get; set; }

        [DataMember(Name="minCheckoutTime")]
        public int MinCheckoutTime;

        [DataMember(Name = "roamingMaxDays")]
        public int RoamingMaxDays { get; set; }

        [DataMember(Name = "roamingMaxLicenses")]
        public int RoamingMaxLicenses { get; set; }

        [DataMember(Name="maxShare")]
        public int MaxShare;

        [DataMember(Name="holdTime")]
        public int HoldTime;

        [DataMember(Name = "isRoamingAvailable")]
        public bool IsRoamingAvailable { get; set; }

        [DataMember(Name = "isRequestOfflineAvailable")]
        public bool IsRequestOfflineAvailable { get; set; }

        [DataMember(Name = "isReturnOfflineAvailable")]
        public bool IsReturnOfflineAvailable { get; set; }

        [DataMember(Name = "endOfMaintenance")]
        public string EndOfMaintenance { get; set; }

        [DataMember(Name = "showExpireMessage")]
        public bool ShowExpireMessage { get; set; }

        [DataMember(Name = "hasServerError")]
        public bool HasServerError { get; set; }

        [DataMember(Name = "options")]
        public string Options { get; set; }

        /// <summary>
        /// Serialized as a LicenseStatus value. The DataContract JSON serializer writes enums as
        /// their underlying numbers, so renumbering LicenseStatus changes the output.
        /// </summary>
        [DataMember(Name="status")]
        public LicenseStatus Status;

        [DataMember(Name="type")]
        public string Type;
    }
}
