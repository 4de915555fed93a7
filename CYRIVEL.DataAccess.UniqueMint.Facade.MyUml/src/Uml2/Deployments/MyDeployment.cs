/*
 * Views a dependency as a deployment: the dependency's supplier is the deployed artifact, and its
 * client is the deployment target.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;
namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Deployments
{
    internal class MyDeployment : MyDependency, IMyDeployment
    {
        public MyDeployment(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        /// <summary>
        /// Always a one-element sequence; when the supplier is not an artifact, that single entry
        /// is null.
        /// </summary>
        public IEnumerable<IMyArtifact> DeployedArtifacts => new IMyArtifact[] { Supplier as IMyArtifact };
        public IMyDeploymentTarget? Location { get => Client as IMyDeploymentTarget; set => Client = value; }
        public IMyDeploymentSpecification Configurations => null;
    }
}
