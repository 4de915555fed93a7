/*
 * Object node that decides whether it feeds into or out of its owning expansion region by
 * inspecting its first edges. The output side is simply the complement of the input side.
 */
using System;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity
{
    internal class MyExpansionNode : MyObjectNode, IMyExpansionNode
    {
        public MyExpansionNode(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        public IMyExpansionRegion RegionAsInput
        {
            get
            {
                // With no edges there is nothing to inspect, so the node counts as input. The
                // result is null when the owner is not an expansion region.
                if (!Incomings.Any() && !Outgoings.Any())
                { // No Edges. Shortcut ...
                    return Owner as IMyExpansionRegion;
                }
                // Expansion Node is input to region, if the value is not produced inside the region
                var incoming = Incomings.FirstOrDefault();
                if (incoming != null && !OwnerInternal.OwnedElementsUnordered.Contains(incoming.Source))
                {
                    return Owner as IMyExpansionRegion;
                }

                // Only the first incoming and the first outgoing edge are examined. An outgoing
                // edge whose target lies inside the owner also marks the node as input.
                var outgoing = Outgoings.FirstOrDefault();
                if (outgoing != null && OwnerInternal.OwnedElementsUnordered.Contains(outgoing.Target))
                {
                    return Owner as IMyExpansionRegion;
                }

                return null;
            }
            set { throw new NotImplementedException(); }
        }

        public IMyExpansionRegion RegionAsOutput
        {
            // This is also null when the owner is not an expansion region, so both properties can
            // be null for the same node.
            get
            {
                // Expansion Node is output of region, if it is not input to the region
                return (RegionAsInput != null) ? null : Owner as IMyExpansionRegion;
            }
            set { throw new NotImplementedException(); }
        }
    }
}
