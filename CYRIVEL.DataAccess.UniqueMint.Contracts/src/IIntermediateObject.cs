/*
 * Declares the protobuf-net-serializable contract for an intermediate model object that carries
 * meta info, namespaced properties and tags; each edit method returns an IIntermediateObject, so
 * calls can be chained and the returned value used.
 */
using ProtoBuf;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    /// <summary>
    /// Field number 83 marks serialized data as IntermediateObject, so changing it stops earlier
    /// stored data from reading back.
    /// </summary>
    [ProtoContract, ProtoInclude(83, typeof(IntermediateObject))]
    public interface IIntermediateObject : IIntermediateElement, IReadOnlyIntermediateObject
    {
        MetaInfo MetaInfo { get; }
        IIntermediateObject RemoveProperty(string name, string @namespace);
        IIntermediateObject AddOrUpdateProperty(string name, string @namespace, string value);
        IIntermediateObject DeleteTag(string id);
        IIntermediateObject DeleteTags(string name);
        IIntermediateObject AddOrUpdateTag(string name, string value);
        IIntermediateObject UpdateTag(IIntermediateTag tag, string value);
        IIntermediateObject AddTag(string name, string value, string identifier);
        IIntermediateObject AddTag(IIntermediateTag tag);
        IIntermediateObject WithIdentifier(Identifier identifier);
        IIntermediateObject WithMetaTag(string name, string value);
        IntermediateObjectBuilder ToBuilder();
    }
}
