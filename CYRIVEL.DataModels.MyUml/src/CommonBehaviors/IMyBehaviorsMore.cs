/*
 * Fills out the behaviour, state machine, interaction, use case, component and deployment
 * hierarchies with interfaces that mostly just combine bases. IMyLifeline alone declares a member;
 * the rest have empty bodies, so their meaning rests entirely on what they extend.
 */
using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;
using CYRIVEL.DataModels.MyUml.Uml2.StateMachines;
using CYRIVEL.DataModels.MyUml.Uml2.Templates;
using CYRIVEL.DataModels.MyUml.Uml2.UseCase;
using CYRIVEL.DataModels.MyUml.Uml2.Components;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;

namespace CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors
{
    public interface IMyEvent : IMyNamedElement
    {
    }

    public interface IMyObservation : IMyNamedElement
    {
    }

    public interface IMySignal : IMyClassifier
    {
    }

    public interface IMyFunctionBehavior : IMyOpaqueBehavior
    {
    }

    public interface IMyLiteralSpecification : IMyValueSpecification
    {
    }
}

namespace CYRIVEL.DataModels.MyUml.Uml2.StateMachines
{
    /// <summary>
    /// A state machine combines three bases, so an implementation must meet IMyBehavior,
    /// IRegionOwner and IVertexOwner at once.
    /// </summary>
    public interface IMyStateMachine : IMyBehavior, IRegionOwner, IVertexOwner
    {
    }

    public interface IMyFinalState : IMyState
    {
    }
}

namespace CYRIVEL.DataModels.MyUml.Uml2.Interactions
{
    public interface IMyInteraction : IMyBehavior
    {
    }

    public interface IMyInteractionFragment : IMyNamedElement
    {
    }

    public interface IMyContinuation : IMyInteractionFragment
    {
    }

    public interface IMyMessageEnd : IMyNamedElement
    {
    }

    public interface IMyGate : IMyMessageEnd
    {
    }

    /// <summary>
    /// Represents is typed IMyNamedElement, so a lifeline can point at any named element, including
    /// another lifeline or a gate, since both extend that interface here.
    /// </summary>
    public interface IMyLifeline : IMyNamedElement
    {
        /// <summary>
        /// The element the lifeline stands for.
        /// </summary>
        IMyNamedElement Represents { get; set; }
    }

    public interface IMyMessageOccurrenceSpecification : IMyOccurrenceSpecification
    {
    }

    /// <summary>
    /// IMyDestructionOccurrenceSpecification extends IMyMessageOccurrenceSpecification, so it is
    /// accepted wherever a message occurrence specification or a plain occurrence specification is
    /// expected.
    /// </summary>
    public interface IMyDestructionOccurrenceSpecification : IMyMessageOccurrenceSpecification
    {
    }
}

namespace CYRIVEL.DataModels.MyUml.Uml2.UseCase
{
    public interface IMyActor : IMyBehavioredClassifier
    {
    }
}

namespace CYRIVEL.DataModels.MyUml.Uml2.Components
{
    /// <summary>
    /// A component is a class with IMyComponentExt added, so anything that takes IMyClass also
    /// takes a component.
    /// </summary>
    public interface IMyComponent : IMyClass, IMyComponentExt
    {
    }
}

namespace CYRIVEL.DataModels.MyUml.Uml2.Deployments
{
    public interface IMyDeployedArtifact : IMyNamedElement
    {
    }

    public interface IMyDevice : IMyNode
    {
    }

    public interface IMyExecutionEnvironment : IMyNode
    {
    }

    public interface IMyCommunicationPath : IMyAssociation
    {
    }
}
