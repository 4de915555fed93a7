/*
 * Decision node with no members of its own. The owning activity and the filtered incoming and
 * outgoing edge lists come from the activity node base.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    internal class MyDecisionNode : MyActivityNode, IMyDecisionNode
    {
        public MyDecisionNode(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
    }
}
