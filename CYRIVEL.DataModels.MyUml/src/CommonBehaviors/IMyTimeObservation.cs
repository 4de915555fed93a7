using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    /// <summary>
    ///
    ///</summary>    
    public interface IMyTimeObservation : IMyObservation
    {
        /// <summary>
        /// 
        /// </summary>
        [PropertyBagItem("FirstEvent", "false")]
        bool FirstEvent { get; set; }

        /// <summary>
        /// 
        /// </summary>
        IMyNamedElement Event { get; set; }

    }
}
