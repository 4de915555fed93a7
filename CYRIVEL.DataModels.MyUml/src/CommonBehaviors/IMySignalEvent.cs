using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    ///<summary>
    ///
    ///</summary>    
    public interface IMySignalEvent : IMyEvent
    {
        ///<summary>
        ///
        ///</summary>
        IMySignal Signal { get; set; }
    }
}
