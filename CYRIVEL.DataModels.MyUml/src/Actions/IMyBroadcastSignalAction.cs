/*
 * Declares a broadcast action carrying a settable signal beyond its invocation members.
 */
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataModels.MyUml.Uml2.Actions
{
    public interface IMyBroadcastSignalAction : IMyInvocationAction
    {
        // UML metaattribute
        IMySignal Signal { get; set; }
    }
}
