/*
 * Marks an activity's final node. It adds no members, so the owning activity and the filtered edge
 * lists come from the node base.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    internal class MyActivityFinalNode : MyActivityNode, IMyActivityFinalNode
    {
        public MyActivityFinalNode(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }
    }
}
