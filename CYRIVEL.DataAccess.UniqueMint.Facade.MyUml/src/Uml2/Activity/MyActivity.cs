/*
 * Exposes an activity as a behavior whose edges and nodes are not stored on the object. Instead,
 * each read computes them again with the shared element queries, passing in the activity itself.
 */
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    internal class MyActivity : MyBehavior, IMyActivity 
    {
        public MyActivity(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        public IEnumerable<IMyActivityEdge> Edges => ElementsQueries.GetActivityEdges(this);

        public IEnumerable<IMyActivityNode> Nodes => ElementsQueries.GetActivityNodes(this);
    }
}
