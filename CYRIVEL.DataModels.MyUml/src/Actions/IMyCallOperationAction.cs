/*
 * Declares a call action naming an operation and an input pin for its target.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.Actions
{
    public interface IMyCallOperationAction : IMyCallAction
    {
        IMyOperation Operation { get; set; }

        IMyInputPin Target { get; set; }
    }
}
