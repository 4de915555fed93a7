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
    /// TextFieldValue
    /// </summary>
    [DataContract]
    public class TextFieldValue : AbstractFieldValue, IEquatable<TextFieldValue>, IValidatableObject {
        /// <summary>
        /// Initializes a new instance of the <see cref="TextFieldValue" /> class.
        /// </summary>
        [JsonConstructorAttribute]
        protected TextFieldValue() : base() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="TextFieldValue" /> class.
        /// </summary>
        /// <param name="value">value (required).</param>
        /// <param name="fieldId">fieldId.</param>
        /// <param name="type">type (default to &quot;TextFieldValue&quot;).</param>
        /// <param name="name">name.</param>
        public TextFieldValue(string value = default(string), int fieldId = default(int), string type = "TextFieldValue", string name = default(string)) : base(fieldId, type, name) {
            // to ensure "value" is required (not null)
            if (value == null) {
                // The failure comes before any assignment, so an instance is never built with a
                // null Value through this constructor. The protected parameterless constructor is
                // left for JSON deserialization, which does not run this check.
                throw new InvalidDataException("value is a required property for TextFieldValue and cannot be null");
            } else {
                // Value has EmitDefaultValue=true, so it is always written to JSON, including as
                // null if it is later set to null through the property.
                this.Value = value;
            }
        }

        /// <summary>
        /// Gets or Sets Value
        /// </summary>
        [DataMember(Name="value", EmitDefaultValue=true)]
        public string Value { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString() {
            var sb = new StringBuilder();
            sb.Append("class TextFieldValue {\n");
            // The base class text is nested two spaces deeper by putting two spaces after each of
            // its newlines. Because that text ends in "\n", the nested block leaves one line
            // holding only two spaces before the appended "\n".
            sb.Append("  ").Append(base.ToString().Replace("\n", "\n  ")).Append("\n");
            sb.Append("  Value: ").Append(Value).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson() {
            // Serializes the runtime object, so the inherited fieldId, type and name go out
            // alongside value, using the names in the DataMember attributes.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input) {
            // Any object that is not a TextFieldValue, null included, becomes null after the cast
            // and so compares unequal.
            return this.Equals(input as TextFieldValue);
        }

        /// <summary>
        /// Returns true if TextFieldValue instances are equal
        /// </summary>
        /// <param name="input">Instance of TextFieldValue to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(TextFieldValue input) {
            // A null argument is never equal, even when this instance has a null Value.
            if (input == null) {
                return false;
            }
            // The inherited fields must match first. String == already compares by ordinal
            // content, so the Equals call only repeats that check. Two null Values count as equal.
            return base.Equals(input) && 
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
                // Starts from the base hash so the inherited fields count. With a base hash of h
                // and a Value hash of v the result is h*59+v. A null Value leaves the base hash
                // unchanged.
                int hashCode = base.GetHashCode();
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
            // No rules are checked here, so validation always passes, even with a null Value.
            yield break;
        }
    }

}
