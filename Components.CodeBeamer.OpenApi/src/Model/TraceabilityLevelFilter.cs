using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Components.CodeBeamer.OpenApi.Client;
using FileParameter = Components.CodeBeamer.OpenApi.Client.FileParameter;

namespace Components.CodeBeamer.OpenApi.Model {
    /// <summary>
    /// TraceabilityLevelFilter
    /// </summary>
    [DataContract]
    public class TraceabilityLevelFilter : IEquatable<TraceabilityLevelFilter>, IValidatableObject {
        /// <summary>
        /// Initializes a new instance of the <see cref="TraceabilityLevelFilter" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        protected TraceabilityLevelFilter() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="TraceabilityLevelFilter" /> class.
        /// </summary>
        /// <param name="previousLevelItems">previousLevelItems.</param>
        /// <param name="outgoingReference">outgoingReference (default to true).</param>
        /// <param name="incomingReference">incomingReference (default to true).</param>
        /// <param name="outgoingAssociation">outgoingAssociation (default to true).</param>
        /// <param name="incomingAssociation">incomingAssociation (default to true).</param>
        /// <param name="foldersAndInformation">foldersAndInformation (default to false).</param>
        /// <param name="cbQL">cbQL (required).</param>
        /// <param name="historyDate">historyDate.</param>
        /// <param name="historyBaselineId">historyBaselineId.</param>
        public TraceabilityLevelFilter(List<TrackerItemRevision> previousLevelItems = default(List<TrackerItemRevision>), bool outgoingReference = true, bool incomingReference = true, bool outgoingAssociation = true, bool incomingAssociation = true, bool foldersAndInformation = false, string cbQL = default(string), DateTime historyDate = default(DateTime), int historyBaselineId = default(int)) {
            // to ensure "cbQL" is required (not null)
            if (cbQL == null) {
                // The check comes before any assignment, so cbQL is never null after this
                // constructor. The four link flags default to true here, unlike the flags in
                // TraceabilityInitialLevelFilter.
                throw new InvalidDataException("cbQL is a required property for TraceabilityLevelFilter and cannot be null");
            } else {
                this.CbQL = cbQL;
            }
            // PreviousLevelItems is stored by reference and may be null.
            this.PreviousLevelItems = previousLevelItems;
            this.OutgoingReference = outgoingReference;
            this.IncomingReference = incomingReference;
            this.OutgoingAssociation = outgoingAssociation;
            this.IncomingAssociation = incomingAssociation;
            // FoldersAndInformation is the only flag that defaults to false.
            this.FoldersAndInformation = foldersAndInformation;
            this.HistoryDate = historyDate;
            this.HistoryBaselineId = historyBaselineId;
        }

        /// <summary>
        /// Gets or Sets PreviousLevelItems
        /// </summary>
        [DataMember(Name="previousLevelItems", EmitDefaultValue=false)]
        public List<TrackerItemRevision> PreviousLevelItems { get; set; }

        /// <summary>
        /// Gets or Sets OutgoingReference
        /// </summary>
        [DataMember(Name="outgoingReference", EmitDefaultValue=false)]
        public bool OutgoingReference { get; set; }

        /// <summary>
        /// Gets or Sets IncomingReference
        /// </summary>
        [DataMember(Name="incomingReference", EmitDefaultValue=false)]
        public bool IncomingReference { get; set; }

        /// <summary>
        /// Gets or Sets OutgoingAssociation
        /// </summary>
        [DataMember(Name="outgoingAssociation", EmitDefaultValue=false)]
        public bool OutgoingAssociation { get; set; }

        /// <summary>
        /// Gets or Sets IncomingAssociation
        /// </summary>
        [DataMember(Name="incomingAssociation", EmitDefaultValue=false)]
        public bool IncomingAssociation { get; set; }

        /// <summary>
        /// Gets or Sets FoldersAndInformation
        /// </summary>
        [DataMember(Name="foldersAndInformation", EmitDefaultValue=false)]
        public bool FoldersAndInformation { get; set; }

        /// <summary>
        /// Gets or Sets CbQL
        /// </summary>
        [DataMember(Name="cbQL", EmitDefaultValue=true)]
        public string CbQL { get; set; }

        /// <summary>
        /// Gets or Sets HistoryDate
        /// </summary>
        [DataMember(Name="historyDate", EmitDefaultValue=false)]
        public DateTime HistoryDate { get; set; }

        /// <summary>
        /// Gets or Sets HistoryBaselineId
        /// </summary>
        [DataMember(Name="historyBaselineId", EmitDefaultValue=false)]
        public int HistoryBaselineId { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString() {
            var sb = new StringBuilder();
            sb.Append("class TraceabilityLevelFilter {\n");
            sb.Append("  PreviousLevelItems: ").Append(PreviousLevelItems).Append("\n");
            sb.Append("  OutgoingReference: ").Append(OutgoingReference).Append("\n");
            sb.Append("  IncomingReference: ").Append(IncomingReference).Append("\n");
            sb.Append("  OutgoingAssociation: ").Append(OutgoingAssociation).Append("\n");
            sb.Append("  IncomingAssociation: ").Append(IncomingAssociation).Append("\n");
            sb.Append("  FoldersAndInformation: ").Append(FoldersAndInformation).Append("\n");
            sb.Append("  CbQL: ").Append(CbQL).Append("\n");
            sb.Append("  HistoryDate: ").Append(HistoryDate).Append("\n");
            sb.Append("  HistoryBaselineId: ").Append(HistoryBaselineId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson() {
            // A zero HistoryBaselineId and a HistoryDate of DateTime.MinValue are omitted from the
            // JSON. cbQL is always written.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input) {
            return this.Equals(input as TraceabilityLevelFilter);
        }

        /// <summary>
        /// Returns true if TraceabilityLevelFilter instances are equal
        /// </summary>
        /// <param name="input">Instance of TraceabilityLevelFilter to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(TraceabilityLevelFilter input) {
            if (input == null) {
                return false;
            }
            // PreviousLevelItems matches by reference or by SequenceEqual in order, and null
            // differs from empty. The remaining fields compare by value.
            return 
                (
                    this.PreviousLevelItems == input.PreviousLevelItems ||
                    this.PreviousLevelItems != null &&
                    input.PreviousLevelItems != null &&
                    this.PreviousLevelItems.SequenceEqual(input.PreviousLevelItems)
                ) && 
                (
                    this.OutgoingReference == input.OutgoingReference ||
                    this.OutgoingReference.Equals(input.OutgoingReference)
                ) && 
                (
                    this.IncomingReference == input.IncomingReference ||
                    this.IncomingReference.Equals(input.IncomingReference)
                ) && 
                (
                    this.OutgoingAssociation == input.OutgoingAssociation ||
                    this.OutgoingAssociation.Equals(input.OutgoingAssociation)
                ) && 
                (
                    this.IncomingAssociation == input.IncomingAssociation ||
                    this.IncomingAssociation.Equals(input.IncomingAssociation)
                ) && 
                (
                    this.FoldersAndInformation == input.FoldersAndInformation ||
                    this.FoldersAndInformation.Equals(input.FoldersAndInformation)
                ) && 
                (
                    this.CbQL == input.CbQL ||
                    (this.CbQL != null &&
                    this.CbQL.Equals(input.CbQL))
                ) && 
                (
                    this.HistoryDate == input.HistoryDate ||
                    (this.HistoryDate != null &&
                    this.HistoryDate.Equals(input.HistoryDate))
                ) && 
                (
                    this.HistoryBaselineId == input.HistoryBaselineId ||
                    this.HistoryBaselineId.Equals(input.HistoryBaselineId)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            unchecked // Overflow is fine, just wrap
            {
                // Folds in members in declaration order as h = h*59 + memberHash. A null
                // PreviousLevelItems or CbQL is skipped rather than hashed as zero.
                int hashCode = 41;
                // A non-null list contributes List.GetHashCode, which is based on the instance and
                // not on its contents.
                if (this.PreviousLevelItems != null)
                    hashCode = hashCode * 59 + this.PreviousLevelItems.GetHashCode();
                hashCode = hashCode * 59 + this.OutgoingReference.GetHashCode();
                hashCode = hashCode * 59 + this.IncomingReference.GetHashCode();
                hashCode = hashCode * 59 + this.OutgoingAssociation.GetHashCode();
                hashCode = hashCode * 59 + this.IncomingAssociation.GetHashCode();
                hashCode = hashCode * 59 + this.FoldersAndInformation.GetHashCode();
                if (this.CbQL != null)
                    hashCode = hashCode * 59 + this.CbQL.GetHashCode();
                hashCode = hashCode * 59 + this.HistoryDate.GetHashCode();
                hashCode = hashCode * 59 + this.HistoryBaselineId.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext) {
            // No rules are checked, so validation always passes.
            yield break;
        }
    }

}
