/*
 * An extension mixin for messages, holding the property assigned the message result.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;


namespace CYRIVEL.DataModels.MyUml.Uml2.Interactions
{
    public interface IMyMessageExt
    {
        IMyProperty PropertyAssignedToResult { get; set; }
    }
}
