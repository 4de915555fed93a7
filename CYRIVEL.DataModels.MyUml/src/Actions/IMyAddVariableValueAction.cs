using CYRIVEL.DataModels.MyUml.StringConstants;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;

namespace CYRIVEL.DataModels.MyUml.Uml2.Actions
{
    public interface IMyAddVariableValueAction : IMyWriteVariableAction
    {
        /// <summary>
        ///     Tells a result property to replace all occurrences of equivalent values.
        /// </summary>
        [PropertyBagItem("IsReplaceAll", "false")]
        bool IsReplaceAll { get; set; }


        /// <summary>
        /// This is the pin that gives the insertion position for the added variable value.
        /// IsReplaceAll defaults to false.
        /// </summary>
        IMyInputPin InsertAt { get; set; }
    }
}
