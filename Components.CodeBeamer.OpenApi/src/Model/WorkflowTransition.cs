using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace Components.CodeBeamer.OpenApi.Model
{ 
    /// <summary>
    /// Contains the details about a transition used in the Workflow
    /// </summary>
    [DataContract]
    public partial class WorkflowTransition :  IEquatable<WorkflowTransition>, IValidatableObject
    {
        /// <summary>
        /// Rich text field description format.
        /// </summary>
        /// <value>Rich text field description format.</value>
        [JsonConverter(typeof(StringEnumConverter))]
            public enum DescriptionFormatEnum
            {
                /// <summary>
                /// Enum PlainText for "PlainText"
                /// </summary>
                [EnumMember(Value = "PlainText")]
                PlainText = 1,
                /// <summary>
                /// Enum Html for "Html"
                /// </summary>
                [EnumMember(Value = "Html")]
                Html = 2,
                /// <summary>
                /// Enum Wiki for "Wiki"
                /// </summary>
                [EnumMember(Value = "Wiki")]
                Wiki = 3        }
        /// <summary>
        /// Rich text field description format.
        /// </summary>
        /// <value>Rich text field description format.</value>
        [DataMember(Name="descriptionFormat", EmitDefaultValue=false)]
        public DescriptionFormatEnum? DescriptionFormat { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowTransition" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        protected WorkflowTransition() 
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowTransition" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        /// <param name="name">Name of the transition (optional).</param>
        /// <param name="description">Description of the transition (optional).</param>
        /// <param name="descriptionFormat">Rich text field description format. (optional).</param>
        /// <param name="fromStatus">fromStatus.</param>
        /// <param name="toStatus">toStatus (required).</param>
        /// <param name="hidden">True if the transition works even hidden.</param>
        /// <param name="permissions">permissions.</param>
        public WorkflowTransition(int id = default(int), string name = default(string), string description = default(string), DescriptionFormatEnum? descriptionFormat = default(DescriptionFormatEnum?), ChoiceOptionReference fromStatus = default(ChoiceOptionReference), ChoiceOptionReference toStatus = default(ChoiceOptionReference), bool hidden = default(bool), List<AccessPermission> permissions = default(List<AccessPermission>))
        {
            // to ensure "toStatus" is required (not null)
            if (toStatus == null)
            {
                // Only toStatus is checked here; every other argument may be null or default, so a
                // transition with no name, description or fromStatus is accepted.
                throw new InvalidDataException("toStatus is a required property for WorkflowTransition and cannot be null");
            }
            else
            {
                // ToStatus is set before the other fields, so a null toStatus throws before any
                // other property is assigned.
                this.ToStatus = toStatus;
            }
            // Id defaults to 0, which the Validate check treats as valid because only negative ids
            // are rejected.
            this.Id = id;
            this.Name = name;
            this.Description = description;
            this.DescriptionFormat = descriptionFormat;
            this.FromStatus = fromStatus;
            this.Hidden = hidden;
            this.Permissions = permissions;
        }
        
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public int Id { get; set; }

        /// <summary>
        /// Name of the transition
        /// </summary>
        /// <value>Name of the transition</value>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }

        /// <summary>
        /// Description of the transition
        /// </summary>
        /// <value>Description of the transition</value>
        [DataMember(Name="description", EmitDefaultValue=false)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or Sets FromStatus
        /// </summary>
        [DataMember(Name="fromStatus", EmitDefaultValue=false)]
        public ChoiceOptionReference FromStatus { get; set; }

        /// <summary>
        /// Gets or Sets ToStatus
        /// </summary>
        [DataMember(Name="toStatus", EmitDefaultValue=true)]
        public ChoiceOptionReference ToStatus { get; set; }

        /// <summary>
        /// True if the transition works even hidden
        /// </summary>
        /// <value>True if the transition works even hidden</value>
        [DataMember(Name="hidden", EmitDefaultValue=false)]
        public bool Hidden { get; set; }

        /// <summary>
        /// Gets or Sets Permissions
        /// </summary>
        [DataMember(Name="permissions", EmitDefaultValue=false)]
        public List<AccessPermission> Permissions { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Each line is indented by two spaces and ends with a bare "\n" on every platform;
            // Permissions is appended as the list object, not its items.
            var sb = new StringBuilder();
            sb.Append("class WorkflowTransition {\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  Description: ").Append(Description).Append("\n");
            sb.Append("  DescriptionFormat: ").Append(DescriptionFormat).Append("\n");
            sb.Append("  FromStatus: ").Append(FromStatus).Append("\n");
            sb.Append("  ToStatus: ").Append(ToStatus).Append("\n");
            sb.Append("  Hidden: ").Append(Hidden).Append("\n");
            sb.Append("  Permissions: ").Append(Permissions).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Indented formatting makes the output multi-line; callers that need a compact
            // single-line payload must serialize it themselves.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A non-WorkflowTransition argument becomes null through the cast and so compares
            // unequal.
            return this.Equals(input as WorkflowTransition);
        }

        /// <summary>
        /// Returns true if WorkflowTransition instances are equal
        /// </summary>
        /// <param name="input">Instance of WorkflowTransition to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(WorkflowTransition input)
        {
            if (input == null)
                return false;

            // Two null strings or references compare equal through the == branch; a null on only
            // one side fails because the right-hand branch requires this side to be non-null.
            return 
                (
                    this.Id == input.Id ||
                    (this.Id.Equals(input.Id))
                ) && 
                (
                    this.Name == input.Name ||
                    (this.Name != null &&
                    this.Name.Equals(input.Name))
                ) && 
                (
                    this.Description == input.Description ||
                    (this.Description != null &&
                    this.Description.Equals(input.Description))
                ) && 
                (
                    this.DescriptionFormat == input.DescriptionFormat ||
                    (this.DescriptionFormat != null &&
                    this.DescriptionFormat.Equals(input.DescriptionFormat))
                ) && 
                (
                    this.FromStatus == input.FromStatus ||
                    (this.FromStatus != null &&
                    this.FromStatus.Equals(input.FromStatus))
                ) && 
                (
                    this.ToStatus == input.ToStatus ||
                    (this.ToStatus != null &&
                    this.ToStatus.Equals(input.ToStatus))
                ) && 
                (
                    this.Hidden == input.Hidden ||
                    (this.Hidden.Equals(input.Hidden))
                ) && 
                (
                    this.Permissions == input.Permissions ||
                    this.Permissions != null &&
                    input.Permissions != null &&
                    this.Permissions.SequenceEqual(input.Permissions)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // Multiplication by 59 overflows int after a few fields; unchecked lets it wrap
            // instead of throwing when checked arithmetic is on.
            unchecked // Overflow is fine, just wrap
            {
                // Start value 41 and multiplier 59 fold each field in order, so reordering these
                // lines changes every hash code.
                int hashCode = 41;
                hashCode = (hashCode * 59) + this.Id.GetHashCode();
                if (this.Name != null)
                    hashCode = (hashCode * 59) + this.Name.GetHashCode();
                if (this.Description != null)
                    hashCode = (hashCode * 59) + this.Description.GetHashCode();
                if (this.DescriptionFormat != null)
                    hashCode = (hashCode * 59) + this.DescriptionFormat.GetHashCode();
                if (this.FromStatus != null)
                    hashCode = (hashCode * 59) + this.FromStatus.GetHashCode();
                if (this.ToStatus != null)
                    hashCode = (hashCode * 59) + this.ToStatus.GetHashCode();
                hashCode = (hashCode * 59) + this.Hidden.GetHashCode();
                // Permissions adds its list reference hash, while Equals compares it with
                // SequenceEqual, so two equal transitions with distinct but identical lists can
                // hash differently.
                if (this.Permissions != null)
                    hashCode = (hashCode * 59) + this.Permissions.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // Id is the only validated property; a zero Id passes, for example a transition built
            // with the default id.
            if (this.Id < (int)0)
            {
                yield return new System.ComponentModel.DataAnnotations.ValidationResult("Invalid value for Id, must be a value greater than or equal to 0.", new [] { "Id" });
            }
            yield break;
        }
    }
}
