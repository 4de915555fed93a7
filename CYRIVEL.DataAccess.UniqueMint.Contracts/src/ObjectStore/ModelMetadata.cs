/*
 * Immutable, serializable model metadata: a name, a source string and a persisted flag. Empty is
 * one shared instance built once in the static constructor, and WithPersisted returns a copy with
 * only the flag changed.
 */
using System.Runtime.Serialization;
using ProtoBuf;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore {
    [DataContract]
    [ProtoContract]
    public class ModelMetadata {
        [DataMember(Name = "n")]
        [ProtoMember(1, IsPacked = false, IsRequired = false)]
        public string Name { get; private set; }

        [DataMember(Name = "s")]
        [ProtoMember(2, IsPacked = false, IsRequired = false)]
        public string Source { get; private set; }

        [DataMember(Name = "p")]
        [ProtoMember(3, IsPacked = false, IsRequired = false)]
        public bool IsPersisted { get; private set; }

        [ProtoIgnore]
        private static ModelMetadata _empty;

        [ProtoIgnore]
        public static ModelMetadata Empty => _empty;

        /// <summary>
        /// Deserializer constructor that leaves all three properties at their defaults.
        /// </summary>
        private ModelMetadata() {
        }

        static ModelMetadata()
        {
            _empty = new ModelMetadata(Emptiness.String, Emptiness.String, isPersisted: false);
        }

        public ModelMetadata(string name, string source, bool isPersisted) {
            Name        = name;
            Source      = source;
            IsPersisted = isPersisted;
        }

        public ModelMetadata WithPersisted(bool persisted) {
            return new ModelMetadata(Name, Source, persisted);
        }
    }
}
