/*
 * Name and value pair attached to an intermediate object, serializable through DataContract and
 * protobuf-net, with helpers that split a qualified name using "::" and two compiled regular
 * expressions. The properties cannot be set from outside: WithValue returns a new tag, and
 * equality and hashing compare Name and Value ordinally. Only IntermediateTag instances can be
 * equal, because every equality path ends in a type test against this class.
 */
using System;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;
using ProtoBuf;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    [Serializable]
    [DataContract(Name = "tval", Namespace = "http://www.meltebex.example")]
    [ProtoContract(Name="tval", UseProtoMembersOnly = true)]
    public class IntermediateTag : IIntermediateTag, IEquatable<IIntermediateTag>
    {
        /// <summary>
        /// Derived from Name and left out of both serializers, so only Name and Value are written.
        /// </summary>
        [IgnoreDataMember]
        [ProtoIgnore]
        public string Id => Name;

        [DataMember(Name = "val")]
        [ProtoMember(1)]
        public string Value { get; private set; }

        [DataMember(Name = "name")]
        [ProtoMember(2)]
        public string Name { get; private set; }

        /// <summary>
        /// Removes every match of the separator-aware pattern from Name; a null Name throws
        /// ArgumentNullException from Regex.Replace.
        /// </summary>
        public string SimpleName => ProfileAndStereotypeNameWithTvSeparatorRegex.Replace(Name, "");

        /// <summary>
        /// The two patterns differ only in the lookahead after "=": this one matches "=" only when
        /// the next character is not ";", the next one only when it is ";". Both are compiled once
        /// and shared by all instances.
        /// </summary>
        public static readonly Regex ProfileAndStereotypeNameWithoutTvSeparatorRegex = new Regex(@"(^)(\S+(=(?!;))?)+(\S?(?=::))|'([^']|')+'(?=\.)", RegexOptions.Compiled);
        public static readonly Regex ProfileAndStereotypeNameWithTvSeparatorRegex = new Regex(@"(^)(\S+(=(?=;))?)+(\S?(?=::))|'([^']|')+'(?=\.)", RegexOptions.Compiled);

        /// <summary>
        /// Value of the first match, or an empty string when nothing matches.
        /// </summary>
        public string StereotypeQName => ProfileAndStereotypeNameWithoutTvSeparatorRegex.Match(Name).Value;

        /// <summary>
        /// Example: "P::S::T" splits into three parts and gives "P"; "T" and "::T" each leave one
        /// part and give an empty string. A null Name throws.
        /// </summary>
        public string ProfileName
        {
            get
            {
                var parts = Name.Split(new[] {"::"}, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length <= 1)
                    return string.Empty;

                return parts[0];
            }
        }

        /// <summary>
        /// Builds a new all-null tag on each access.
        /// </summary>
        public static IntermediateTag Empty => Create(null, null);

        public IIntermediateTag WithValue(string value)
        {
            // An unchanged value (ordinal comparison) returns this same instance.
            if (value == Value)
                return this;

            return Create(Name, value);
        }

        public static IntermediateTag Create(string name, string value)
        {
            return new IntermediateTag(name, value);
        }

        internal IntermediateTag(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        public bool Equals(IIntermediateTag other)
        {
            // Routes through Equals(object), so a tag of another IIntermediateTag implementation
            // is never equal to this one.
            return Equals((object)other);
        }

        #region ToString(), Equals(), GetHashCode()

        public override string ToString()
        {
            return $"{this.Name}={this.Value}";
        }

        public override bool Equals(object obj)
        {
            // The call binds to the private Equals(IntermediateTag) because that overload is more
            // specific; without it the call would resolve to Equals(IIntermediateTag) and recurse
            // back here.
            return obj is IntermediateTag p && this.Equals(p);
        }

        public override int GetHashCode()
        {
            // Covers the same two fields as Equals; a null field is skipped rather than added as
            // 0.
            var hash = 17;
            if (this.Name != null)
                hash = hash * 31 + this.Name.GetHashCode();
            if (this.Value != null)
                hash = hash * 31 + this.Value.GetHashCode();

            return hash;
        }

        #endregion


        #region Equals(), == and != operators

        private bool Equals(IntermediateTag a) => a.Name == this.Name && a.Value == this.Value;

        public static bool operator ==(IntermediateTag a, object bOriginal)
        {
            // Null on either side is read as Empty, so a tag with null Name and Value compares
            // equal to null. A non-null argument of another type throws InvalidCastException from
            // the cast.
            var b = bOriginal == null ? IntermediateTag.Empty : (IntermediateTag)bOriginal;
            a = a ?? IntermediateTag.Empty;
            return a.Name == b.Name && a.Value == b.Value;
        }

        public static bool operator !=(IntermediateTag a, object b) => !(a == b);
        #endregion
    }
}
