namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
    ///<summary>
    ///
    ///</summary>    
    public interface IMyParameter : IMyTypedElement, IMyMultiplicityElement
    {
        /// <summary>
        /// Default value to be used when the parameter is not passed in the invocation.
        /// </summary>
        [PropertyBagItem("DefaultValue", "")]
        string DefaultValue { get; set; }

        /// <summary>
        /// 
        /// </summary>
        [PropertyBagItem("Direction", "In")]
        ParameterDirectionKinds Direction { get; set; }
    }
}
