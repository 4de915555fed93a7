/*
 * Collects named string properties, each with a type and a prompt, where the first value claimed
 * under a name stays and a later conflicting claim is refused. SetValue and the indexer derive the
 * type from the name through GetDefaultType, and TryClaim rewrites two names to others before
 * storing. TakeValue removes an entry as it reads it, so entries never taken remain in Unclaimed
 * and Count. PropertyEntry supplies the equality that decides whether a repeated claim conflicts;
 * GuidStereotypePair is a separate immutable pair with value equality.
 */
namespace Hashing {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using App.Resources;

    /// <summary>
    /// Two instances are equal when both fields are equal under EqualityComparer&lt;T&gt;.Default,
    /// or when they are the same reference.
    /// </summary>
    internal sealed class GuidStereotypePair<TGuid, TStereotype> {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TGuid _guid;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly TStereotype _stereotype;

        public TGuid Guid => this._guid;

        public TStereotype stereotype => this._stereotype;

        [DebuggerHidden]
        public GuidStereotypePair(TGuid guid, TStereotype stereotype) {
            this._guid = guid;
            this._stereotype = stereotype;
        }

        [DebuggerHidden]
        public override bool Equals(object value) {
            GuidStereotypePair<TGuid, TStereotype> other = value as GuidStereotypePair<TGuid, TStereotype>;
            bool result;
            result =
                this == (object)other || other != null &&
                EqualityComparer<TGuid>.Default.Equals(this._guid, other._guid) &&
                EqualityComparer<TStereotype>.Default.Equals(this._stereotype, other._stereotype);
            return result;
        }

        [DebuggerHidden]
        public override int GetHashCode() {
            // Combines both field hashes with fixed multipliers, so equal pairs always hash alike;
            // a null field contributes 0 from the default comparer.
            int hash = unchecked(1966083363 * -1521134295 +
                               EqualityComparer<TGuid>.Default.GetHashCode(this._guid));
            int result = hash * -1521134295 +
                EqualityComparer<TStereotype>.Default.GetHashCode(this._stereotype);
            return result;
        }

        [DebuggerHidden]
        public override string ToString() {
            string format = StringDecoder.Text0();
            object[] args = new object[2];
            TGuid guid = this._guid;
            args[0] = guid != null ? guid.ToString() : null;
            TStereotype stereotype = this._stereotype;
            args[1] = stereotype != null ? stereotype.ToString() : null;
            // Null fields reach the format as null arguments, which string.Format writes as empty
            // text; the null provider means the current culture is used.
            return string.Format((IFormatProvider)null, format, args);
        }
    }

    internal class PropertyBag {
        /// <summary>
        /// Sorted by the default string comparer, which sets the order in which Unclaimed lists
        /// entries.
        /// </summary>
        private readonly SortedDictionary<string, PropertyEntry> _properties;

        public PropertyBag() {
            _properties = new SortedDictionary<string, PropertyEntry>();
        }

        /// <summary>
        /// Reading consumes the entry, so a second call for the same name returns defaultValue, as
        /// does a name that was never set.
        /// </summary>
        public string TakeValue(string name, string defaultValue = "") {
            if (_properties.TryGetValue(name, out var entry)) {
                _properties.Remove(name);
                return entry.Value;
            }
            return defaultValue;
        }

        /// <summary>
        /// convert runs only on a stored value; defaultValue is returned unconverted.
        /// </summary>
        public string TakeValue(string name, Func<string, string> convert, string defaultValue) {
            if (_properties.TryGetValue(name, out var entry)) {
                _properties.Remove(name);
                return convert(entry.Value);
            }
            return defaultValue;
        }

        /// <summary>
        /// Set-only; the bool from SetValue, which reports a conflicting value, is discarded here.
        /// </summary>
        public string this[string name] {
            set => SetValue(name, value);
        }

        public bool SetValue(string name, string value) {
            return this.TryClaim(name, value, GetDefaultType(name), StringDecoder.Text1());
        }

        /// <summary>
        /// An entry already stored under the name wins. A repeat equal to it under PropertyEntry
        /// equality, where Type and Prompt ignore case, returns true and changes nothing. A
        /// differing one returns false, e.g. claiming value "2" where "1" is stored. A null name
        /// throws from the dictionary lookup.
        /// </summary>
        public bool TryClaim(string name, string value, string type, string prompt) {
            if (name == StringDecoder.Text2()) {
                name = StringDecoder.Text3();
            }
            else if (name == StringDecoder.Text4()) {
                name = StringDecoder.Text5();
            }
            var entry = new PropertyEntry(name, value, type, prompt);
            if (_properties.TryGetValue(name, out var existing)) {
                // Static object.Equals boxes both structs and calls PropertyEntry.Equals(object).
                if (!Equals(existing, entry)) {
                    return false;
                }
            }
            else {
                _properties.Add(name, entry);
            }
            return true;
        }

        public IEnumerable<PropertyEntry> Unclaimed => _properties.Values;

        public int Count => _properties.Count;

        private static string GetDefaultType(string name) {
            // ToLower uses the current culture. Twenty-one names share the Text29() type, which
            // PropertyEntry.IsDefault tests for; two other names get their own types, and every
            // other name gets a common fallback.
            string lowered = name.ToLower();
            if (lowered == StringDecoder.Text6() || lowered == StringDecoder.Text7() ||
                lowered == StringDecoder.Text8() || lowered == StringDecoder.Text9() ||
                lowered == StringDecoder.Text10() || lowered == StringDecoder.Text11() ||
                lowered == StringDecoder.Text12() || lowered == StringDecoder.Text13() ||
                lowered == StringDecoder.Text14() || lowered == StringDecoder.Text15() ||
                lowered == StringDecoder.Text16() || lowered == StringDecoder.Text17() ||
                lowered == StringDecoder.Text18() || lowered == StringDecoder.Text19() ||
                lowered == StringDecoder.Text20() || lowered == StringDecoder.Text21() ||
                lowered == StringDecoder.Text22() || lowered == StringDecoder.Text23() ||
                lowered == StringDecoder.Text24() || lowered == StringDecoder.Text25() ||
                lowered == StringDecoder.Text26()) {
                return StringDecoder.Text29();
            }
            if (lowered == StringDecoder.Text27()) {
                return StringDecoder.Text30();
            }
            if (lowered == StringDecoder.Text28()) {
                return StringDecoder.Text31();
            }
            return StringDecoder.Text32();
        }
    }
   /// <summary>
   /// default(PropertyEntry) has every field null, and null fields compare equal to each other in
   /// Equals.
   /// </summary>
   internal readonly struct PropertyEntry : IEquatable<PropertyEntry> {
        public readonly string Name;
        public readonly string Value;
        public readonly string Type;
        public readonly string Prompt;

        public bool Equals(PropertyEntry other) {
            return string.Equals(this.Name, other.Name, global::System.StringComparison.Ordinal) &&
                string.Equals(this.Value, other.Value, global::System.StringComparison.Ordinal) &&
                string.Equals(this.Type, other.Type, global::System.StringComparison.OrdinalIgnoreCase) &&
                string.Equals(this.Prompt, other.Prompt, global::System.StringComparison.OrdinalIgnoreCase);
        }

        public override bool Equals(object obj) {
            if (obj is PropertyEntry cpt) {
                return this.Equals(cpt);
            }
            return false;
        }

        public override int GetHashCode() {
            // Type and Prompt are hashed ignoring case to agree with Equals, e.g. Type "A" and "a"
            // give equal entries and equal hashes.
            var hashCode = unchecked(this.Name != null ? StringComparer.Ordinal.GetHashCode(this.Name) : 0);
            hashCode = (hashCode * 397) ^ (this.Value != null ? StringComparer.Ordinal.GetHashCode(this.Value) : 0);
            hashCode = (hashCode * 397) ^ (this.Type != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(this.Type) : 0);
            hashCode = (hashCode * 397) ^ (this.Prompt != null ? StringComparer.OrdinalIgnoreCase.GetHashCode(this.Prompt) : 0);
            return hashCode;
        }

        public static bool operator ==(PropertyEntry left, PropertyEntry right) => left.Equals(right);

        public static bool operator !=(PropertyEntry left, PropertyEntry right) => !left.Equals(right);

        public PropertyEntry(string name, string value, string type, string prompt) {
            this.Name = name;
            this.Value = value;
            this.Type = type;
            this.Prompt = prompt;
        }

        public override string ToString() => $"{StringDecoder.Text33()}{this.Name}{StringDecoder.Text34()}{this.Value}{StringDecoder.Text34()}{this.Type}{StringDecoder.Text34()}{this.Prompt}";

        /// <summary>
        /// True only for entries of the Text29() type whose value is one of three fixed strings.
        /// </summary>
        public bool IsDefault => this.Type == StringDecoder.Text29() && (this.Value == StringDecoder.Text1() || this.Value == StringDecoder.Text35() || this.Value == StringDecoder.Text36());

        /// <summary>
        /// Writes the fields in the order Name, Type, Value, Prompt, whereas ToString puts Value
        /// before Type.
        /// </summary>
        public string CustomPropertyEntryString => $"{StringDecoder.Text37()}{this.Name}{StringDecoder.Text38()}{this.Type}{StringDecoder.Text39()}{this.Value}{StringDecoder.Text40()}{this.Prompt}{StringDecoder.Text41()}";
    }
}
