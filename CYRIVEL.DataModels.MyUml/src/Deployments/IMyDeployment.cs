/*
 * A deployment dependency that is also a directable connection, tying deployed artifacts to a
 * settable location.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

using System.Collections.Generic;

namespace CYRIVEL.DataModels.MyUml.Uml2.Deployments
{
    public interface IMyDeployment :
        IMyDependency,
        IConnection,
        IDirectable
    {
        IEnumerable<IMyArtifact> DeployedArtifacts { get; }
        IMyDeploymentTarget Location { get; set; }
        /// <summary>
        /// Returns a single specification, not a sequence, and has no setter.
        /// </summary>
        IMyDeploymentSpecification Configurations { get; }
    }
}
