using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;

namespace CYRIVEL.DataModels.MyUml.Uml2.Actions
{
    /// <summary>
    /// An accept event action waits for one of its triggers to fire.
    /// </summary>
    public interface IMyAcceptEventAction : IMyAction
    {
        /// <summary>
        ///     Gets an enumeration of the triggers associated with this accept event action.
        /// </summary>
        System.Collections.Generic.IEnumerable<IMyTrigger> Triggers { get; }
    }

}
