/*
 * A stereotype class owning diagrams, behaviors, triggers and operations, with tag lookup from
 * IMyStereotypeExt and a settable owning profile.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Profiles
{
    public interface IMyStereotype :
        IMyClass,
        IDiagramOwner,
        IBehaviorOwner,
        ITriggerOwner,
        IOperationOwner,
        IMyStereotypeExt
    {
        IMyProfile Profile { get; set; }
    }
}
