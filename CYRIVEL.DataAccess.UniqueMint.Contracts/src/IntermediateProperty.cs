/*
 * Immutable name, namespace and value triple used as one entry of a property bag, serializable
 * through DataContract and protobuf-net under short member names and fixed field numbers. Equals,
 * GetHashCode and == compare all three strings ordinally, and WithValue returns a new copy instead
 * of changing this one.
 */
using System;
using System.Runtime.Serialization;
using ProtoBuf;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    [Serializable]
    [DataContract(Name = "prop", Namespace = "http://www.meltebex.example")]
    [ProtoContract]
    public readonly struct IntermediateProperty
    {
        /// <summary>
        /// The DataMember names and ProtoMember numbers are the keys in serialized payloads;
        /// renaming or renumbering them stops existing data from being read back.
        /// </summary>
        [DataMember(Name = "val")]
        [ProtoMember(1)]
        public string Value { get; }

        [DataMember(Name = "name")]
        [ProtoMember(2)]
        public string Name { get; }

        [DataMember(Name = "ns")]
        [ProtoMember(3)]
        public string Namespace { get; }


        /// <summary>
        /// An unchanged value (ordinal comparison) returns this same struct value; otherwise only
        /// Value differs in the copy.
        /// </summary>
        public IntermediateProperty WithValue(string value)
        {
            if (value == Value)
                return this;

            return IntermediateProperty.Create(Name, Namespace, value);
        }

        /// <summary>
        /// Built once and cached; all three fields are null. GetProperty returns it for a miss.
        /// </summary>
        public static IntermediateProperty Empty { get; } = IntermediateProperty.Create(null, null, null);

        /// <summary>
        /// Property namespaces of the reference data root (ReferenceData).
        /// </summary>
        public const string Role = "Role";
        public const string LongNamePropertyName = "LongName";

        public static IntermediateProperty Create(string name, string @namespace, string value)
        {
            return new IntermediateProperty(name, @namespace, value);
        }

        internal IntermediateProperty(string name, string @namespace, string value)
        {
            // Zeroes every field first, so the struct is fully assigned before the three
            // properties are set.
            this = default;
            this.Name = name;
            this.Namespace = @namespace;
            this.Value = value;
        }

        #region ToString()

        public override string ToString()
        {
            return $"{this.Namespace}::{this.Name}={this.Value}";
        }

        #endregion


        #region Equals(), GetHashCode()

        public override bool Equals(object obj)
        {
            if (!(obj is IntermediateProperty p))
                return false;

            return this.Equals(p);
        }

        /// <summary>
        /// Covers the same three fields as Equals, so equal triples give equal hashes. A null
        /// Namespace or Name adds 0, while a null Value is skipped entirely.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = 17;
            hash = hash * 31 + (this.Namespace?.GetHashCode() ?? 0);
            hash = hash * 31 + (this.Name?.GetHashCode() ?? 0);
            if (this.Value != null)
                hash = hash * 31 + this.Value.GetHashCode();

            return hash;
        }

        public bool Equals(IntermediateProperty p)
        {
            return p.Name == this.Name 
                   && p.Namespace == this.Namespace 
                   && p.Value == this.Value;
        }

        /// <summary>
        /// A null right side is read as Empty, so p == null is true only when all three fields are
        /// null. A non-null argument of another type throws InvalidCastException from the unboxing
        /// cast.
        /// </summary>
        public static bool operator ==(IntermediateProperty a, object bOriginal)
        {
            var b = bOriginal == null ? IntermediateProperty.Empty : (IntermediateProperty)bOriginal;
            return a.Name == b.Name
                   && a.Namespace == b.Namespace
                   && a.Value == b.Value;
        }

        public static bool operator !=(IntermediateProperty a, object b)
        {
            return !(a == b);
        }

        #endregion
    }
}
