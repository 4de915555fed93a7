using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    ///<summary>
    ///
    ///</summary>    
    public interface IMyDurationConstraint : IMyIntervalConstraint
    {

        ///<summary>
        ///
        ///</summary>
        [PropertyBagItem("FirstEvent", "false")]
        bool FirstEvent { get; set; }

        ///<summary>
        ///
        ///</summary>
        [PropertyBagItem("SecondEvent", "false")]
        bool SecondEvent { get; set; }
    }
}
