using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    ///<summary>
    /// Non-generative MyUml2 event: modification of a property. The change event is basically composed on an attribute
    /// and an expression.
    ///</summary>    
    public interface IMyChangeEvent : IMyEvent, IMyChangeEventExt
    {

        ///<summary>
        /// Its just a boolean expression string. In its very basic implementation it may denote as simple as "x=y" or
        /// as complicated as an array of expressions together with AND and OR operations. We leave all this to be
        /// specified by the host languages. The change event is fired as soon as expression becomes true.
        ///</summary>
        [PropertyBagItem("ChangeExpression", "")]
        string ChangeExpression { get; set; }
    }

    /// <summary>
    /// Extension contract carrying the property whose change is watched; it is kept outside the UML
    /// change event contract.
    /// </summary>
    public interface IMyChangeEventExt
    {
        /// <summary>
        /// 
        /// </summary>
        IMyProperty MonitoredProperty { get; set; }
    }
}
