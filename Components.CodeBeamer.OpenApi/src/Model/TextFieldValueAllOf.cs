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
    /// TextFieldValueAllOf
    /// </summary>
    [DataContract]
    public class TextFieldValueAllOf : IEquatable<TextFieldValueAllOf>, IValidatableObject {
        /// <summary>
        /// Initializes a new instance of the <see cref="TextFieldValueAllOf" /> class.
        /// </summary>
        /// <param name="value">value (required).</param>
        public TextFieldValueAllOf(string value = default(string)) {
            // Unlike TextFieldValue, a null value is accepted here without an exception.
            this.Value = value;
        }

        /// <summary>
        /// Gets or Sets Value
        /// </summary>
        [DataMember(Name="value", EmitDefaultValue=false)]
        public string Value { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString() {
            var sb = new StringBuilder();
            sb.Append("class TextFieldValueAllOf {\n");
            // A null Value prints as an empty text after the label, because
            // StringBuilder.Append(string) adds nothing for null.
            sb.Append("  Value: ").Append(Value).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson() {
            // Value has EmitDefaultValue=false, so a null Value is left out of the JSON entirely
            // instead of being written as null.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input) {
            return this.Equals(input as TextFieldValueAllOf);
        }

        /// <summary>
        /// Returns true if TextFieldValueAllOf instances are equal
        /// </summary>
        /// <param name="input">Instance of TextFieldValueAllOf to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(TextFieldValueAllOf input) {
            if (input == null) {
                return false;
            }
            // Only Value takes part. Two instances with null Values are equal, while null against
            // an empty string is not.
            return 
                (
                    this.Value == input.Value ||
                    (this.Value != null &&
                    this.Value.Equals(input.Value))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            unchecked // Overflow is fine, just wrap
            {
                // Uses a fixed seed of 41. A null Value returns exactly 41, and a Value with hash
                // v gives 41*59+v = 2419+v.
                int hashCode = 41;
                if (this.Value != null)
                    hashCode = hashCode * 59 + this.Value.GetHashCode();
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
