using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    /// <summary>
    /// Copy of DurationConstraint but no FirstEvent and SecondEvent since they can be inferred from being or not the
    /// context of the constraint.
    /// </summary>
    public interface IMyTimeConstraint: IMyIntervalConstraint
    {
        /// <summary>
        /// Indicates wich event do not belong (outside) to the constrained element and it can be replaced
        /// by an instance of a time event or a global time property. Generally a method will be called after such
        /// event is generated.
        /// </summary>
        [PropertyBagItem("FirstEvent", "false")]
        bool FirstEvent { get; set; }

        /// <summary>
        /// 
        /// </summary>
        IMyTimeInterval Specification { get; set; }
    }
}
