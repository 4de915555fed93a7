/*
 * Base for activity groups. As with an activity, a group's edges and nodes are computed by the
 * shared element queries on each read, and the containing activity is the nearest ancestor of
 * activity type.
 */
using System;
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    internal abstract class MyActivityGroup : MyNamedElement, IMyActivityGroup
    {
        public MyActivityGroup(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }


        public IEnumerable<IMyActivityEdge> Edges => ElementsQueries.GetActivityEdges(this);

        public IEnumerable<IMyActivityNode> Nodes => ElementsQueries.GetActivityNodes(this);
        
        public IMyActivity InActivity
        {
            // Nothing is cached, so each read walks the ancestor chain again.
            get => RecursiveQueries.GetFirstAncestorOfType<IMyActivity>(this);
            set => throw new NotImplementedException("Remove from interface?");
        }
    }
}
