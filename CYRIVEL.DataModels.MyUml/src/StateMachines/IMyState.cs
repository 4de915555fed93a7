/*
 * A state vertex with read-only entry, exit and do-activity behaviors and a settable submachine
 * reference.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.StateMachines
{
    public interface IMyState :
        IMyVertex,
        IMyStateExt
    {
        IMyBehavior Entry { get; }
        IMyBehavior Exit { get; }
        IMyBehavior DoActivity { get; }
        IMyStateMachine SubMachine { get; set; }
    }
}
