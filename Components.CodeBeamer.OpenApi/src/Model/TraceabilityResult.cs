using System;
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
    /// TraceabilityResult
    /// </summary>
    [DataContract]
    public class TraceabilityResult : IEquatable<TraceabilityResult>, IValidatableObject {
        /// <summary>
        /// Initializes a new instance of the <see cref="TraceabilityResult" /> class.
        /// </summary>
        /// <param name="limitWarnings">limitWarnings.</param>
        /// <param name="traceabilityItems">traceabilityItems.</param>
        public TraceabilityResult(string limitWarnings = default(string), List<TraceabilityItem> traceabilityItems = default(List<TraceabilityItem>)) {
            // Both values may be null. The item list is stored by reference, not copied.
            this.LimitWarnings = limitWarnings;
            this.TraceabilityItems = traceabilityItems;
        }

        /// <summary>
        /// Gets or Sets LimitWarnings
        /// </summary>
        [DataMember(Name="limitWarnings", EmitDefaultValue=false)]
        public string LimitWarnings { get; set; }

        /// <summary>
        /// Gets or Sets TraceabilityItems
        /// </summary>
        [DataMember(Name="traceabilityItems", EmitDefaultValue=false)]
        public List<TraceabilityItem> TraceabilityItems { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString() {
            var sb = new StringBuilder();
            sb.Append("class TraceabilityResult {\n");
            // LimitWarnings is a single string, not a list. Null prints as an empty text.
            sb.Append("  LimitWarnings: ").Append(LimitWarnings).Append("\n");
            // The list prints only its type name, because List's ToString does not list the
            // elements.
            sb.Append("  TraceabilityItems: ").Append(TraceabilityItems).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson() {
            // A null LimitWarnings or TraceabilityItems is left out of the JSON because
            // EmitDefaultValue=false.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input) {
            return this.Equals(input as TraceabilityResult);
        }

        /// <summary>
        /// Returns true if TraceabilityResult instances are equal
        /// </summary>
        /// <param name="input">Instance of TraceabilityResult to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(TraceabilityResult input) {
            if (input == null) {
                return false;
            }
            // Items must match in order. Each one is compared with TraceabilityItem.Equals, which
            // walks all nested children. A null item list differs from an empty one.
            return 
                (
                    this.LimitWarnings == input.LimitWarnings ||
                    (this.LimitWarnings != null &&
                    this.LimitWarnings.Equals(input.LimitWarnings))
                ) && 
                (
                    this.TraceabilityItems == input.TraceabilityItems ||
                    this.TraceabilityItems != null &&
                    input.TraceabilityItems != null &&
                    this.TraceabilityItems.SequenceEqual(input.TraceabilityItems)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            unchecked // Overflow is fine, just wrap
            {
                // With both members null the result is 41. With only LimitWarnings set to a string
                // whose hash is w, the result is 2419+w.
                int hashCode = 41;
                if (this.LimitWarnings != null)
                    hashCode = hashCode * 59 + this.LimitWarnings.GetHashCode();
                if (this.TraceabilityItems != null)
                    hashCode = hashCode * 59 + this.TraceabilityItems.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext) {
            // No rules are checked, so this always yields no results.
            yield break;
        }
    }

}
