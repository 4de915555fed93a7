using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    ///<summary>
    ///
    ///</summary>    
    public interface IMyInterval : IMyTypedElement
    {

        ///<summary>
        /// Simple expression.
        ///</summary>
        [PropertyBagItem("Min", "")]
        string Min { get; set; }

        ///<summary>
        /// Simple expression.
        ///</summary>
        [PropertyBagItem("Max", "")]
        string Max { get; set; }
    }
}
