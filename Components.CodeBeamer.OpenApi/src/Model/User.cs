/*
 * Holds the user record the API returns, with Status read from and written as its EnumMember
 * strings ACTIVE or INACTIVE.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Components.CodeBeamer.OpenApi.Model
{
    /// <summary>
    /// Basic properties of a codebeamer user
    /// </summary>
    [DataContract]
    public partial class User
    {
        /// <summary>
        /// Status of the user account
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StatusEnum
        {
            [EnumMember(Value = "ACTIVE")]
            ACTIVE = 1,
            [EnumMember(Value = "INACTIVE")]
            INACTIVE = 2
        }

        [DataMember(Name = "id", EmitDefaultValue = false)]
        public int Id { get; set; }

        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }

        /// <summary>
        /// Nullable, so a response without status gives null rather than a member; null is not
        /// written.
        /// </summary>
        [DataMember(Name = "status", EmitDefaultValue = false)]
        public StatusEnum? Status { get; set; }
    }
}
