/*
 * Abstract named-element base for deployed artifacts. It declares no members of its own and only
 * forwards the intermediate object and factory to the named-element constructor.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;
namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Deployments
{
    internal abstract class MyDeployedArtifact : MyNamedElement, IMyDeployedArtifact
    {
        public MyDeployedArtifact(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
    }
}
