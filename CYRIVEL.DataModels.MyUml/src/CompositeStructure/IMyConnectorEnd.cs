/*
 * A connector end that is also a property, deployment target and connection end, linking a role
 * with a part that has a port.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure
{
    public interface IMyConnectorEnd :
        IMyProperty,
        IMyDeploymentTarget,
        IConnectionEnd
    {
        IMyConnectableElement Role { get; set; }
        IMyProperty PartWithPort { get; set; }
    }
}
