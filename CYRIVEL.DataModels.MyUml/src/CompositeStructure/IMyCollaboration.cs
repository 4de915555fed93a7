/*
 * Declares the collaboration contract. It merges structured and behaviored classifier features
 * with behavior and trigger ownership.
 */
using System.Collections.Generic;

using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.Templates;

namespace CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure
{
    public interface IMyCollaboration :
        IMyStructuredClassifier, 
        IMyBehavioredClassifier, 
        IBehaviorOwner,
        ITriggerOwner
    {
        /// <summary>
        /// Read-only, with no setter, so roles cannot be added through this interface.
        /// </summary>
        IEnumerable<IMyConnectableElement> CollaborationRoles { get; }
    }
}
