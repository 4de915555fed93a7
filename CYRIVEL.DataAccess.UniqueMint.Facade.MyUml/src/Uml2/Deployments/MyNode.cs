/*
 * Node built on the class wrapper. It reads deployments and deployed elements from its
 * connections, the same way the deployment-target base does, and reads nested nodes from its owned
 * elements.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;
namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Deployments
{
    internal class MyNode : MyClass, IMyNode
    {
        public MyNode(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
        public IEnumerable<IMyDeployment> Deployments => Connections.OfType<IMyDeployment>();
        public IEnumerable<CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyNamedElement> DeployedElements => Connections.OfType<IMyDeployment>().SelectMany(x => x.DeployedArtifacts);
        /// <summary>
        /// Only directly owned nodes are returned; deeper nesting is not flattened.
        /// </summary>
        public IEnumerable<IMyNode> Nodes => OwnedElements.OfType<IMyNode>();
    }
}
