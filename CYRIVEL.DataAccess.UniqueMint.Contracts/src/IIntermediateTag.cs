/*
 * Declares the serializable, equatable contract for a named tag, whose value is changed through
 * WithValue returning an IIntermediateTag.
 */
using System;
using System.Runtime.Serialization;
using ProtoBuf;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    [ProtoContract(Name = "tag"), ProtoInclude(43, typeof(IntermediateTag)), ProtoInclude(44, typeof(IntermediateTagExt))]
    public interface IIntermediateTag : IEquatable<IIntermediateTag>
    {
        /// <summary>
        /// Excluded from both data-contract and protobuf serialization, so Id is not persisted.
        /// </summary>
        [IgnoreDataMember]
        [ProtoIgnore]
        string Id { get; }
        string Value { get; }
        string Name { get; }
        string SimpleName { get; }
        string StereotypeQName { get; }
        string ProfileName { get; }

        IIntermediateTag WithValue(string value);
    }
}
