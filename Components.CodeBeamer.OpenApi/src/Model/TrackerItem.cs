/*
 * Carries one tracker item to and from the codebeamer REST API, mapped key by key through
 * DataMember names by Newtonsoft.Json. Reference-valued members are AbstractReference or its
 * subclasses, so each one is built as the subclass its JSON "type" names. Defaults are omitted on
 * write: a zero Id, Version, StoryPoints or Ordinal, a DateTime.MinValue and any null list or
 * reference never reach the JSON.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Components.CodeBeamer.OpenApi.Model
{
    /// <summary>
    /// Basic properties of a codebeamer tracker item. Its properties are settable by name (the writer fills a new
    /// item by reflection with the names of TrackerFieldsParser.FieldNameToId).
    /// </summary>
    [DataContract]
    public partial class TrackerItem
    {
        /// <summary>
        /// Format of the description.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum DescriptionFormatEnum
        {
            /// <summary>
            /// Starts at 1, so no member has the value 0; a null DescriptionFormat stands for no
            /// format and is then omitted.
            /// </summary>
            [EnumMember(Value = "PlainText")]
            PlainText = 1,
            [EnumMember(Value = "Html")]
            Html = 2,
            [EnumMember(Value = "Wiki")]
            Wiki = 3
        }

        /// <summary>
        /// Zero is the unset id; it is not written, so an item with Id 0 goes out with no id key.
        /// </summary>
        [DataMember(Name = "id", EmitDefaultValue = false)]
        public int Id { get; set; }

        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(Name = "description", EmitDefaultValue = false)]
        public string Description { get; set; }

        [DataMember(Name = "descriptionFormat", EmitDefaultValue = false)]
        public DescriptionFormatEnum? DescriptionFormat { get; set; }

        [DataMember(Name = "version", EmitDefaultValue = false)]
        public int Version { get; set; }

        [DataMember(Name = "createdAt", EmitDefaultValue = false)]
        public DateTime CreatedAt { get; set; }

        [DataMember(Name = "createdBy", EmitDefaultValue = false)]
        public UserReference CreatedBy { get; set; }

        [DataMember(Name = "modifiedAt", EmitDefaultValue = false)]
        public DateTime ModifiedAt { get; set; }

        [DataMember(Name = "modifiedBy", EmitDefaultValue = false)]
        public UserReference ModifiedBy { get; set; }

        /// <summary>
        /// ClosedAt and AssignedAt are not nullable: absent from the JSON they read as
        /// DateTime.MinValue, and that value is again left out on write.
        /// </summary>
        [DataMember(Name = "closedAt", EmitDefaultValue = false)]
        public DateTime ClosedAt { get; set; }

        [DataMember(Name = "assignedAt", EmitDefaultValue = false)]
        public DateTime AssignedAt { get; set; }

        /// <summary>
        /// Each element goes through AbstractReference's JsonSubtypes converter, e.g.
        /// {"type":"UserReference"} yields a UserReference, while a type it does not list yields a
        /// plain AbstractReference.
        /// </summary>
        [DataMember(Name = "assignedTo", EmitDefaultValue = false)]
        public List<AbstractReference> AssignedTo { get; set; }

        /// <summary>
        /// A count of 0 equals the default and so is never written; a zero cannot be written out.
        /// </summary>
        [DataMember(Name = "storyPoints", EmitDefaultValue = false)]
        public int StoryPoints { get; set; }

        [DataMember(Name = "status", EmitDefaultValue = false)]
        public AbstractReference Status { get; set; }

        [DataMember(Name = "priority", EmitDefaultValue = false)]
        public AbstractReference Priority { get; set; }

        [DataMember(Name = "releaseMethod", EmitDefaultValue = false)]
        public AbstractReference ReleaseMethod { get; set; }

        [DataMember(Name = "categories", EmitDefaultValue = false)]
        public List<AbstractReference> Categories { get; set; }

        [DataMember(Name = "versions", EmitDefaultValue = false)]
        public List<AbstractReference> Versions { get; set; }

        [DataMember(Name = "severities", EmitDefaultValue = false)]
        public List<AbstractReference> Severities { get; set; }

        [DataMember(Name = "resolutions", EmitDefaultValue = false)]
        public List<AbstractReference> Resolutions { get; set; }

        [DataMember(Name = "platforms", EmitDefaultValue = false)]
        public List<AbstractReference> Platforms { get; set; }

        [DataMember(Name = "subjects", EmitDefaultValue = false)]
        public List<AbstractReference> Subjects { get; set; }

        [DataMember(Name = "teams", EmitDefaultValue = false)]
        public List<AbstractReference> Teams { get; set; }

        [DataMember(Name = "areas", EmitDefaultValue = false)]
        public List<AbstractReference> Areas { get; set; }

        [DataMember(Name = "typeName", EmitDefaultValue = false)]
        public string TypeName { get; set; }

        [DataMember(Name = "ordinal", EmitDefaultValue = false)]
        public int Ordinal { get; set; }

        /// <summary>
        /// A null list is omitted, while an empty list is written as [], since only the default
        /// null is skipped.
        /// </summary>
        [DataMember(Name = "customFields", EmitDefaultValue = false)]
        public List<AbstractFieldValue> CustomFields { get; set; }

        [DataMember(Name = "parent", EmitDefaultValue = false)]
        public TrackerItemReference Parent { get; set; }

        [DataMember(Name = "tracker", EmitDefaultValue = false)]
        public TrackerReference Tracker { get; set; }
    }
}
