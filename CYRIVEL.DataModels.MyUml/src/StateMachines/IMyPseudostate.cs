/*
 * A pseudostate vertex whose PseudoStateKinds value is tagged with the key Kind and the text
 * "None".
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.StateMachines
{
    public interface IMyPseudostate :
        IMyVertex
    {
        [PropertyBagItemAttribute("Kind", "None")]
        PseudoStateKinds Kind { get; set; }
    }
}
