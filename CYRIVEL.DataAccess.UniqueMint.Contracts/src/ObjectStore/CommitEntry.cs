/*
 * Immutable, serializable record of a commit that points at one stored object, lists ancestor ids
 * and carries model metadata. The public constructor computes ObjectId from the finished entry.
 * Each With method builds a new entry with a new id. Equality and hashing use only ObjectId.
 */
using System;
using System.Runtime.Serialization;
using ProtoBuf;
using static System.String;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore {
    [DataContract]
    [ProtoContract]
    public class CommitEntry: IObject {
        /// <summary>
        /// Returns a new one-element array holding Object on each call; after WithoutObject that
        /// element is ObjectId.Empty.
        /// </summary>
        public ObjectId[] SubObjects => new ObjectId[] {Object};

        #region Serialization stuff:

        /// <summary>
        /// Written as i by the data contract serializer but skipped by protobuf-net.
        /// </summary>
        [DataMember(Name = "i")]
        [ProtoIgnore]
        public ObjectId ObjectId { get; private set; }

        [DataMember(Name = "o")]
        [ProtoMember(1, IsPacked = false, IsRequired = false)]
        public ObjectId Object { get; private set; }

        [DataMember(Name = "a")]
        [ProtoMember(2, IsPacked = false, IsRequired = false)]
        public ObjectId[] Ancestors { get; private set; }

        [DataMember(Name = "m")]
        [ProtoMember(3, IsPacked = false, IsRequired = false)]
        public ModelMetadata Metadata { get; private set; }

        /// <summary>
        /// Serializer constructor: sets empty ancestors and empty, non-persisted metadata, and
        /// leaves ObjectId unset.
        /// </summary>
        private CommitEntry() {
            Ancestors = new ObjectId[0];
            Metadata  = new ModelMetadata(Empty, Empty, isPersisted: false);
        }

        #endregion

        public CommitEntry(ObjectId subObject, ModelMetadata metadata, ObjectId[] ancestors) {
            Object    = subObject;
            Metadata  = metadata;
            Ancestors = ancestors;
            // Computed last, so ObjectId.Get sees Object, Metadata and Ancestors already set.
            ObjectId  = Contracts.ObjectId.Get(this);
        }

        public CommitEntry(ObjectId subObject, ModelMetadata metadata)
            : this(subObject, metadata, new ObjectId[0]) { }

        public IObject WithoutObject(ObjectId withoutObject) {
            // The argument is not read: the single object slot is cleared to ObjectId.Empty.
            return new CommitEntry(ObjectId.Empty, Metadata, Ancestors);
        }

        public IObject WithObject(ObjectId withObject) {
            return new CommitEntry(withObject, Metadata, Ancestors);
        }

        public IObject WithMetadata(ModelMetadata metadata) {
            return new CommitEntry(Object, metadata, Ancestors);
        }

        public override bool Equals(object obj) {
            if (!(obj is CommitEntry a)) {
                return false;
            }

            return ObjectId == a.ObjectId;
        }

        public override int GetHashCode() {
            return ObjectId.GetHashCode();
        }

        public static bool operator ==(CommitEntry a, CommitEntry b) {
            // object.Equals handles nulls: two nulls are equal, and one null is not.
            return Equals(a, b);
        }

        public static bool operator !=(CommitEntry a, CommitEntry b) {
            return !(a == b);
        }

        public CommitEntry WithAncestors(ObjectId objectId) {
            // Replaces the ancestor list with this single id instead of appending to it.
            return new CommitEntry(Object, Metadata, new ObjectId[] {objectId});
        }
    }
}
