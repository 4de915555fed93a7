using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Adapters;

namespace CYRIVEL.DataAccess.UniqueMint
{
    using Contracts;

    /// <inheritdoc cref="IElementWriteTask" />
    public class ElementWriteTask : Adapters.WriteTaskBase, IElementWriteTask
    {
        /// <inheritdoc />
        public IIntermediateObject IntermediateObject { get; set; }

        /// <summary>
        /// creates a new instance of the element command class
        /// </summary>
        /// <param name="commandType">the command type</param>
        /// <param name="intermediateObjectGuid">the guid of the intermediate object</param>
        /// <param name="metaInfo">the mapping meta information</param>
        /// <param name="intermediateObjectCore">the intermediate object representing the core of the command</param>
        /// <param name="intermediateReferences">the references of the intermediate object, may be null</param>
        /// <param name="intermediateObjectOwnerGuid">the guid of the owner of the intermediate object</param>
        public ElementWriteTask(TaskType commandType,
                                Identifier intermediateObjectGuid,
                                MetaInfo metaInfo,
                                IIntermediateObject intermediateObjectCore,
                                IEnumerable<IntermediateReference> intermediateReferences,
                                Identifier intermediateObjectOwnerGuid)
            : base(commandType, intermediateObjectGuid, metaInfo, intermediateObjectOwnerGuid)
        {

            // the core object is stored as given, null included; only the references are copied.
            IntermediateObject = intermediateObjectCore;
            if(intermediateReferences == null)
            {
                // a null argument yields an empty list, so readers never need a null check on
                // IntermediateReferences.
                IntermediateReferences = new List<IntermediateReference>();
            }
            else
            {
                // copying into a new list means later changes to the caller's sequence do not
                // reach this task.
                IntermediateReferences = new List<IntermediateReference>(intermediateReferences);
            }
        }
    }
}
