/*
 * A mixin for vertex containers, exposing sub-vertices, states and pseudostates as three separate
 * read-only sequences.
 */
using System.Collections.Generic;

using CYRIVEL.DataModels.MyUml.Uml2.StateMachines;

namespace CYRIVEL.DataModels.MyUml.Uml2.ICommonalities
{
    public interface IVertexOwner
    {
        IEnumerable<IMyVertex> SubVertexes { get; }
        IEnumerable<IMyState> SubStates { get; }
        IEnumerable<IMyPseudostate> SubPseudoStates { get; }
    }
}
