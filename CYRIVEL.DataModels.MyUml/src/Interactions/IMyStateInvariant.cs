/*
 * An interaction fragment that pins a constraint, the invariant, to a single settable covered
 * lifeline.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Interactions
{
    public interface IMyStateInvariant :
        IMyInteractionFragment
    {
        IMyConstraint Invariant { get; set; }
        IMyLifeline Covered { get; set; }
    }
}
