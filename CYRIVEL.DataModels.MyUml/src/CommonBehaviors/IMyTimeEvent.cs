/*
 * Declares a time event whose When value is a property-bag string defaulting to empty, while the
 * extension interface links the event to a property that supplies the time.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    /// <summary>
    ///
    ///</summary>    
    public interface IMyTimeEvent : IMyEvent, IMyTimeEventExt
    {
        /// <summary>
        ///
        ///</summary>
        [PropertyBagItem("When", "")]
        string When { get; set; }
    }

    public interface IMyTimeEventExt
    {
        /// <summary>
        /// 
        /// </summary>
        IMyProperty TimeProviderProperty { get; set; }
    }
}
