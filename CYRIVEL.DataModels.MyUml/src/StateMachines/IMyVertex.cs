using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.StateMachines
{
    /// <summary>
    /// Specifies the kind specialization of the transition taking into account the kind of source and target vertices it connects. 
    /// UML 2.5:
    /// local: Transition that does not exit a state boundary (the resulting configuration is that the State is still active and hence remains unchanged).
    /// external: Normal form transition.
    /// internal: Represents a local Transition that does not have another target than the containing State.
    /// </summary>
    public enum TransitionKind
    {
        /// <summary>
        /// External is first, so default(TransitionKind) is External, which matches the property
        /// bag default on IMyTransition.Kind.
        /// </summary>
        External,
        /// <summary>
        /// Both this kind and Local keep the state active, so an Internal transition targets only
        /// its containing state.
        /// </summary>
        Internal, 
        Local
    } // TransitionKind

    /// <summary>
    /// The semantics of PseudoStates is described in Appendix C of the UML Specification 2.3.
    /// </summary>
    public enum PseudoStateKinds
    {
        /// <summary>
        /// None is value zero, so default(PseudoStateKinds) means an ordinary vertex that is not a
        /// pseudostate.
        /// </summary>
        None,
        Initial, DeepHistory, ShallowHistory, Fork, Join, Junction, Choice, EntryPoint, ExitPoint, Terminate,
        Undefined
    } // PseudoStateKinds

    /// <summary>
    /// Vertex operates as an abstraction of a node in a State Machine graph. 
    /// It can be source and/or destination of any number of Transitions.
    /// </summary>
    public interface IMyVertex : IMyNamedElement, IMyNamedElementExt
                               , IConnectable
    {
        /// <summary>
        /// The state machine is read-only here, so the owning state machine is fixed outside this
        /// interface.
        /// </summary>
        IMyStateMachine StateMachine { get; }
        /// <summary>A redefinition of "source" in a "transition".</summary>
        IEnumerable<IMyTransition> Outgoings { get; }
        /// <summary>A redefinition of "target" in "transition".</summary>
        IEnumerable<IMyTransition> Incomings { get; }
    }

}
