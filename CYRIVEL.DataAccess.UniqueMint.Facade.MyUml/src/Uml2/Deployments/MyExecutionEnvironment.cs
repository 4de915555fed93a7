/*
 * Wraps an intermediate model object as an execution environment, a node subtype that adds no
 * members to what it inherits from the node class.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;
namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Deployments
{
    internal class MyExecutionEnvironment : MyNode, IMyExecutionEnvironment
    {
        public MyExecutionEnvironment(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }
    }
}
