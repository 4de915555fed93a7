/*
 * Describes one write command: the object's and owner's identifiers, the command kind, meta
 * information and references. The identifiers and the command are settable.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Adapters;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    public interface IWriteTask
    {
        Identifier IntermediateObjectGuid { get; set; }

        TaskType CommandType { get; set; }

        MetaInfo MetaInfo { get; }

        IEnumerable<IntermediateReference> IntermediateReferences { get; }

        Identifier IntermediateObjectOwnerGuid { get; set; }
    }
}
