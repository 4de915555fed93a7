/*
 * Base for activity nodes. It finds the owning activity through the ancestor chain and narrows the
 * inherited edge lists to activity edges only.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    internal class MyActivityNode : MyNamedElement, IMyActivityNode
    {
        public MyActivityNode(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        public IMyActivity Activity => RecursiveQueries.GetFirstAncestorOfType<IMyActivity>(this);

        /// <summary>
        /// The base member is hidden with new and filtered by OfType, which drops other connection
        /// kinds. Code holding the node through a base type still gets the unfiltered list.
        /// </summary>
        public new IEnumerable<IMyActivityEdge> Outgoings => base.Outgoings.OfType<IMyActivityEdge>();

        public new IEnumerable<IMyActivityEdge> Incomings => base.Incomings.OfType<IMyActivityEdge>();
    }
}
