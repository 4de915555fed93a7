using CYRIVEL.DataAccess.UniqueMint.Contracts.ObjectStore;
using ProtoBuf;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    /// <summary>
    /// Tags 331 and 332 decide whether a stored object is read back as a ModelEntry or a
    /// CommitEntry; reusing or changing them breaks existing stores.
    /// </summary>
    [ProtoContract, ProtoInclude(331, typeof(ModelEntry)), ProtoInclude(332, typeof(CommitEntry))]
    public interface IObject
    {
        /// <summary>
        /// SubObjects and ObjectId are excluded from serialization, so they must be derivable from
        /// the serialized content.
        /// </summary>
        [ProtoIgnore]
        ObjectId[] SubObjects { get; }

        [ProtoIgnore]
        ObjectId ObjectId { get; }

        /// <summary>
        /// Returns a copy of the entry without a referenced sub-object.
        /// </summary>
        /// <param name="withoutObject">Child to exclude</param>
        IObject WithoutObject(ObjectId withoutObject);

        /// <summary>
        /// Returns a copy of the entry with an additional reference.
        /// </summary>
        /// <param name="withObject">Child to include</param>
        IObject WithObject(ObjectId withObject);
    }
}
