using System;
using System.Runtime.Serialization;
using JsonSubTypes;
using Newtonsoft.Json;

namespace Components.CodeBeamer.OpenApi.Model
{
    /// <summary>
    /// Reference to an entity; the JSON "type" names the concrete reference class, an unknown one stays an AbstractReference.
    /// </summary>
    [DataContract]
    [JsonConverter(typeof(JsonSubtypes), "type")]
    [JsonSubtypes.KnownSubType(typeof(AssociationTypeReference), "AssociationTypeReference")]
    [JsonSubtypes.KnownSubType(typeof(ChoiceOptionReference), "ChoiceOptionReference")]
    [JsonSubtypes.KnownSubType(typeof(FieldReference), "FieldReference")]
    [JsonSubtypes.KnownSubType(typeof(ProjectReference), "ProjectReference")]
    [JsonSubtypes.KnownSubType(typeof(TrackerItemReference), "TrackerItemReference")]
    [JsonSubtypes.KnownSubType(typeof(TrackerReference), "TrackerReference")]
    [JsonSubtypes.KnownSubType(typeof(TrackerTypeReference), "TrackerTypeReference")]
    [JsonSubtypes.KnownSubType(typeof(UserReference), "UserReference")]
    public partial class AbstractReference
    {
        [JsonConstructorAttribute]
        protected AbstractReference() { }

        /// <param name="id">Id of the entity.</param>
        /// <param name="name">Name of the entity.</param>
        /// <param name="type">Type of the referenced entity.</param>
        public AbstractReference(int id = default(int), string name = default(string), string type = default(string))
        {
            this.Id = id;
            this.Name = name;
            this.Type = type;
        }

        [DataMember(Name = "id", EmitDefaultValue = false)]
        public int Id { get; set; }

        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(Name = "type", EmitDefaultValue = false)]
        public string Type { get; set; }
    }

    /// <summary>
    /// Reference to an association type
    /// </summary>
    [DataContract]
    public partial class AssociationTypeReference : AbstractReference
    {
        [JsonConstructorAttribute]
        protected AssociationTypeReference() { }

        public AssociationTypeReference(int id = default(int), string name = default(string), string type = "AssociationTypeReference") : base(id, name, type) { }
    }

    /// <summary>
    /// Reference to an option of a choice field
    /// </summary>
    [DataContract]
    public partial class ChoiceOptionReference : AbstractReference
    {
        [JsonConstructorAttribute]
        protected ChoiceOptionReference() { }

        public ChoiceOptionReference(int id = default(int), string name = default(string), string type = "ChoiceOptionReference") : base(id, name, type) { }
    }

    /// <summary>
    /// Reference to a field of a tracker
    /// </summary>
    [DataContract]
    public partial class FieldReference : AbstractReference { }

    /// <summary>
    /// Reference to a project
    /// </summary>
    [DataContract]
    public partial class ProjectReference : AbstractReference { }

    /// <summary>
    /// Reference to a tracker item
    /// </summary>
    [DataContract]
    public partial class TrackerItemReference : AbstractReference
    {
        [JsonConstructorAttribute]
        protected TrackerItemReference() { }

        public TrackerItemReference(int id = default(int), string name = default(string), string type = "TrackerItemReference") : base(id, name, type) { }
    }

    /// <summary>
    /// Reference to a tracker
    /// </summary>
    [DataContract]
    public partial class TrackerReference : AbstractReference { }

    /// <summary>
    /// Reference to a tracker type
    /// </summary>
    [DataContract]
    public partial class TrackerTypeReference : AbstractReference { }

    /// <summary>
    /// Reference to a user
    /// </summary>
    [DataContract]
    public partial class UserReference : AbstractReference { }
}
