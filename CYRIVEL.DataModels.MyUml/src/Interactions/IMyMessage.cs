/*
 * A named message whose sort, signature, string arguments and connector are all settable. Its
 * result-property link comes from IMyMessageExt.
 */
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.Components;
using CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

using System.Collections.Generic;

namespace CYRIVEL.DataModels.MyUml.Uml2.Interactions
{
    public enum MessageSorts
    {
        SynchCall,
        AsynchCall,
        AsynchSignal,
        CreateMessage,
        DeleteMessage,
        Reply,
        UnspecifiedMessage
    }

    public interface IMyMessage :
        IMyMessageExt,
        IMyNamedElement
    {
        /// <summary>
        /// The attribute text "AsynchCall" names the second member, value 1, not SynchCall, which
        /// is 0.
        /// </summary>
        [PropertyBagItemAttribute("MessageSort", "AsynchCall")]
        MessageSorts MessageSort { get; set; }
        IMyNamedElement Signature { get; set; }
        IEnumerable<string> Arguments { get; set; }
        IMyConnector Connector { get; set; }
    }
}
