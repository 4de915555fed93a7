/*
 * Executable node that adds no members. Clauses hold such nodes as tests and bodies, and
 * everything else comes from the activity node base.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    internal class MyExecutableNode : MyActivityNode, IMyExecutableNode
    {
        public MyExecutableNode(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
    }
}
