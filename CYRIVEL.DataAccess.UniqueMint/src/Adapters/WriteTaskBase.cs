/*
 * Holds the data for one write command: the task type, the target object's identifier, its owner's
 * identifier, meta info, and references that derived classes supply.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Adapters;
using System.Collections.Generic;

namespace CYRIVEL.DataAccess.UniqueMint.Adapters
{
    public abstract class WriteTaskBase: IWriteTask
    {
        public TaskType CommandType { get; set; }

        public MetaInfo MetaInfo { get; }
        public Identifier IntermediateObjectOwnerGuid { get; set; }
        public Identifier IntermediateObjectGuid { get; set; }

        /// <summary>
        /// Both identifiers share the Identifier type, so callers must keep this order (object
        /// first, owner last) or the two are silently swapped.
        /// </summary>
        protected WriteTaskBase(TaskType commandType, Identifier intermediateObjectGuid, MetaInfo metaInfo, Identifier intermediateObjectOwnerGuid)
        {
            this.MetaInfo = metaInfo;
            this.CommandType = commandType;
            this.IntermediateObjectGuid = intermediateObjectGuid;
            this.IntermediateObjectOwnerGuid = intermediateObjectOwnerGuid;
        }

        /// <summary>
        /// Only derived classes can assign this, and it stays null until they do.
        /// </summary>
        public IEnumerable<IntermediateReference> IntermediateReferences { get; protected set; }
    }
}
