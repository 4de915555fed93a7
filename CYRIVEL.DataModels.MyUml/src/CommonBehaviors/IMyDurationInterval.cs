using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    ///<summary>
    ///
    ///</summary>    
    public interface IMyDurationInterval : IMyInterval
    {

        ///<summary>
        ///
        ///</summary>
        IMyDuration Min { get; set; }

        ///<summary>
        ///
        ///</summary>
        IMyDuration Max { get; set; }

    }
}
