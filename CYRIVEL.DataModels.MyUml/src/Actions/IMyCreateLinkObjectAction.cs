/*
 * Declares a create-link-object action with a settable Result output pin.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataModels.MyUml.Uml2.Actions
{
    public interface IMyCreateLinkObjectAction : IMyCreateLinkAction
    {
        IMyOutputPin Result { get; set; }
    }
}
