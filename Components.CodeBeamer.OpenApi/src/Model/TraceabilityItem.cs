/*
 * Holds one node of a traceability result: an item revision, ten optional lists of related item
 * revisions, and nested child nodes of the same type, so a whole tree can be carried in one
 * object. Newtonsoft.Json reads the DataContract and DataMember attributes, so each property maps
 * to the JSON name in its attribute, including the singular names that contain a space next to the
 * camelCase plural ones. Equality walks the same members in a fixed order and compares lists
 * element by element, which recurses through Children. Every member is optional and may be null,
 * and no validation rule is applied.
 */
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
    /// TraceabilityItem
    /// </summary>
    [DataContract]
    public class TraceabilityItem : IEquatable<TraceabilityItem>, IValidatableObject {
        /// <summary>
        /// Initializes a new instance of the <see cref="TraceabilityItem" /> class.
        /// </summary>
        /// <param name="itemRevision">itemRevision.</param>
        /// <param name="outgoingReference">outgoingReference.</param>
        /// <param name="incomingReference">incomingReference.</param>
        /// <param name="outgoingAssociation">outgoingAssociation.</param>
        /// <param name="incomingAssociation">incomingAssociation.</param>
        /// <param name="children">children.</param>
        /// <param name="outgoingReferences">outgoingReferences.</param>
        /// <param name="outgoingAssociations">outgoingAssociations.</param>
        /// <param name="incomingReferences">incomingReferences.</param>
        /// <param name="incomingAssociations">incomingAssociations.</param>
        public TraceabilityItem(TrackerItemRevision itemRevision = default(TrackerItemRevision), List<TrackerItemRevision> outgoingReference = default(List<TrackerItemRevision>), List<TrackerItemRevision> incomingReference = default(List<TrackerItemRevision>), List<TrackerItemRevision> outgoingAssociation = default(List<TrackerItemRevision>), List<TrackerItemRevision> incomingAssociation = default(List<TrackerItemRevision>), List<TraceabilityItem> children = default(List<TraceabilityItem>), List<TrackerItemRevision> outgoingReferences = default(List<TrackerItemRevision>), List<TrackerItemRevision> outgoingAssociations = default(List<TrackerItemRevision>), List<TrackerItemRevision> incomingReferences = default(List<TrackerItemRevision>), List<TrackerItemRevision> incomingAssociations = default(List<TrackerItemRevision>)) {
            // Every argument defaults to null, so a bare `new TraceabilityItem()` gives a node
            // with no revision and no lists. The list references are stored as passed, not copied,
            // so later changes the caller makes to a list show up in this node.
            this.ItemRevision = itemRevision;
            this.OutgoingReference = outgoingReference;
            this.IncomingReference = incomingReference;
            this.OutgoingAssociation = outgoingAssociation;
            this.IncomingAssociation = incomingAssociation;
            this.Children = children;
            this.OutgoingReferences = outgoingReferences;
            this.OutgoingAssociations = outgoingAssociations;
            this.IncomingReferences = incomingReferences;
            this.IncomingAssociations = incomingAssociations;
        }

        /// <summary>
        /// Gets or Sets ItemRevision
        /// </summary>
        [DataMember(Name="itemRevision", EmitDefaultValue=false)]
        public TrackerItemRevision ItemRevision { get; set; }

        /// <summary>
        /// Gets or Sets OutgoingReference
        /// </summary>
        [DataMember(Name="outgoing reference", EmitDefaultValue=false)]
        public List<TrackerItemRevision> OutgoingReference { get; set; }

        /// <summary>
        /// Gets or Sets IncomingReference
        /// </summary>
        [DataMember(Name="incoming reference", EmitDefaultValue=false)]
        public List<TrackerItemRevision> IncomingReference { get; set; }

        /// <summary>
        /// Gets or Sets OutgoingAssociation
        /// </summary>
        [DataMember(Name="outgoing association", EmitDefaultValue=false)]
        public List<TrackerItemRevision> OutgoingAssociation { get; set; }

        /// <summary>
        /// Gets or Sets IncomingAssociation
        /// </summary>
        [DataMember(Name="incoming association", EmitDefaultValue=false)]
        public List<TrackerItemRevision> IncomingAssociation { get; set; }

        /// <summary>
        /// Gets or Sets Children
        /// </summary>
        [DataMember(Name="children", EmitDefaultValue=false)]
        public List<TraceabilityItem> Children { get; set; }

        /// <summary>
        /// Gets or Sets OutgoingReferences
        /// </summary>
        [DataMember(Name="outgoingReferences", EmitDefaultValue=false)]
        public List<TrackerItemRevision> OutgoingReferences { get; set; }

        /// <summary>
        /// Gets or Sets OutgoingAssociations
        /// </summary>
        [DataMember(Name="outgoingAssociations", EmitDefaultValue=false)]
        public List<TrackerItemRevision> OutgoingAssociations { get; set; }

        /// <summary>
        /// Gets or Sets IncomingReferences
        /// </summary>
        [DataMember(Name="incomingReferences", EmitDefaultValue=false)]
        public List<TrackerItemRevision> IncomingReferences { get; set; }

        /// <summary>
        /// Gets or Sets IncomingAssociations
        /// </summary>
        [DataMember(Name="incomingAssociations", EmitDefaultValue=false)]
        public List<TrackerItemRevision> IncomingAssociations { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString() {
            // Builds a multi-line dump with one labelled line per property, in declaration order,
            // wrapped in a class header and a closing brace.
            var sb = new StringBuilder();
            sb.Append("class TraceabilityItem {\n");
            // StringBuilder.Append(object) calls ToString on the value and appends nothing for
            // null, so a null member leaves only its label on the line.
            sb.Append("  ItemRevision: ").Append(ItemRevision).Append("\n");
            sb.Append("  OutgoingReference: ").Append(OutgoingReference).Append("\n");
            sb.Append("  IncomingReference: ").Append(IncomingReference).Append("\n");
            sb.Append("  OutgoingAssociation: ").Append(OutgoingAssociation).Append("\n");
            sb.Append("  IncomingAssociation: ").Append(IncomingAssociation).Append("\n");
            // A list is appended through List<T>.ToString, which prints the list's type name
            // rather than its elements, so child nodes are not expanded here.
            sb.Append("  Children: ").Append(Children).Append("\n");
            sb.Append("  OutgoingReferences: ").Append(OutgoingReferences).Append("\n");
            sb.Append("  OutgoingAssociations: ").Append(OutgoingAssociations).Append("\n");
            sb.Append("  IncomingReferences: ").Append(IncomingReferences).Append("\n");
            sb.Append("  IncomingAssociations: ").Append(IncomingAssociations).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson() {
            // Serializes this node and, recursively, its children as indented JSON under the
            // DataMember names. Because every member has EmitDefaultValue=false, null properties
            // are omitted instead of being written as null.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input) {
            // The `as` cast turns null or an object of an unrelated type into null, and the typed
            // overload then returns false.
            return this.Equals(input as TraceabilityItem);
        }

        /// <summary>
        /// Returns true if TraceabilityItem instances are equal
        /// </summary>
        /// <param name="input">Instance of TraceabilityItem to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(TraceabilityItem input) {
            // A null argument is never equal to an existing instance, which also keeps the member
            // accesses below from dereferencing null.
            if (input == null) {
                return false;
            }
            // Members are compared in declaration order and the chain stops at the first mismatch.
            // For each list, the same reference or both null counts as equal, exactly one null
            // counts as unequal, and otherwise SequenceEqual compares element by element in order
            // using each element's Equals. So [A, B] and [B, A] differ, and Children recurses into
            // this method for every child node.
            return 
                (
                    this.ItemRevision == input.ItemRevision ||
                    (this.ItemRevision != null &&
                    this.ItemRevision.Equals(input.ItemRevision))
                ) && 
                (
                    this.OutgoingReference == input.OutgoingReference ||
                    this.OutgoingReference != null &&
                    input.OutgoingReference != null &&
                    this.OutgoingReference.SequenceEqual(input.OutgoingReference)
                ) && 
                (
                    this.IncomingReference == input.IncomingReference ||
                    this.IncomingReference != null &&
                    input.IncomingReference != null &&
                    this.IncomingReference.SequenceEqual(input.IncomingReference)
                ) && 
                (
                    this.OutgoingAssociation == input.OutgoingAssociation ||
                    this.OutgoingAssociation != null &&
                    input.OutgoingAssociation != null &&
                    this.OutgoingAssociation.SequenceEqual(input.OutgoingAssociation)
                ) && 
                (
                    this.IncomingAssociation == input.IncomingAssociation ||
                    this.IncomingAssociation != null &&
                    input.IncomingAssociation != null &&
                    this.IncomingAssociation.SequenceEqual(input.IncomingAssociation)
                ) && 
                (
                    this.Children == input.Children ||
                    this.Children != null &&
                    input.Children != null &&
                    this.Children.SequenceEqual(input.Children)
                ) && 
                (
                    this.OutgoingReferences == input.OutgoingReferences ||
                    this.OutgoingReferences != null &&
                    input.OutgoingReferences != null &&
                    this.OutgoingReferences.SequenceEqual(input.OutgoingReferences)
                ) && 
                (
                    this.OutgoingAssociations == input.OutgoingAssociations ||
                    this.OutgoingAssociations != null &&
                    input.OutgoingAssociations != null &&
                    this.OutgoingAssociations.SequenceEqual(input.OutgoingAssociations)
                ) && 
                (
                    this.IncomingReferences == input.IncomingReferences ||
                    this.IncomingReferences != null &&
                    input.IncomingReferences != null &&
                    this.IncomingReferences.SequenceEqual(input.IncomingReferences)
                ) && 
                (
                    this.IncomingAssociations == input.IncomingAssociations ||
                    this.IncomingAssociations != null &&
                    input.IncomingAssociations != null &&
                    this.IncomingAssociations.SequenceEqual(input.IncomingAssociations)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode() {
            // The unchecked block lets the repeated multiply-and-add wrap around on int overflow
            // instead of throwing.
            unchecked // Overflow is fine, just wrap
            {
                // 41 is the seed and 59 the multiplier for each folded member, following the same
                // pattern as the other models in this namespace.
                int hashCode = 41;
                // A null member is skipped entirely, with no multiply step. For example, if only
                // ItemRevision is set and its hash is h, the result is 41 * 59 + h = 2419 + h. If
                // every member is null, the result stays 41.
                if (this.ItemRevision != null)
                    hashCode = hashCode * 59 + this.ItemRevision.GetHashCode();
                if (this.OutgoingReference != null)
                    hashCode = hashCode * 59 + this.OutgoingReference.GetHashCode();
                if (this.IncomingReference != null)
                    hashCode = hashCode * 59 + this.IncomingReference.GetHashCode();
                if (this.OutgoingAssociation != null)
                    hashCode = hashCode * 59 + this.OutgoingAssociation.GetHashCode();
                if (this.IncomingAssociation != null)
                    hashCode = hashCode * 59 + this.IncomingAssociation.GetHashCode();
                // Children contributes the list object's own GetHashCode, so this step does not
                // walk into the child nodes.
                if (this.Children != null)
                    hashCode = hashCode * 59 + this.Children.GetHashCode();
                if (this.OutgoingReferences != null)
                    hashCode = hashCode * 59 + this.OutgoingReferences.GetHashCode();
                if (this.OutgoingAssociations != null)
                    hashCode = hashCode * 59 + this.OutgoingAssociations.GetHashCode();
                if (this.IncomingReferences != null)
                    hashCode = hashCode * 59 + this.IncomingReferences.GetHashCode();
                if (this.IncomingAssociations != null)
                    hashCode = hashCode * 59 + this.IncomingAssociations.GetHashCode();
                // The order of the folds matters. Swapping the values of two members generally
                // changes the result because each earlier value is multiplied by 59 again at every
                // later step.
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext) {
            // The iterator yields nothing, so validating this type through IValidatableObject
            // always reports no errors, whatever its members hold.
            yield break;
        }
    }

}
