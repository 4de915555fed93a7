/*
 * A deployment node is a class that owns diagrams, behaviors, triggers and operations. It can host
 * deployments and lists nested nodes.
 */
using System.Collections.Generic;

using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Deployments
{
    public interface IMyNode :
        IMyClass,
        IDiagramOwner,
        IBehaviorOwner,
        ITriggerOwner,
        IOperationOwner,
        IMyDeploymentTarget
    {
        IEnumerable<IMyNode> Nodes { get; }
    }
}
