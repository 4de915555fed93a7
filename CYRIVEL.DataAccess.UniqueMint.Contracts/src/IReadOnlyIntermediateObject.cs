/*
 * Declares read-only access to an intermediate object: its identifier, meta information,
 * namespaced properties and named tags. Lookup methods fetch one property, one tag (by name, or by
 * name and id), all tags of a name, or a value that falls back to the caller's default.
 */
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    public interface IReadOnlyIntermediateObject
    {
        Identifier Identifier { get; }
        IReadOnlyMetaInfo MetaInfo { get; }
        IEnumerable<IntermediateProperty> PropertyBag { get; }
        IEnumerable<IIntermediateTag> Tags { get; }

        string GetPropertyValue(string name, string @namespace, string defaultValue = null);
        IIntermediateTag GetTag(string name);
        IIntermediateTag GetTagById(string name, string id);
        string GetTagValue(string name, string defaultValue = null);
        IEnumerable<IIntermediateTag> GetTags(string name);
        IntermediateProperty GetProperty(string name, string @namespace);
    }
}
