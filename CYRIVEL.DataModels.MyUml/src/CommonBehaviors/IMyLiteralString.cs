namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    ///<summary>
    ///
    ///</summary>    
    public interface IMyLiteralString : IMyLiteralSpecification
    {

        ///<summary>
        ///
        ///</summary>
        [PropertyBagItem("Value", "")]
        string Value { get; set; }

    }
}
