using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataModels.MyUml.Uml2.Actions
{
    /// <summary>
    /// Behavior is the behavior this action invokes.
    /// </summary>
    public interface IMyCallBehaviorAction : IMyCallAction
    {
        /// <summary>
        ///     Get/set the behavior of this call behavior action.
        /// </summary>
        IMyBehavior Behavior { get; set; }
    }
}
