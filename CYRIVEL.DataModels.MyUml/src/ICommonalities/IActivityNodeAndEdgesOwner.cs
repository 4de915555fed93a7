/*
 * A mixin for containers of activity graphs, exposing their edges and nodes as separate read-only
 * sequences.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

using System.Collections.Generic;

namespace CYRIVEL.DataModels.MyUml.Uml2.ICommonalities
{
    public interface IActivityNodeAndEdgesOwner
    {
        IEnumerable<IMyActivityEdge> Edges { get; }
        IEnumerable<IMyActivityNode> Nodes { get; }
    }
}
