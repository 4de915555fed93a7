/*
 * A named element that can receive deployments. It lists them, and the named elements deployed
 * onto it, as read-only sequences.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

using System.Collections.Generic;

namespace CYRIVEL.DataModels.MyUml.Uml2.Deployments
{
    public interface IMyDeploymentTarget :
        IMyNamedElement
    {
        IEnumerable<IMyDeployment> Deployments { get; }
        IEnumerable<IMyNamedElement> DeployedElements { get; }
    }
}
