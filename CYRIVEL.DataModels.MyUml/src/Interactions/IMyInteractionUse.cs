/*
 * An interaction fragment that refers to another interaction. It carries arguments, actual gates,
 * and a return value with the property that receives it.
 */
using System.Collections.Generic;

namespace CYRIVEL.DataModels.MyUml.Uml2.Interactions
{
    using CYRIVEL.DataModels.MyUml.Uml2.Classes;
    using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
    using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

    public interface IMyInteractionUse :
        IMyInteractionFragment,
        IDiagramOwner
    {
        IMyInteraction RefersTo { get; set; }
        /// <summary>
        /// Arguments and gates are read-only, while RefersTo and both return members are settable.
        /// </summary>
        IEnumerable<IMyArgument> Arguments { get; }
        IEnumerable<IMyGate> ActualGates { get; }
        IMyValueSpecification ReturnValue { get; set; }
        IMyProperty ReturnValueRecipient { get; set; }
    }
}
