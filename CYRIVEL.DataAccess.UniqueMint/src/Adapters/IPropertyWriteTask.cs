/*
 * Extends the write-task contract with a readable sequence of intermediate properties that the
 * task exposes.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Adapters
{
    public interface IPropertyWriteTask : IWriteTask
    {
        IEnumerable<IntermediateProperty> IntermediateProperties { get; }
    }
}
