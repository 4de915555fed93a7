/*
 * A write task that carries an element's properties and references in addition to the task type,
 * identifier, meta information and owner passed to the base task.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Adapters;

namespace CYRIVEL.DataAccess.UniqueMint.Adapters {

    /// <summary>
    /// Task to store an element if operation type is "ADD" or "MODIFY" in adapters
    /// </summary>
    public sealed class PropertyWriteTask
        : WriteTaskBase, IPropertyWriteTask {
        private readonly List<IntermediateProperty> _properties;

        /// <summary>
        /// Exposed only as a sequence, so callers cannot add to the task's list through this
        /// property.
        /// </summary>
        public IEnumerable<IntermediateProperty> IntermediateProperties => _properties;


        public PropertyWriteTask(TaskType commandType, Identifier intermediateObjectGuid, MetaInfo metaInfo
            , IEnumerable<IntermediateProperty> intermediateProperty, IEnumerable<IntermediateReference> intermediateReferences
            , Identifier intermediateObjectOwnerGuid) : base(commandType, intermediateObjectGuid, metaInfo, intermediateObjectOwnerGuid) {
            // Both inputs are copied into new lists, so later changes to the caller's collections
            // do not reach the task; a null sequence makes the List constructor throw.
            _properties = new List<IntermediateProperty>(intermediateProperty);
            IntermediateReferences =
                new List<IntermediateReference>(intermediateReferences);
        }
    }


}
