namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    ///<summary>
    ///
    ///</summary>    
    public interface IMyOpaqueExpression : IMyValueSpecification
    {
        ///<summary>
        ///
        ///</summary>
        [PropertyBagItem("Body", "")]
        string Body { get; set; }

        ///<summary>
        ///
        ///</summary>
        [PropertyBagItem("Language", "")]
        string Language { get; set; }

    }
}
