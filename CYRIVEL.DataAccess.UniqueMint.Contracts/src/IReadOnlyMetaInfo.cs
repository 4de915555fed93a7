/*
 * Exposes meta information as string info tags looked up by name, plus their keys.
 */
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    public interface IReadOnlyMetaInfo
    {
        string GetInfoTag(string tagName);
        IEnumerable<string> Keys { get; }
    }
}
