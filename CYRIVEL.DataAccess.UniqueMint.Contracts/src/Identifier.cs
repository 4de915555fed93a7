using System;
using System.Runtime.Serialization;
using ProtoBuf;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    /// <summary>
    /// The Identifier class ensures that Identifier fields inside other Proto contracts are not identified as nested messages, but as
    /// simple string fields. This means that the Identifier is serialized in the same way as its string content.
    /// </summary>
    [Serializable]
    [DataContract(Name = "identifier", Namespace = "http://www.meltebex.com")]
    [ProtoContract]
    public sealed class Identifier : IEquatable<Identifier>, IComparable<Identifier>
    {
        /// <summary>
        /// The only serialized state; the hash cache is excluded and rebuilt lazily.
        /// </summary>
        [DataMember(Name = "id")]
        [ProtoMember(1)]
        private readonly string _id;

        /// <summary>
        /// Zero means not yet computed, which is why a real hash of 0 is stored as 1.
        /// </summary>
        [IgnoreDataMember]
        [ProtoIgnore]
        private int _hashCode;

        /// <summary>
        /// Lets strings be passed where an Identifier is expected; null becomes the empty
        /// identifier.
        /// </summary>
        public static implicit operator Identifier(string s)
        {
            return Create(s);
        }

        /// <summary>
        /// Needed by serializers that build the object before filling _id.
        /// </summary>
        private Identifier()
        {
        }

        private Identifier(string id)
        {
            _id = id;
        }

        [IgnoreDataMember]
        [ProtoIgnore]
        public string Id
        {
            get { return _id; }
        }

        /// <summary>
        /// Ordinal comparison keeps the order culture-independent; a null other throws.
        /// </summary>
        public int CompareTo(Identifier other)
        {
            return String.CompareOrdinal(this.Id, other.Id);
        }

        /// <summary>
        /// Stands for a reference text that could not be parsed; no element carries it.
        /// </summary>
        public static readonly Identifier _invalid = new Identifier("<invalid>");

        public static Identifier Empty
        {
            get { return Create(string.Empty); }
        }

        /// <summary>
        /// Null is normalised to empty, so Create(null) equals Identifier.Empty.
        /// </summary>
        public static Identifier Create(string key)
        {
            if (key == null)
            {
                key = string.Empty;
            }

            return new Identifier(key);
        }

        public override int GetHashCode()
        {
            if (_hashCode == 0)
            {
                // An instance left empty by the parameterless constructor has a null _id and
                // throws here.
                _hashCode = _id.GetHashCode();
                if (_hashCode == 0)
                {
                    _hashCode = 1;
                }
            }

            return _hashCode;
        }

        public override bool Equals(object obj)
        {
            var o = obj as Identifier;
            if (o == null)
            {
                return false;
            }

            return Id == o.Id;
        }

        public bool Equals(Identifier id)
        {
            if (ReferenceEquals(id, null))
            {
                return false;
            }

            return Id == id.Id;
        }

        public static bool operator ==(Identifier a, Identifier b)
        {
            // Ensure that "(Identifier)null == null" yields true:
            if (ReferenceEquals(a, b))
                return true;

            // Ensure that "((Identifier)null) == c" yields false:
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;

            // Ensure that "new Identifier(s) == new Identifier(s)" yields true:
            return a.Id == b.Id;
        }

        public static bool operator !=(Identifier a, Identifier b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return Id;
        }
    }
}
