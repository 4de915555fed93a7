using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    ///<summary>
    ///
    ///</summary>    
    public interface IMyIntervalConstraint: IMyConstraint
    {

        ///<summary>
        ///
        ///</summary>
        IMyInterval Specification { get; set; }
    }
}
