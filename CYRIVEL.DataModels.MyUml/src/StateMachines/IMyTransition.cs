using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.StateMachines
{

    /// <summary>
    /// Represent a transition from a source to a target vertex
    /// </summary>
    public interface IMyTransition : IMyNamedElement, IConnection
                                   , IMyNamedElementExt, IConnectable
                                   , IMyTransitionExt
    {
        /// <summary>
        /// The default "External" comes from the property bag, so a transition with no stored kind
        /// reads as External; the string must match a TransitionKind member name.
        /// </summary>
        [PropertyBagItem("Kind", "External")]
        TransitionKind Kind { get; set; }
        /// <summary>
        /// Source and Target are settable separately, so a transition may briefly have only one end
        /// set while it is being connected.
        /// </summary>
        IMyVertex Source { get; set; }
        IMyVertex Target { get; set; }
        /// <summary>
        /// See Trigger class.
        /// </summary>
        IEnumerable<IMyTrigger> Triggers { get; }
        /// <summary>
        /// Added from IMyNamespace as applied to IMyTransition
        /// </summary>
        IMyNamedElement Behavior { get; set; }
    }

    /// <summary>Not UML. Added to MyUml.</summary>
    public interface IMyTransitionExt
    {

        /// <summary>Not UML. Added to MyUml. A guard expression that is attached to this transition.</summary>
        [PropertyBagItem("GuardExpression", "", Namespace = "MyUmlExt")]
        string GuardExpression { get; set; }
        /// <summary>
        /// UML has no such property
        /// </summary>
        [PropertyBagItem("HasBehaviorAsEffect", "false", Namespace = "MyUmlExt")]
        bool HasBehaviorAsEffect { get; set; }
    } // MyTransitionExt
   

}
