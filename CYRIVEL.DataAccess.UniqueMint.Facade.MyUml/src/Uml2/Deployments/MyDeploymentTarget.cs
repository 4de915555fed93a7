/*
 * Abstract base for deployment targets. Its deployments are the deployment connections, and its
 * deployed elements are the artifacts of every one of those deployments, flattened into one
 * sequence.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;
namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Deployments
{
    internal abstract class MyDeploymentTarget : MyNamedElement, IMyDeploymentTarget
    {
        public MyDeploymentTarget(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        public IEnumerable<IMyDeployment> Deployments => Connections.OfType<IMyDeployment>();
        /// <summary>
        /// Both sequences are lazy LINQ queries and are re-read from the connections on every
        /// enumeration.
        /// </summary>
        public IEnumerable<IMyNamedElement> DeployedElements => Connections.OfType<IMyDeployment>().SelectMany(x => x.DeployedArtifacts);
    }
}
