/*
 * Holds a tracker as the codebeamer REST API sends it. Newtonsoft.Json reads and writes it through
 * the DataMember names, so only marked members take part and each JSON key is the Name given, not
 * the property name. Because EmitDefaultValue is false, a zero int, a null reference and a
 * DateTime.MinValue are left out on write.
 */
using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Components.CodeBeamer.OpenApi.Model
{
    /// <summary>
    /// Basic properties of a codebeamer tracker
    /// </summary>
    [DataContract]
    public partial class Tracker
    {
        /// <summary>
        /// Format of the description.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum DescriptionFormatEnum
        {
            /// <summary>
            /// Members start at 1 and are written as their EnumMember strings; absence is carried
            /// by the nullable property, not by a zero member.
            /// </summary>
            [EnumMember(Value = "PlainText")]
            PlainText = 1,
            [EnumMember(Value = "Html")]
            Html = 2,
            [EnumMember(Value = "Wiki")]
            Wiki = 3
        }

        [DataMember(Name = "id", EmitDefaultValue = false)]
        public int Id { get; set; }

        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(Name = "version", EmitDefaultValue = false)]
        public int Version { get; set; }

        [DataMember(Name = "description", EmitDefaultValue = false)]
        public string Description { get; set; }

        [DataMember(Name = "descriptionFormat", EmitDefaultValue = false)]
        public DescriptionFormatEnum? DescriptionFormat { get; set; }

        /// <summary>
        /// A missing createdAt reads as DateTime.MinValue, which is then not written back.
        /// </summary>
        [DataMember(Name = "createdAt", EmitDefaultValue = false)]
        public DateTime CreatedAt { get; set; }

        [DataMember(Name = "createdBy", EmitDefaultValue = false)]
        public UserReference CreatedBy { get; set; }

        [DataMember(Name = "modifiedAt", EmitDefaultValue = false)]
        public DateTime ModifiedAt { get; set; }

        [DataMember(Name = "modifiedBy", EmitDefaultValue = false)]
        public UserReference ModifiedBy { get; set; }

        [DataMember(Name = "type", EmitDefaultValue = false)]
        public TrackerTypeReference Type { get; set; }

        [DataMember(Name = "project", EmitDefaultValue = false)]
        public ProjectReference Project { get; set; }
    }
}
