using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    ///<summary>
    ///
    ///</summary>    
    public interface IMyTimeInterval : IMyInterval
    {

        ///<summary>
        ///
        ///</summary>
        IMyTimeExpression Min { get; set; }

        /// <summary>
        /// 
        /// </summary>
        IMyTimeExpression Max { get; set; }
    }
}
