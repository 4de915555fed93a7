/*
 * A named region holding vertices, with read-only links to an owning state machine and state.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataModels.MyUml.Uml2.StateMachines
{
    public interface IMyRegion :
        IMyNamedElement,
        IVertexOwner
    {
        IMyStateMachine StateMachine { get; }
        IMyState State { get; }
    }
}
