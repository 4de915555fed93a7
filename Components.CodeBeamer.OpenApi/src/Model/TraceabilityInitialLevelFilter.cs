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
    /// TraceabilityInitialLevelFilter
    /// </summary>
    [DataContract]
    public class TraceabilityInitialLevelFilter : IEquatable<TraceabilityInitialLevelFilter>, IValidatableObject {
        /// <summary>
        /// Initializes a new instance of the <see cref="TraceabilityInitialLevelFilter" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        protected TraceabilityInitialLevelFilter() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="TraceabilityInitialLevelFilter" /> class.
        /// </summary>
        /// <param name="showAncestorItems">showAncestorItems (default to false).</param>
        /// <param name="showDescendantItems">showDescendantItems (default to false).</param>
        /// <param name="historyDate">historyDate.</param>
        /// <param name="historyBaselineId">historyBaselineId.</param>
        /// <param name="cbQL">cbQL (required).</param>
        public TraceabilityInitialLevelFilter(bool showAncestorItems = false, bool showDescendantItems = false, DateTime historyDate = default(DateTime), int historyBaselineId = default(int), string cbQL = default(string)) {
            // to ensure "cbQL" is required (not null)
            if (cbQL == null) {
                // This runs before any field is set, so the constructor never leaves cbQL null. An
                // empty string still passes this check.
                throw new InvalidDataException("cbQL is a required property for TraceabilityInitialLevelFilter and cannot be null");
            } else {
                this.CbQL = cbQL;
            }
            // The booleans default to false and HistoryBaselineId to 0. HistoryDate defaults to
            // DateTime.MinValue, the value of default(DateTime).
            this.ShowAncestorItems = showAncestorItems;
            this.ShowDescendantItems = showDescendantItems;
            this.HistoryDate = historyDate;
            this.HistoryBaselineId = historyBaselineId;
        }

        /// <summary>
        /// Gets or Sets ShowAncestorItems
        /// </summary>
        [DataMember(Name="showAncestorItems", EmitDefaultValue=false)]
        public bool ShowAncestorItems { get; set; }

        /// <summary>
        /// Gets or Sets ShowDescendantItems
        /// </summary>
        [DataMember(Name="showDescendantItems", EmitDefaultValue=false)]
        public bool ShowDescendantItems { get; set; }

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
        /// Gets or Sets CbQL
        /// </summary>
        [DataMember(Name="cbQL", EmitDefaultValue=true)]
        public string CbQL { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString() {
            var sb = new StringBuilder();
            sb.Append("class TraceabilityInitialLevelFilter {\n");
            sb.Append("  ShowAncestorItems: ").Append(ShowAncestorItems).Append("\n");
            sb.Append("  ShowDescendantItems: ").Append(ShowDescendantItems).Append("\n");
            // HistoryDate prints using the current culture's date format, so this text can differ
            // between machines.
            sb.Append("  HistoryDate: ").Append(HistoryDate).Append("\n");
            sb.Append("  HistoryBaselineId: ").Append(HistoryBaselineId).Append("\n");
            sb.Append("  CbQL: ").Append(CbQL).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson() {
            // EmitDefaultValue=false drops false flags, a zero HistoryBaselineId and a HistoryDate
            // of DateTime.MinValue from the JSON. Only cbQL is always written.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input) {
            return this.Equals(input as TraceabilityInitialLevelFilter);
        }

        /// <summary>
        /// Returns true if TraceabilityInitialLevelFilter instances are equal
        /// </summary>
        /// <param name="input">Instance of TraceabilityInitialLevelFilter to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(TraceabilityInitialLevelFilter input) {
            if (input == null) {
                return false;
            }
            // Every field must match. HistoryDate is a value type, so the comparison always
            // reaches DateTime.Equals, which compares ticks only and ignores Kind.
            return 
                (
                    this.ShowAncestorItems == input.ShowAncestorItems ||
                    this.ShowAncestorItems.Equals(input.ShowAncestorItems)
                ) && 
                (
                    this.ShowDescendantItems == input.ShowDescendantItems ||
                    this.ShowDescendantItems.Equals(input.ShowDescendantItems)
                ) && 
                (
                    this.HistoryDate == input.HistoryDate ||
                    (this.HistoryDate != null &&
                    this.HistoryDate.Equals(input.HistoryDate))
                ) && 
                (
                    this.HistoryBaselineId == input.HistoryBaselineId ||
                    this.HistoryBaselineId.Equals(input.HistoryBaselineId)
                ) && 
                (
                    this.CbQL == input.CbQL ||
                    (this.CbQL != null &&
                    this.CbQL.Equals(input.CbQL))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            unchecked // Overflow is fine, just wrap
            {
                // Each field is folded in as h = h*59 + fieldHash in this fixed order. Reordering
                // the fields changes the hash values but keeps them consistent with Equals.
                int hashCode = 41;
                hashCode = hashCode * 59 + this.ShowAncestorItems.GetHashCode();
                hashCode = hashCode * 59 + this.ShowDescendantItems.GetHashCode();
                hashCode = hashCode * 59 + this.HistoryDate.GetHashCode();
                hashCode = hashCode * 59 + this.HistoryBaselineId.GetHashCode();
                // A null cbQL contributes nothing, so the hash ends after HistoryBaselineId.
                if (this.CbQL != null)
                    hashCode = hashCode * 59 + this.CbQL.GetHashCode();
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
