using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    ///<summary>
    /// Class defining modal properties for a support technology. Additional properies may be defined
    /// for FIFO, Sticky, Capacity etc.
    ///</summary>    
    public interface IMyTrigger : IMyNamedElement
    {
        /// <summary>
        /// 
        /// </summary>
        IMyEvent Event { get; set; }
    }
}
