using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    ///<summary>
    ///
    ///</summary>    
    public interface IMyDurationObservation : IMyObservation
    {

        ///<summary>
        ///
        ///</summary>
        [PropertyBagItem("First", "false")]
        bool First { get; set; }

        ///<summary>
        ///
        ///</summary>
        [PropertyBagItem("Second", "false")]
        bool Second { get; set; }

        ///<summary>
        ///
        ///</summary>
        IMyNamedElement FirstEvent { get; set; }

        ///<summary>
        ///
        ///</summary>
        IMyNamedElement SecondEvent { get; set; }

    }
}
