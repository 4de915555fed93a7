/*
 * A combined interaction fragment whose operator is chosen from InteractionOperatorKind.
 */
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;


using CYRIVEL.DataModels.MyUml.Uml2.Interactions;

namespace CYRIVEL.DataModels.MyUml.Uml2.Interactions
{
    public enum InteractionOperatorKind
    {
        Alt,
        Opt,
        Break,
        Par,
        Loop,
        Critical,
        Neg,
        Assert,
        Strict,
        Seq,
        Ignore,
        Consider,
        Undefined
    }

    public interface IMyCombinedFragment:
        IMyInteractionFragment
    {
        /// <summary>
        /// The attribute text "Alt" names the first enum member, value 0, which is also
        /// default(InteractionOperatorKind).
        /// </summary>
        [PropertyBagItemAttribute("InteractionOperator", "Alt")]
        InteractionOperatorKind InteractionOperator { get; set; }
    }
}
