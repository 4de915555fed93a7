/*
 * Maps an intermediate object read from an Ea model to one AllUmlTypes value, using one large
 * switch on its AllEaTypes value, and offers a builder extension that records the result.
 * ToUmlType passes the builder to ResolveUmlType as a read-only object, then stores the answer on
 * the builder's MetaInfo and returns it. Most cases map one Ea type straight to one UML type. A
 * few cases look further: at a stereotype fetched through the model reader, at an info tag on
 * MetaInfo, or at whether the model reader reports an owner. The class also exposes a static table
 * of nine string triples, built when the type is first initialized.
 */
using App.Resources;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;
using CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataAccess.UniqueMint.ModelReaders;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml.Uml2;
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
	/// <summary>
	/// Static holder for extension methods on intermediate objects and builders; its only state is
	/// the ActionPropertiesToTaggedValues array below.
	/// </summary>
	public static class MyUmlTypeProvider
	{
		/// <summary>
		/// Get the type and store it.
		/// </summary>
		internal static AllUmlTypes ToUmlType(this IntermediateObjectBuilder builder, IModelReader modelReader, ModelReaderBase modelReaderBase)
		{
			// Resolution runs against the read-only view, so choosing the type reads the object
			// and changes nothing. Only the next line writes, by recording the chosen value on the
			// builder's MetaInfo. The value returned is the same one that was stored, so a caller
			// can use it at once without reading MetaInfo back. Undefined is stored and returned
			// like any other result.
			AllUmlTypes umlType = ResolveUmlType((IReadOnlyIntermediateObject)builder, modelReader, modelReaderBase);
			builder.MetaInfo.SetUmlType(umlType);
			return umlType;
		}

		/// <summary>
		/// Define the MyUML type that fits to a read intermediate object.
		/// </summary>
		internal static AllUmlTypes ResolveUmlType(this IReadOnlyIntermediateObject intermediateObject, IModelReader modelReader, ModelReaderBase modelReaderBase)
		{
			// Undefined is the starting value and also the result for any AllEaTypes value the
			// switch has no case for, because the switch has no default branch. MetaInfo is read
			// only by the Group and Collaboration cases, and modelReader only by the StateNode,
			// Boundary and EmbeddedElement cases.
			var umlType = AllUmlTypes.Undefined;
			var metaInfo = intermediateObject.MetaInfo;
			var eaType = intermediateObject.GetEaType();
			switch (eaType)
			{
				case AllEaTypes.Activity:
				{
					umlType = AllUmlTypes.Activity;
					break;
				}
				case AllEaTypes.StateNode:
				{
					// The stereotype is fetched with the same key as in the Boundary case, so both
					// cases read it the same way. The comparisons below use string ==, which is
					// ordinal and case-sensitive: a stereotype that differs from a decoded text
					// only in letter case matches no branch and falls to the Action default.
					var stereotype = intermediateObject.FindValueInReferencedObjects(StringDecoder.Text27(), string.Empty, modelReader);
					// The branches are tried top to bottom and the first match wins, so their
					// order matters only if two decoded texts were ever equal. The order does not
					// follow the text numbering (Text76 and Text78 come before Text75, Text83
					// before Text82), so keep each text paired with its own result when editing.
					// Several results are also reached from other Ea types: LocalModelElement
					// comes from Collaboration as well, and ActivityParameterNode comes from both.
					if (stereotype == StringDecoder.Text63())
					{
						umlType = AllUmlTypes.ActivityPartition;
					}
					else if (stereotype == StringDecoder.Text64())
					{
						umlType = AllUmlTypes.ActivityParameterNode;
					}
					else if (stereotype == StringDecoder.Text65())
					{
						umlType = AllUmlTypes.ActivityFinalNode;
					}
					else if (stereotype == StringDecoder.Text66())
					{
						umlType = AllUmlTypes.DDSubmachineState;
					}
					else if (stereotype == StringDecoder.Text67())
					{
						umlType = AllUmlTypes.FlowFinalNode;
					}
					else if (stereotype == StringDecoder.Text68())
					{
						umlType = AllUmlTypes.DataSource;
					}
					else if (stereotype == StringDecoder.Text69())
					{
						umlType = AllUmlTypes.Continuation;
					}
					else if (stereotype == StringDecoder.Text70())
					{
						umlType = AllUmlTypes.DataSink;
					}
					else if (stereotype == StringDecoder.Text71())
					{
						umlType = AllUmlTypes.SendSignalAction;
					}
					else if (stereotype == StringDecoder.Text72())
					{
						umlType = AllUmlTypes.AnalysisActivity;
					}
					else if (stereotype == StringDecoder.Text73())
					{
						umlType = AllUmlTypes.CreateObjectAction;
					}
					else if (stereotype == StringDecoder.Text74())
					{
						umlType = AllUmlTypes.DataStoreReference;
					}
					else if (stereotype == StringDecoder.Text76())
					{
						umlType = AllUmlTypes.DesignActivity;
					}
					else if (stereotype == StringDecoder.Text78())
					{
						umlType = AllUmlTypes.ExpansionRegion;
					}
					else if (stereotype == StringDecoder.Text75())
					{
						umlType = AllUmlTypes.Join;
					}
					else if (stereotype == StringDecoder.Text77())
					{
						umlType = AllUmlTypes.FlowInputAnchor;
					}
					else if (stereotype == StringDecoder.Text79())
					{
						umlType = AllUmlTypes.AnalysisEvent;
					}
					else if (stereotype == StringDecoder.Text80())
					{
						umlType = AllUmlTypes.AuxFinal;
					}
					else if (stereotype == StringDecoder.Text81())
					{
						umlType = AllUmlTypes.AuxInitial;
					}
					else if (stereotype == StringDecoder.Text83())
					{
						umlType = AllUmlTypes.JunctionPseudoState;
					}
					else if (stereotype == StringDecoder.Text82())
					{
						umlType = AllUmlTypes.TerminateProcess;
					}
					else if (stereotype == StringDecoder.Text84())
					{
						umlType = AllUmlTypes.MetamodelCommandAction;
					}
					else if (stereotype == StringDecoder.Text85())
					{
						umlType = AllUmlTypes.ReceiveSignalAction;
					}
					else if (stereotype == StringDecoder.Text86())
					{
						umlType = AllUmlTypes.AcceptEventAction;
					}
					else if (stereotype == StringDecoder.Text87())
					{
						umlType = AllUmlTypes.VariableLookupAction;
					}
					else if (stereotype == StringDecoder.Text88())
					{
						umlType = AllUmlTypes.AsynchronousStateInvocation;
					}
					else if (stereotype == StringDecoder.Text89())
					{
						umlType = AllUmlTypes.AsynchronousMetaOperation;
					}
					else if (stereotype == StringDecoder.Text90())
					{
						umlType = AllUmlTypes.MetaSignalDispatcher;
					}
					else if (stereotype == StringDecoder.Text91())
					{
						umlType = AllUmlTypes.HumanTask;
					}
					else if (stereotype == StringDecoder.Text92())
					{
						umlType = AllUmlTypes.ReclassificationAction;
					}
					else if (stereotype == StringDecoder.Text93())
					{
						umlType = AllUmlTypes.DeepShallowIntialState;
					}
					else if (stereotype == StringDecoder.Text94())
					{
						umlType = AllUmlTypes.LocalModelElement;
					}
					else if (stereotype == StringDecoder.Text95())
					{
						umlType = AllUmlTypes.PreLookaheadState;
					}
					else if (stereotype == StringDecoder.Text96())
					{
						umlType = AllUmlTypes.StructuredActivityNode;
					}
					else if (stereotype == StringDecoder.Text97())
					{
						umlType = AllUmlTypes.PeriodicalTrigger;
					}
					else if (stereotype == StringDecoder.Text98())
					{
						umlType = AllUmlTypes.BindropAction;
					}
					else if (stereotype == StringDecoder.Text99())
					{
						umlType = AllUmlTypes.OpaqueAction;
					}
					else if (stereotype == StringDecoder.Text100())
					{
						umlType = AllUmlTypes.ClauseInputAnchor;
					}
					else if (stereotype == StringDecoder.Text101())
					{
						umlType = AllUmlTypes.UsageTouchpoint;
					}
					else if (stereotype == StringDecoder.Text102())
					{
						umlType = AllUmlTypes.StatementInputAnchor;
					}
					else if (stereotype == StringDecoder.Text103())
					{
						umlType = AllUmlTypes.Action;
					}
					else if (stereotype == StringDecoder.Text104())
					{
						umlType = AllUmlTypes.MetamodelSignalNode;
					}
					else if (stereotype == StringDecoder.Text105())
					{
						umlType = AllUmlTypes.TimeoutAlternative;
					}
					else
					{
						umlType = AllUmlTypes.Action;
					}

					break;
				}
				case AllEaTypes.Boundary:
				{
					// Boundary is the default here, and only an exact match with Text106 turns it
					// into BusinessProcessInterface. For example, a Boundary whose stereotype
					// equals Text106 yields BusinessProcessInterface, and any other stereotype
					// keeps Boundary.
					umlType = AllUmlTypes.Boundary;
					var stereotype = intermediateObject.FindValueInReferencedObjects(StringDecoder.Text27(), string.Empty, modelReader);
					if (stereotype == StringDecoder.Text106())
					{
						umlType = AllUmlTypes.BusinessProcessInterface;
					}

					break;
				}
				case AllEaTypes.Class:
				{
					umlType = AllUmlTypes.Class;
					break;
				}
				case AllEaTypes.Fragment:
				{
					umlType = AllUmlTypes.InteractionFragment;
					break;
				}
				case AllEaTypes.CombinedFragment:
				{
					umlType = AllUmlTypes.CombinedFragment;
					break;
				}
				case AllEaTypes.ComponentRole:
				{
					umlType = AllUmlTypes.ComponentRole;
					break;
				}
				case AllEaTypes.Node:
				{
					umlType = AllUmlTypes.Node;
					break;
				}
				case AllEaTypes.DecisionNode:
				{
					umlType = AllUmlTypes.DecisionNode;
					break;
				}
				case AllEaTypes.Object:
				{
					// Object, ObjectNode, ObjectInstance and InstanceValue all map to
					// InstanceSpecification. The mapping is many-to-one, so the UML type alone
					// cannot tell which Ea type an element started as.
					umlType = AllUmlTypes.InstanceSpecification;
					break;
				}
				case AllEaTypes.UseCase:
				{
					umlType = AllUmlTypes.UseCase;
					break;
				}
				case AllEaTypes.Note:
				{
					// Note, Constraint, Annotation and NoteOld all become Comment.
					umlType = AllUmlTypes.Comment;
					break;
				}
				case AllEaTypes.ObjectNode:
				{
					umlType = AllUmlTypes.InstanceSpecification;
					break;
				}
				case AllEaTypes.Decision:
				{
					umlType = AllUmlTypes.InteractionConstraint;
					break;
				}
				case AllEaTypes.Vertical:
				{
					// Vertical, Horizontal, DashedLine, Line and Separator all collapse to
					// BoardLine.
					umlType = AllUmlTypes.BoardLine;
					break;
				}
				case AllEaTypes.Actor:
				{
					umlType = AllUmlTypes.Actor;
					break;
				}
				case AllEaTypes.Launcher:
				{
					// DataStore is the shared result for many unrelated Ea types, among them
					// Launcher, OOSLib_Concept, TestCase, UseCaseSystemBoundary, Screen,
					// GuiElement, Risk, Issue and Change. Code that needs to tell these apart must
					// still look at the Ea type.
					umlType = AllUmlTypes.DataStore;
					break;
				}
				case AllEaTypes.Text:
				{
					umlType = AllUmlTypes.Text;
					break;
				}
				case AllEaTypes.TextOld:
				{
					umlType = AllUmlTypes.Text;
					break;
				}
				case AllEaTypes.Interface:
				{
					umlType = AllUmlTypes.Interface;
					break;
				}
				case AllEaTypes.Component:
				{
					umlType = AllUmlTypes.Component;
					break;
				}
				case AllEaTypes.Artifact:
				{
					umlType = AllUmlTypes.Artifact;
					break;
				}
				case AllEaTypes.Model:
				{
					umlType = AllUmlTypes.Model;
					break;
				}
				case AllEaTypes.ObjectInstance:
				{
					umlType = AllUmlTypes.InstanceSpecification;
					break;
				}
				case AllEaTypes.Swimlane:
				{
					umlType = AllUmlTypes.Swimlane;
					break;
				}
				case AllEaTypes.Constraint:
				{
					umlType = AllUmlTypes.Comment;
					break;
				}
				case AllEaTypes.Horizontal:
				{
					umlType = AllUmlTypes.BoardLine;
					break;
				}
				case AllEaTypes.Group:
				{
					// The tag value is compared with five decoded texts. A Group whose tag equals
					// any one of them becomes InteractionConstraint. For example, a tag equal to
					// Text109 gives InteractionConstraint, while any other value gives Package.
					var boundaryType = metaInfo.GetInfoTag(StringDecoder.Text107());
					if (boundaryType == StringDecoder.Text61() || boundaryType == StringDecoder.Text108() || boundaryType == StringDecoder.Text109() || boundaryType == StringDecoder.Text110() || boundaryType == StringDecoder.Text111())
					{
						umlType = AllUmlTypes.InteractionConstraint;
					}
					else
					{
						umlType = AllUmlTypes.Package;
					}

					break;
				}
				case AllEaTypes.DashedLine:
				{
					umlType = AllUmlTypes.BoardLine;
					break;
				}
				case AllEaTypes.Enumeration:
				{
					umlType = AllUmlTypes.Enumeration;
					break;
				}
				case AllEaTypes.Realisation:
				{
					umlType = AllUmlTypes.Realization;
					break;
				}
				case AllEaTypes.Requirement:
				{
					umlType = AllUmlTypes.Requirement;
					break;
				}
				case AllEaTypes.Stereotype:
				{
					umlType = AllUmlTypes.Stereotype;
					break;
				}
				case AllEaTypes.OOSLib_Concept:
				{
					umlType = AllUmlTypes.DataStore;
					break;
				}
				case AllEaTypes.Annotation:
				{
					umlType = AllUmlTypes.Comment;
					break;
				}
				case AllEaTypes.Port:
				{
					// Port, ActionPin, ExpansionNode and ActivityParameter all become
					// StandardPort.
					umlType = AllUmlTypes.StandardPort;
					break;
				}
				case AllEaTypes.ProvidedInterface:
				{
					umlType = AllUmlTypes.MyInterface;
					break;
				}
				case AllEaTypes.RequiredInterface:
				{
					umlType = AllUmlTypes.MyInterfaceUse;
					break;
				}
				case AllEaTypes.PatternPartition:
				{
					umlType = AllUmlTypes.PatternPartition;
					break;
				}
				case AllEaTypes.ControlFlow:
				{
					umlType = AllUmlTypes.ControlFlow;
					break;
				}
				case AllEaTypes.ObjectFlow:
				{
					umlType = AllUmlTypes.ObjectFlow;
					break;
				}
				case AllEaTypes.InformationFlow:
				{
					umlType = AllUmlTypes.InformationFlow;
					break;
				}
				case AllEaTypes.Interrupt:
				{
					umlType = AllUmlTypes.InterruptiveFlow;
					break;
				}
				case AllEaTypes.Line:
				{
					umlType = AllUmlTypes.BoardLine;
					break;
				}
				case AllEaTypes.TestCase:
				{
					umlType = AllUmlTypes.DataStore;
					break;
				}
				case AllEaTypes.Frame:
				{
					umlType = AllUmlTypes.StateInvocation;
					break;
				}
				case AllEaTypes.Collaboration:
				{
					// The checks run in order. Text35 gives LocalModelElement; Text113 or Text114
					// gives ActivityParameterNode; any other tag value gives Action, the same
					// fallback used for an unmatched StateNode stereotype.
					var collaborationType = metaInfo.GetInfoTag(StringDecoder.Text112());
					if (collaborationType == StringDecoder.Text35())
					{
						umlType = AllUmlTypes.LocalModelElement;
					}
					else if (collaborationType == StringDecoder.Text113() || collaborationType == StringDecoder.Text114())
					{
						umlType = AllUmlTypes.ActivityParameterNode;
					}
					else
					{
						umlType = AllUmlTypes.Action;
					}

					break;
				}
				case AllEaTypes.CollaborationOccurence:
				{
					umlType = AllUmlTypes.RealizationRole;
					break;
				}
				case AllEaTypes.FunctionPoint:
				{
					umlType = AllUmlTypes.DataFlowEvent;
					break;
				}
				case AllEaTypes.UseCaseSystemBoundary:
				{
					umlType = AllUmlTypes.DataStore;
					break;
				}
				case AllEaTypes.Part:
				{
					umlType = AllUmlTypes.Property;
					break;
				}
				case AllEaTypes.ExceptionHandler:
				{
					umlType = AllUmlTypes.ExceptionHandler;
					break;
				}
				case AllEaTypes.ActivityPartition:
				{
					umlType = AllUmlTypes.ActivityRegion;
					break;
				}
				case AllEaTypes.TestRelation:
				{
					umlType = AllUmlTypes.TestRelation;
					break;
				}
				case AllEaTypes.RFI:
				{
					umlType = AllUmlTypes.RequestForInformation;
					break;
				}
				case AllEaTypes.RFP:
				{
					umlType = AllUmlTypes.RequestForProposal;
					break;
				}
				case AllEaTypes.Delegation:
				{
					umlType = AllUmlTypes.EmitEventAction;
					break;
				}
				case AllEaTypes.Jump_reference:
				{
					// Jump_reference and JumpTarget both map to MetaOperationInvocation, so the
					// two ends cannot be told apart by UML type alone.
					umlType = AllUmlTypes.MetaOperationInvocation;
					break;
				}
				case AllEaTypes.CriticalSection:
				{
					umlType = AllUmlTypes.CriticalSectionSemaphore;
					break;
				}
				case AllEaTypes.SpecifyingLink:
				{
					umlType = AllUmlTypes.SpecifyingLink;
					break;
				}
				case AllEaTypes.Unknown_Association:
				{
					umlType = AllUmlTypes.Association;
					break;
				}
				case AllEaTypes.Screen:
				{
					umlType = AllUmlTypes.DataStore;
					break;
				}
				case AllEaTypes.ActionPin:
				{
					umlType = AllUmlTypes.StandardPort;
					break;
				}
				case AllEaTypes.Signal:
				{
					umlType = AllUmlTypes.Signal;
					break;
				}
				case AllEaTypes.Interaction:
				{
					umlType = AllUmlTypes.Interaction;
					break;
				}
				case AllEaTypes.State:
				{
					umlType = AllUmlTypes.State;
					break;
				}
				case AllEaTypes.StateMachine:
				{
					umlType = AllUmlTypes.StateMachine;
					break;
				}
				case AllEaTypes.EnumerationOld:
				{
					umlType = AllUmlTypes.Enumeration;
					break;
				}
				case AllEaTypes.Event:
				{
					umlType = AllUmlTypes.Event;
					break;
				}
				case AllEaTypes.Trigger:
				{
					umlType = AllUmlTypes.Trigger;
					break;
				}
				case AllEaTypes.GuiElement:
				{
					umlType = AllUmlTypes.DataStore;
					break;
				}
				case AllEaTypes.EntryPoint:
				{
					umlType = AllUmlTypes.EntryPoint;
					break;
				}
				case AllEaTypes.ExitPoint:
				{
					umlType = AllUmlTypes.ExitPoint;
					break;
				}
				case AllEaTypes.Synchronization:
				{
					umlType = AllUmlTypes.Synchronization;
					break;
				}
				case AllEaTypes.JumpTarget:
				{
					umlType = AllUmlTypes.MetaOperationInvocation;
					break;
				}
				case AllEaTypes.MergeNode:
				{
					umlType = AllUmlTypes.MergeNode;
					break;
				}
				case AllEaTypes.Separator:
				{
					umlType = AllUmlTypes.BoardLine;
					break;
				}
				case AllEaTypes.Embedded:
				{
					umlType = AllUmlTypes.EmbeddedElement;
					break;
				}
				case AllEaTypes.ExpansionNode:
				{
					umlType = AllUmlTypes.StandardPort;
					break;
				}
				case AllEaTypes.DeploymentSpecification:
				{
					umlType = AllUmlTypes.DeploymentSpecification;
					break;
				}
				case AllEaTypes.InformationItem:
				{
					umlType = AllUmlTypes.InformationItem;
					break;
				}
				case AllEaTypes.Device:
				{
					umlType = AllUmlTypes.Device;
					break;
				}
				case AllEaTypes.ExecutionEnvironment:
				{
					umlType = AllUmlTypes.ExecutionEnvironment;
					break;
				}
				case AllEaTypes.EmbeddedElement:
				{
					// The result depends on the model reader as well as on the object. An embedded
					// element for which GetOwner returns null for its Identifier becomes
					// RootElement, and one with any owner becomes EmbeddedElement. The same object
					// can therefore resolve differently with a different model reader.
					if (modelReader.GetOwner(intermediateObject.Identifier) == null)
					{
						umlType = AllUmlTypes.RootElement;
					}
					else
					{
						umlType = AllUmlTypes.EmbeddedElement;
					}

					break;
				}
				case AllEaTypes.Table:
				{
					umlType = AllUmlTypes.Table;
					break;
				}
				case AllEaTypes.View:
				{
					umlType = AllUmlTypes.View;
					break;
				}
				case AllEaTypes.Procedure:
				{
					umlType = AllUmlTypes.Procedure;
					break;
				}
				case AllEaTypes.SequenceReference:
				{
					// SequenceReference joins Decision, Guard, StateInvariant, DecisionOld,
					// InteractionOccurrence, InteractionOperand and some Group elements in
					// resolving to InteractionConstraint.
					umlType = AllUmlTypes.InteractionConstraint;
					break;
				}
				case AllEaTypes.ProcessingNode:
				{
					umlType = AllUmlTypes.Node;
					break;
				}
				case AllEaTypes.Process:
				{
					umlType = AllUmlTypes.Process;
					break;
				}
				case AllEaTypes.Goal:
				{
					umlType = AllUmlTypes.Goal;
					break;
				}
				case AllEaTypes.BusinessRule:
				{
					umlType = AllUmlTypes.BusinessRule;
					break;
				}
				case AllEaTypes.Risk:
				{
					umlType = AllUmlTypes.DataStore;
					break;
				}
				case AllEaTypes.Timer:
				{
					umlType = AllUmlTypes.Timer;
					break;
				}
				case AllEaTypes.Message:
				{
					umlType = AllUmlTypes.Message;
					break;
				}
				case AllEaTypes.Issue:
				{
					umlType = AllUmlTypes.DataStore;
					break;
				}
				case AllEaTypes.NoteOld:
				{
					umlType = AllUmlTypes.Comment;
					break;
				}
				case AllEaTypes.Rule:
				{
					umlType = AllUmlTypes.Rule;
					break;
				}
				case AllEaTypes.DiagramFrame:
				{
					umlType = AllUmlTypes.DiagramFrame;
					break;
				}
				case AllEaTypes.Constant:
				{
					umlType = AllUmlTypes.Constant;
					break;
				}
				case AllEaTypes.ChangeEvent:
				{
					umlType = AllUmlTypes.ChangeEvent;
					break;
				}
				case AllEaTypes.TimeEvent:
				{
					umlType = AllUmlTypes.TimeEvent;
					break;
				}
				case AllEaTypes.Region:
				{
					umlType = AllUmlTypes.Region;
					break;
				}
				case AllEaTypes.ShallowHistory:
				{
					umlType = AllUmlTypes.ShallowHistory;
					break;
				}
				case AllEaTypes.DeepHistory:
				{
					umlType = AllUmlTypes.DeepHistory;
					break;
				}
				case AllEaTypes.RFQ:
				{
					umlType = AllUmlTypes.RequestForQuotation;
					break;
				}
				case AllEaTypes.Lifeline:
				{
					umlType = AllUmlTypes.Lifeline;
					break;
				}
				case AllEaTypes.Change:
				{
					umlType = AllUmlTypes.DataStore;
					break;
				}
				case AllEaTypes.DiagramFrameOld:
				{
					umlType = AllUmlTypes.DiagramFrame;
					break;
				}
				case AllEaTypes.Gate:
				{
					umlType = AllUmlTypes.Gate;
					break;
				}
				case AllEaTypes.ExternalRequirement:
				{
					umlType = AllUmlTypes.Requirement;
					break;
				}
				case AllEaTypes.MessageEndpoint:
				{
					umlType = AllUmlTypes.MessageEndpoint;
					break;
				}
				// Diagram, Connect_Diagram and DiagramLink share one block, so all three become
				// DiagramReference.
				case AllEaTypes.Diagram:
				case AllEaTypes.Connect_Diagram:
				case AllEaTypes.DiagramLink:
				{
					umlType = AllUmlTypes.DiagramReference;
					break;
				}
				case AllEaTypes.InstanceValue:
				{
					umlType = AllUmlTypes.InstanceSpecification;
					break;
				}
				case AllEaTypes.ConnectionPoint:
				{
					umlType = AllUmlTypes.ConnectionPointReference;
					break;
				}
				// The nine use-case variants listed here all become a plain UseCase, like the
				// UseCase Ea type itself.
				case AllEaTypes.UseCaseModel:
				case AllEaTypes.Feature:
				case AllEaTypes.Scenario:
				case AllEaTypes.BusinessUseCase:
				case AllEaTypes.SystemUseCase:
				case AllEaTypes.Story:
				case AllEaTypes.Epic:
				case AllEaTypes.MisuseCase:
				case AllEaTypes.AbstractUseCase:
				{
					umlType = AllUmlTypes.UseCase;
					break;
				}
				// These display-text kinds become Text, as do Text, TextOld, TimingNote and Remark
				// elsewhere in the switch.
				case AllEaTypes.TextBox:
				case AllEaTypes.TextElement:
				case AllEaTypes.Label:
				case AllEaTypes.Caption:
				case AllEaTypes.Legend:
				case AllEaTypes.Heading:
				{
					umlType = AllUmlTypes.Text;
					break;
				}
				// Transition, ExceptionFlow and TransitionBend all become Transition.
				case AllEaTypes.Transition:
				case AllEaTypes.ExceptionFlow:
				case AllEaTypes.TransitionBend:
				{
					umlType = AllUmlTypes.Transition;
					break;
				}
				case AllEaTypes.ActivityParameter:
				{
					umlType = AllUmlTypes.StandardPort;
					break;
				}
				case AllEaTypes.Guard:
				case AllEaTypes.StateInvariant:
				{
					umlType = AllUmlTypes.InteractionConstraint;
					break;
				}
				case AllEaTypes.TimingNote:
				{
					umlType = AllUmlTypes.Text;
					break;
				}
				case AllEaTypes.Remark:
				{
					umlType = AllUmlTypes.Text;
					break;
				}
				case AllEaTypes.DecisionOld:
				{
					umlType = AllUmlTypes.InteractionConstraint;
					break;
				}
				case AllEaTypes.InteractionOccurrence:
				{
					umlType = AllUmlTypes.InteractionConstraint;
					break;
				}
				case AllEaTypes.InteractionOperand:
				{
					umlType = AllUmlTypes.InteractionConstraint;
					break;
				}
				case AllEaTypes.Image:
				{
					// Image, Hyperlink, Sequence_message, Bitmap and Unknown are given Undefined
					// on purpose. They end with the same value as an Ea type that has no case at
					// all, so callers cannot tell these two groups apart from the result.
					umlType = AllUmlTypes.Undefined;
					break;
				}
				case AllEaTypes.Hyperlink:
				{
					umlType = AllUmlTypes.Undefined;
					break;
				}
				case AllEaTypes.Sequence_message:
				{
					umlType = AllUmlTypes.Undefined;
					break;
				}
				case AllEaTypes.Bitmap:
				{
					umlType = AllUmlTypes.Undefined;
					break;
				}
				case AllEaTypes.Unknown:
				{
					umlType = AllUmlTypes.Undefined;
					break;
				}
			}

			// A single exit, whichever case was taken. Undefined comes back either from the
			// explicit cases above or from an Ea type with no case, and ToUmlType stores it like
			// any other value.
			return umlType;
		}


		/// <summary>
		/// Nine triples, each holding two decoded strings and a null third item. The array is built
		/// once, when the class is first initialized, so a failure inside StringDecoder here would
		/// surface as a TypeInitializationException on first use of the class. The field is public
		/// and not readonly, so any code can replace the reference or its elements, and readers see
		/// the latest assignment.
		/// </summary>
		public static Tuple<string, string, string>[] ActionPropertiesToTaggedValues = new[]
		{
			Tuple.Create(StringDecoder.Text115(),
					StringDecoder.Text116(),
					(string) null
			),
			Tuple.Create(StringDecoder.Text117(),
					StringDecoder.Text118(),
					(string) null),
			Tuple.Create(StringDecoder.Text119(),
					StringDecoder.Text120(),
					(string) null),
			Tuple.Create(StringDecoder.Text121(),
					StringDecoder.Text122(),
					(string) null),
			Tuple.Create(StringDecoder.Text123(),
					StringDecoder.Text124(),
					(string) null),
			Tuple.Create(StringDecoder.Text125(),
					StringDecoder.Text126(),
					(string) null),
			Tuple.Create(StringDecoder.Text127(),
					StringDecoder.Text128(),
					(string) null),
			Tuple.Create(StringDecoder.Text129(),
					StringDecoder.Text130(),
					(string) null),
			Tuple.Create(StringDecoder.Text131(),
					StringDecoder.Text132(),
					(string) null)
			,
		};
	}
}
