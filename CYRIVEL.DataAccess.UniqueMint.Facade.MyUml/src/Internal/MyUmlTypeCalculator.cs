/*
 * Converts between three forms of a model element's kind: the facade interface type, the
 * implementation class behind that interface, and the AllUmlTypes enumeration value. A static
 * dictionary pairs each interface with its class. The type initializer compiles that dictionary
 * into a switch delegate that serves interface-to-class lookups, while the same dictionary is also
 * scanned directly to find which interface a live model object belongs to. Two hand-written
 * switches convert between enumeration values and interfaces, one for each direction, and several
 * kinds collapse onto a shared interface along the way. Creating an element goes kind, then
 * interface, then class; inspecting one goes object, then interface, then kind. The code shown
 * never writes to the dictionary after the type initializer fills it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.DiagramInterchange;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.ProfilesApplication;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Actions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Activity;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Components;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.CompositeStructure;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Deployments;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Profiles;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.StateMachines;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Templates;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.UseCase;
using CYRIVEL.DataModels.MyUml.DiagramInterchange;
using CYRIVEL.DataModels.MyUml.ProfilesApplication;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.Components;
using CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.InformationFlows;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;
using CYRIVEL.DataModels.MyUml.Uml2.Profiles;
using CYRIVEL.DataModels.MyUml.Uml2.StateMachines;
using CYRIVEL.DataModels.MyUml.Uml2.Templates;
using CYRIVEL.DataModels.MyUml.Uml2.UseCase;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.InformationFlows;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Internal {

    /// <summary>
    /// Static extension helpers that convert between facade interface types, their implementation
    /// classes, and AllUmlTypes values. The three conversions are not inverses of each other, so a
    /// round trip can change the kind; the notes on each method give the cases.
    /// </summary>
    internal static class MyUmlTypeCalculator {

        /// <summary>
        /// One entry per facade interface, keyed by the interface and holding the implementation
        /// class to create for it. A duplicate key makes the collection initializer throw while the
        /// type initializer runs, and every later use of this class then fails with
        /// TypeInitializationException. GetMyUmlInstanceType also scans these entries in order, so
        /// where an object can be an instance of more than one value type, the position of entries
        /// matters.
        /// </summary>
        private static readonly Dictionary<Type, Type> _interface2ImplementationTypeMapping = new Dictionary<Type, Type>{
            {typeof(IMyDiagram), typeof(MyDiagram)},
            {typeof(IMyDirectedRelationship), typeof(MyDirectedRelationship)},
            {typeof(IMyNamedElement), typeof(MyNamedElement)},
            {typeof(IMyGraphEdge), typeof(MyGraphEdge)},
            {typeof(IMyGraphNode), typeof(MyGraphNode)},
            {typeof(IMyAcceptEventAction), typeof(MyAcceptEventAction)},
            {typeof(IMyAction), typeof(MyAction)},
            {typeof(IMyAddStructuralFeatureValueAction), typeof(MyAddStructuralFeatureValueAction)},
            {typeof(IMyBroadcastSignalAction), typeof(MyBroadcastSignalAction)},
            {typeof(IMyCallBehaviorAction), typeof(MyCallBehaviorAction)},
            {typeof(IMyCallOperationAction), typeof(MyCallOperationAction)},
            {typeof(IMyCentralBufferNode), typeof(MyCentralBufferNode)},
            {typeof(IMyCreateObjectAction), typeof(MyCreateObjectAction)},
            {typeof(IMyDestroyLinkAction), typeof(MyDestroyLinkAction)},
            {typeof(IMyDestroyObjectAction), typeof(MyDestroyObjectAction)},
            {typeof(IMyOpaqueAction), typeof(MyOpaqueAction)},
            {typeof(IMySendSignalAction), typeof(MySendSignalAction)},
            {typeof(IMyStereotype), typeof(MyStereotype)},
            {typeof(IMyValueSpecificationAction), typeof(MyValueSpecificationAction)},
            {typeof(IMyWriteStructuralFeatureAction), typeof(MyWriteStructuralFeatureAction)},
            {typeof(IMyActionInputPin), typeof(MyActionInputPin)},
            {typeof(IMyActivity), typeof(MyActivity)},
            {typeof(IMyActivityNode), typeof(MyActivityNode)},
            {typeof(IMyActivityFinalNode), typeof(MyActivityFinalNode)},
            {typeof(IMyActivityParameterNode), typeof(MyActivityParameterNode)},
            {typeof(IMyActivityPartition), typeof(MyActivityPartition)},
            {typeof(IMyBehavioredClassifier), typeof(MyBehavioredClassifier)},
            {typeof(IMyClause), typeof(MyClause)},
            {typeof(IMyClassifier), typeof(MyClassifier)},
            {typeof(IMyCombinedFragment), typeof(MyCombinedFragment)},
            {typeof(IMyComment), typeof(MyComment)},
            {typeof(IMyConditionalNode), typeof(MyConditionalNode)},
            {typeof(IMyContinuation), typeof(MyContinuation)},
            {typeof(IMyControlFlow), typeof(MyControlFlow)},
            {typeof(IMyCreateLinkAction), typeof(MyCreateLinkAction)},
            {typeof(IMyCreateLinkObjectAction), typeof(MyCreateLinkObjectAction)},
            {typeof(IMyDataStoreNode), typeof(MyDataStoreNode)},
            {typeof(IMyDecisionNode), typeof(MyDecisionNode)},
            {typeof(IMyExecutableNode), typeof(MyExecutableNode)},
            {typeof(IMyExpansionNode), typeof(MyExpansionNode)},
            {typeof(IMyExpansionRegion), typeof(MyExpansionRegion)},
            {typeof(IMyExtensionPoint), typeof(MyExtensionPoint)},
            {typeof(IMyFinalNode), typeof(MyFinalNode)},
            {typeof(IMyFlowFinalNode), typeof(MyFlowFinalNode)},
            {typeof(IMyForkNode), typeof(MyForkNode)},
            {typeof(IMyInitialNode), typeof(MyInitialNode)},
            {typeof(IMyInformationFlow), typeof(MyInformationFlow)},
            {typeof(IMyInputPin), typeof(MyInputPin)},
            {typeof(IMyInstanceSpecification), typeof(MyInstanceSpecification)},
            {typeof(IMyInterruptibleActivityRegion), typeof(MyInterruptibleActivityRegion)},
            {typeof(IMyJoinNode), typeof(MyJoinNode)},
            {typeof(IMyLifeline), typeof(MyLifeline)},
            {typeof(IMyLoopNode), typeof(MyLoopNode)},
            {typeof(IMyMergeNode), typeof(MyMergeNode)},
            {typeof(IMyObjectFlow), typeof(MyObjectFlow)},
            {typeof(IMyObjectNode), typeof(MyObjectNode)},
            {typeof(IMyOutputPin), typeof(MyOutputPin)},
            {typeof(IMyPin), typeof(MyPin)},
            {typeof(IMySequenceNode), typeof(MySequenceNode)},
            {typeof(IMyStructuredActivityNode), typeof(MyStructuredActivityNode)},
            {typeof(IMyValuePin), typeof(MyValuePin)},
            {typeof(IMyAssociation), typeof(MyAssociation)},
            {typeof(IMyClass), typeof(MyClass)},
            {typeof(IMyConstraint), typeof(MyConstraint)},
            {typeof(IMyDependency), typeof(MyDependency)},
            {typeof(IMyGeneralization), typeof(MyGeneralization)},
            {typeof(IMyInterface), typeof(MyInterface)},
            {typeof(IMyModel), typeof(MyModel)},
            {typeof(IMyOperation), typeof(MyOperation)},
            {typeof(IMyPackage), typeof(MyPackage)},
            {typeof(IMyParameter), typeof(MyParameter)},
            {typeof(IMyProperty), typeof(MyProperty)},
            {typeof(IMyProfile), typeof(MyProfile)},
            {typeof(IMyRealization), typeof(MyRealization)},
            {typeof(IMyRelationship), typeof(MyRelationship)},
            {typeof(IMyBehavior), typeof(MyBehavior)},
            {typeof(IMyCallEvent), typeof(MyCallEvent)},
            {typeof(IMyChangeEvent), typeof(MyChangeEvent)},
            {typeof(IMyEvent), typeof(MyEvent)},
            {typeof(IMySignal), typeof(MySignal)},
            {typeof(IMySignalEvent), typeof(MySignalEvent)},
            {typeof(IMyStateInvariant), typeof(MyStateInvariant)},
            {typeof(IMyTemplateBinding), typeof(MyTemplateBinding)},
            {typeof(IMyTemplateParameter), typeof(MyTemplateParameter)},
            {typeof(IMyTemplateParameterSubstitution), typeof(MyTemplateParameterSubstitution)},
            {typeof(IMyTemplateSignature), typeof(MyTemplateSignature)},
            {typeof(IMyTimeEvent), typeof(MyTimeEvent)},
            {typeof(IMyTrigger), typeof(MyTrigger)},
            {typeof(IMyComponent), typeof(MyComponent)},
            {typeof(IMyConnector), typeof(MyConnector)},
            {typeof(IMyConnectorEnd), typeof(MyConnectorEnd)},
            {typeof(IMyPort), typeof(MyPort)},
            {typeof(IMyMessage), typeof(MyMessage)},
            {typeof(ITaggedValue), typeof(TaggedValue)},
            {typeof(IMyFinalState), typeof(MyFinalState)},
            {typeof(IMyPseudostate), typeof(MyPseudostate)},
            {typeof(IMyRegion), typeof(MyRegion)},
            {typeof(IMyState), typeof(MyState)},
            {typeof(IMyStateMachine), typeof(MyStateMachine)},
            {typeof(IMyTransition), typeof(MyTransition)},
            {typeof(IMyActor), typeof(MyActor)},
            {typeof(IMyUseCase), typeof(MyUseCase)},
            {typeof(IMyEnumeration), typeof(MyEnumeration)},
            {typeof(IMyAddVariableValueAction), typeof(MyAddVariableValueAction)},
            {typeof(IMyClearVariableAction), typeof(MyClearVariableAction)},
            {typeof(IMyReadVariableAction), typeof(MyReadVariableAction)},
            {typeof(IMyRemoveVariableValueAction), typeof(MyRemoveVariableValueAction)},
            {typeof(IMyWriteVariableAction), typeof(MyWriteVariableAction)},
            {typeof(IMyVariable), typeof(MyVariable)},
            {typeof(IMyInteraction), typeof(MyInteraction)},
            {typeof(IMyInteractionUse), typeof(MyInteractionUse)},
            {typeof(IMyAbstraction), typeof(MyAbstraction)},
            {typeof(IMyDataType), typeof(MyDataType)},
            {typeof(IMyPrimitiveType), typeof(MyPrimitiveType)},
            {typeof(IMyCollaboration), typeof(MyCollaboration)},
            {typeof(IMyCollaborationUse), typeof(MyCollaborationUse)},
            {typeof(IMyArtifact), typeof(MyArtifact)},
            {typeof(IMyDeployedArtifact), typeof(MyDeployedArtifact)},
            {typeof(IMyCommunicationPath), typeof(MyCommunicationPath)},
            {typeof(IMyDeployment), typeof(MyDeployment)},
            {typeof(IMyDevice), typeof(MyDevice)},
            {typeof(IMyExecutionEnvironment), typeof(MyExecutionEnvironment)},
            {typeof(IMyManifestation), typeof(MyManifestation)},
            {typeof(IMyNode), typeof(MyNode)},
            {typeof(IMyDeploymentSpecification), typeof(MyDeploymentSpecification)},
            {typeof(IMyComponentRealization), typeof(MyComponentRealization)},
            {typeof(IMyInclude), typeof(MyInclude)},
            {typeof(IMyInterfaceRealization), typeof(MyInterfaceRealization)},
            {typeof(IMySubstitution), typeof(MySubstitution)},
            {typeof(IMyUsage), typeof(MyUsage)},
            {typeof(IMyOpaqueBehavior), typeof(MyOpaqueBehavior)},
            {typeof(IMyClearStructuralFeatureAction), typeof(MyClearStructuralFeatureAction)},
            {typeof(IMyReadIsClassifiedObjectAction), typeof(MyReadIsClassifiedObjectAction)},
            {typeof(IMyReadSelfAction), typeof(MyReadSelfAction)},
            {typeof(IMyReadStructuralFeatureAction), typeof(MyReadStructuralFeatureAction)},
            {typeof(IMyRemoveStructuralFeatureValueAction), typeof(MyRemoveStructuralFeatureValueAction)},
            {typeof(IMyTestIdentityAction), typeof(MyTestIdentityAction)},
            {typeof(IMyDuration), typeof(MyDuration)},
            {typeof(IMyDurationConstraint), typeof(MyDurationConstraint)},
            {typeof(IMyDurationInterval), typeof(MyDurationInterval)},
            {typeof(IMyDurationObservation), typeof(MyDurationObservation)},
            {typeof(IMyInterval), typeof(MyInterval)},
            {typeof(IMyIntervalConstraint), typeof(MyIntervalConstraint)},
            {typeof(IMyTimeConstraint), typeof(MyTimeConstraint)},
            {typeof(IMyTimeExpression), typeof(MyTimeExpression)},
            {typeof(IMyTimeInterval), typeof(MyTimeInterval)},
            {typeof(IMyTimeObservation), typeof(MyTimeObservation)},
            {typeof(IMyDestructionOccurrenceSpecification), typeof(MyDestructionOccurrenceSpecification)},
            {typeof(IMyExecutionOccurrenceSpecification), typeof(MyExecutionOccurrenceSpecification)},
            {typeof(IMyExecutionSpecification), typeof(MyExecutionSpecification)},
            {typeof(IMyGate), typeof(MyGate)},
            {typeof(IMyGeneralOrdering), typeof(MyGeneralOrdering)},
            {typeof(IMyInteractionConstraint), typeof(MyInteractionConstraint)},
            {typeof(IMyMessageOccurrenceSpecification), typeof(MyMessageOccurrenceSpecification)},
            {typeof(IMyOccurrenceSpecification), typeof(MyOccurrenceSpecification)},
            {typeof(IMyExtend), typeof(MyExtend)},
            {typeof(IMyExtension), typeof(MyExtension)},
            {typeof(IMyExtensionEnd), typeof(MyExtensionEnd)},
            {typeof(IMyLiteralString), typeof(MyLiteralString)},
            {typeof(IMyOpaqueExpression), typeof(MyOpaqueExpression)},
            {typeof(IMyArgument), typeof(MyArgument)},
            {typeof(IMyFunctionBehavior), typeof(MyFunctionBehavior)},
        };
        
        /// <summary>
        /// This field must stay declared after the dictionary. Static field initializers run in
        /// textual order, so moving it above would pass null into GetFastTypeMapper and break the
        /// type initializer. Later changes to the dictionary are not seen here, because the switch
        /// is built once from the entries present at that moment.
        /// </summary>
        private static readonly Func<Type, Type> FastTypeMapper = GetFastTypeMapper(_interface2ImplementationTypeMapping);

        /// <summary>
        /// Compiles the dictionary into a single switch delegate over Type. Each lookup then runs
        /// compiled code instead of a dictionary lookup. The cost is paid once, at type
        /// initialization.
        /// </summary>
        private static Func<Type, Type> GetFastTypeMapper(Dictionary<Type, Type> typeMap) {
            // The single lambda parameter is the interface type to map.
            var t = Expression.Parameter(typeof(Type), "type");
            // The outer block and the switch are both declared with this type, so the compiled
            // lambda's body has exactly the result type Func<Type, Type> expects. The case bodies
            // are constants holding Type objects, and the default is a throwing block. Giving the
            // switch an explicit result type lets all of these agree on one type instead of
            // leaving it to be inferred from the first case body.
            var retType = typeof(Type);
            // Each case tests the incoming Type by equality against one key constant and yields
            // that key's implementation constant. Only an exact key matches: a derived interface,
            // or an implementation class passed by mistake, falls to the default. The default
            // throws a plain Exception with no message. The trailing Expression.Default exists
            // only so the default block has the Type result the switch requires; it is never
            // reached. Null input matches no case and also throws.
            var block = Expression.Block(retType, Expression.Switch(retType, t,
                        Expression.Block(retType, Expression.Throw(Expression.New(typeof(Exception).GetConstructor(Type.EmptyTypes))), Expression.Default(retType)),
                        null, typeMap.Select(tuple => Expression.SwitchCase(Expression.Constant(tuple.Value), Expression.Constant(tuple.Key))).ToArray()));
            // Compile is called once, from the static initializer, not per lookup.
            return Expression.Lambda<Func<Type, Type>>(block, t).Compile();
        }

        /// <summary>
        /// Maps a facade interface, for example typeof(IMyClass), to its implementation class, here
        /// MyClass. The argument must be exactly a key of the mapping. Any other type, null
        /// included, throws Exception rather than returning null.
        /// </summary>
        internal static Type GetMyUmlImplementationType(this Type interfaceType) => FastTypeMapper(interfaceType);

        /// <summary>
        /// Finds the interface key whose implementation class the object is an instance of. This is
        /// a linear scan over all entries on every call, and the first match in enumeration order
        /// wins. If one implementation class derives from another listed one, the earlier entry
        /// decides the result. An object matching no entry, or a null object (IsInstanceOfType
        /// returns false for null), makes First throw InvalidOperationException.
        /// </summary>
        internal static Type GetMyUmlInstanceType(this IModelObject modelObject)=>
            _interface2ImplementationTypeMapping
            .Where(t => t.Value.IsInstanceOfType(modelObject))
            .Select(r => r.Key)
            .First();


        /// <summary>
        /// Maps an element kind to the facade interface used for it. Several kinds share one
        /// interface, so this is not a one-to-one mapping. Feeding the result to GetMyUmlType does
        /// not always give back the same kind: EnumerationLiteral comes back as Property,
        /// ElementImport as ProtocolConformance, and InformationItem stays InformationItem only
        /// because IMyClassifier is mapped back to it.
        /// </summary>
        internal static Type GetMyUmlInterfaceType(this AllUmlTypes umlType) {
            // The switch tests the enumeration value directly, so which branch is taken depends
            // only on the value passed in. For most kinds the interface returned here has a
            // matching branch in GetMyUmlType, which gives back the same kind. The kinds that come
            // back differently are marked at their cases below. A value that matches no label
            // falls to the default branch at the end.
            switch (umlType) {
                // Association goes to IMyAssociation. GetMyUmlType maps IMyAssociation back to
                // Association, and the dictionary names MyAssociation as the class to create, so
                // this kind passes through all three conversions unchanged.
                case AllUmlTypes.Association:
                    return typeof(IMyAssociation);
                case AllUmlTypes.Class:
                    return typeof(IMyClass);
                // Comment maps to IMyComment. Its reverse branch in GetMyUmlType sits far down the
                // chain, next to the diagram types, but that method compares by exact equality, so
                // the position changes only how many comparisons run, not the result.
                case AllUmlTypes.Comment:
                    return typeof(IMyComment);
                case AllUmlTypes.Constraint:
                    return typeof(IMyConstraint);
                // DataType and PrimitiveType each get their own interface, so a primitive type is
                // not widened to a data type here. GetMyUmlType has a separate branch for each
                // interface, and each kind returns as itself.
                case AllUmlTypes.DataType:
                    return typeof(IMyDataType);
                case AllUmlTypes.PrimitiveType:
                    return typeof(IMyPrimitiveType);
                case AllUmlTypes.Dependency:
                    return typeof(IMyDependency);
                case AllUmlTypes.Enumeration:
                    return typeof(IMyEnumeration);
                case AllUmlTypes.Generalization:
                    return typeof(IMyGeneralization);
                // InformationFlow has its own interface. InformationItem, further down, is mapped
                // to IMyClassifier instead, so the two information kinds share nothing in this
                // conversion.
                case AllUmlTypes.InformationFlow:
                    return typeof(IMyInformationFlow);
                case AllUmlTypes.Interface:
                    return typeof(IMyInterface);
                // Model and Package map to distinct interfaces, and each interface has its own
                // reverse branch, so a Model is not reported as a Package after a round trip.
                case AllUmlTypes.Model:
                    return typeof(IMyModel);
                case AllUmlTypes.Operation:
                    return typeof(IMyOperation);
                case AllUmlTypes.Package:
                    return typeof(IMyPackage);
                case AllUmlTypes.Parameter:
                    return typeof(IMyParameter);
                // Enumeration literals are handled through the property interface. A literal
                // therefore returns as Property when passed back through GetMyUmlType.
                case AllUmlTypes.EnumerationLiteral:
                case AllUmlTypes.Property:
                    // The dictionary pairs IMyProperty with MyProperty, so creating an
                    // EnumerationLiteral through GetMyUmlImplementationType produces a MyProperty
                    // object.
                    return typeof(IMyProperty);
                case AllUmlTypes.Realization:
                    return typeof(IMyRealization);
                // Variable is separate from the variable actions handled further down, such as
                // ReadVariableAction and WriteVariableAction. Each of those keeps its own
                // interface and its own reverse branch.
                case AllUmlTypes.Variable:
                    return typeof(IMyVariable);
                // Each pin kind (ActionInputPin, InputPin, OutputPin, ValuePin) maps to its own
                // interface. The dictionary also has an entry for IMyPin, but no kind here returns
                // IMyPin, and GetMyUmlType maps IMyPin to NULL.
                case AllUmlTypes.ActionInputPin:
                    return typeof(IMyActionInputPin);
                case AllUmlTypes.Activity:
                    return typeof(IMyActivity);
                case AllUmlTypes.ActivityFinalNode:
                    return typeof(IMyActivityFinalNode);
                case AllUmlTypes.ActivityParameterNode:
                    return typeof(IMyActivityParameterNode);
                case AllUmlTypes.ActivityPartition:
                    return typeof(IMyActivityPartition);
                // CentralBufferNode, DataStoreNode and ObjectNode each have their own interface.
                // The dictionary also holds IMyActivityNode, IMyExecutableNode and IMyFinalNode,
                // but no case here returns any of them, and GetMyUmlType has no branch for them.
                case AllUmlTypes.CentralBufferNode:
                    return typeof(IMyCentralBufferNode);
                case AllUmlTypes.Clause:
                    return typeof(IMyClause);
                case AllUmlTypes.Collaboration:
                    return typeof(IMyCollaboration);
                case AllUmlTypes.CollaborationUse:
                    return typeof(IMyCollaborationUse);
                // CombinedFragment and Continuation are the first interaction kinds in this
                // switch. Lifeline, Message, Gate, GeneralOrdering and the occurrence
                // specifications below each keep a one-to-one pairing with their interfaces.
                case AllUmlTypes.CombinedFragment:
                    return typeof(IMyCombinedFragment);
                case AllUmlTypes.ConditionalNode:
                    return typeof(IMyConditionalNode);
                case AllUmlTypes.Continuation:
                    return typeof(IMyContinuation);
                case AllUmlTypes.ControlFlow:
                    return typeof(IMyControlFlow);
                case AllUmlTypes.DataStoreNode:
                    return typeof(IMyDataStoreNode);
                case AllUmlTypes.DecisionNode:
                    return typeof(IMyDecisionNode);
                // The three occurrence specification kinds, together with ExecutionSpecification,
                // map to four different interfaces. The general OccurrenceSpecification case
                // further down is one more distinct interface, so none of these collapse onto
                // another.
                case AllUmlTypes.DestructionOccurrenceSpecification:
                    return typeof(IMyDestructionOccurrenceSpecification);
                case AllUmlTypes.ExecutionOccurrenceSpecification:
                    return typeof(IMyExecutionOccurrenceSpecification);
                case AllUmlTypes.ExecutionSpecification:
                    return typeof(IMyExecutionSpecification);
                case AllUmlTypes.ExpansionNode:
                    return typeof(IMyExpansionNode);
                case AllUmlTypes.ExpansionRegion:
                    return typeof(IMyExpansionRegion);
                // ExtensionPoint is a use case kind. Extend, Extension and ExtensionEnd, further
                // down, are three more separate kinds, and each of the four interfaces has its own
                // branch in GetMyUmlType.
                case AllUmlTypes.ExtensionPoint:
                    return typeof(IMyExtensionPoint);
                case AllUmlTypes.FlowFinalNode:
                    return typeof(IMyFlowFinalNode);
                case AllUmlTypes.ForkNode:
                    return typeof(IMyForkNode);
                // Gate maps to IMyGate. In GetMyUmlType the matching branch comes after
                // MessageOccurrenceSpecification rather than in alphabetical order, which has no
                // effect because every test there is exact.
                case AllUmlTypes.Gate:
                    return typeof(IMyGate);
                case AllUmlTypes.GeneralOrdering:
                    return typeof(IMyGeneralOrdering);
                case AllUmlTypes.InitialNode:
                    return typeof(IMyInitialNode);
                case AllUmlTypes.InputPin:
                    return typeof(IMyInputPin);
                case AllUmlTypes.InstanceSpecification:
                    return typeof(IMyInstanceSpecification);
                case AllUmlTypes.Interaction:
                    return typeof(IMyInteraction);
                case AllUmlTypes.InteractionConstraint:
                    return typeof(IMyInteractionConstraint);
                case AllUmlTypes.InteractionUse:
                    return typeof(IMyInteractionUse);
                // InterruptibleActivityRegion, ExpansionRegion and ActivityPartition are all
                // activity groupings. Each has its own interface rather than a shared region
                // interface.
                case AllUmlTypes.InterruptibleActivityRegion:
                    return typeof(IMyInterruptibleActivityRegion);
                case AllUmlTypes.JoinNode:
                    return typeof(IMyJoinNode);
                case AllUmlTypes.Lifeline:
                    return typeof(IMyLifeline);
                case AllUmlTypes.LoopNode:
                    return typeof(IMyLoopNode);
                case AllUmlTypes.MergeNode:
                    return typeof(IMyMergeNode);
                case AllUmlTypes.Message:
                    return typeof(IMyMessage);
                case AllUmlTypes.MessageOccurrenceSpecification:
                    return typeof(IMyMessageOccurrenceSpecification);
                case AllUmlTypes.ObjectFlow:
                    return typeof(IMyObjectFlow);
                case AllUmlTypes.ObjectNode:
                    return typeof(IMyObjectNode);
                case AllUmlTypes.OccurrenceSpecification:
                    return typeof(IMyOccurrenceSpecification);
                case AllUmlTypes.OutputPin:
                    return typeof(IMyOutputPin);
                case AllUmlTypes.SequenceNode:
                    return typeof(IMySequenceNode);
                case AllUmlTypes.StructuredActivityNode:
                    return typeof(IMyStructuredActivityNode);
                case AllUmlTypes.ValuePin:
                    return typeof(IMyValuePin);
                // Stereotype maps to IMyStereotype. The dictionary also lists ITaggedValue, but no
                // kind here produces it, and GetMyUmlType returns NULL for it.
                case AllUmlTypes.Stereotype:
                    return typeof(IMyStereotype);
                case AllUmlTypes.Abstraction:
                    return typeof(IMyAbstraction);
                case AllUmlTypes.Actor:
                    return typeof(IMyActor);
                // Artifact maps to IMyArtifact. The dictionary also holds IMyDeployedArtifact with
                // MyDeployedArtifact as its class, but no kind in this switch returns that
                // interface.
                case AllUmlTypes.Artifact:
                    return typeof(IMyArtifact);
                case AllUmlTypes.CommunicationPath:
                    return typeof(IMyCommunicationPath);
                case AllUmlTypes.Component:
                    return typeof(IMyComponent);
                case AllUmlTypes.ComponentRealization:
                    return typeof(IMyComponentRealization);
                case AllUmlTypes.Connector:
                    return typeof(IMyConnector);
                case AllUmlTypes.ConnectorEnd:
                    return typeof(IMyConnectorEnd);
                case AllUmlTypes.Deployment:
                    return typeof(IMyDeployment);
                // DeploymentSpecification maps to IMyDeploymentSpecification, and the dictionary
                // creates a MyDeploymentSpecification for it. GetMyUmlType has no branch for that
                // interface, so this kind comes back as NULL after a round trip.
                case AllUmlTypes.DeploymentSpecification:
                    return typeof(IMyDeploymentSpecification);
                case AllUmlTypes.Device:
                    return typeof(IMyDevice);
                case AllUmlTypes.ExecutionEnvironment:
                    return typeof(IMyExecutionEnvironment);
                case AllUmlTypes.Extend:
                    return typeof(IMyExtend);
                case AllUmlTypes.Extension:
                    return typeof(IMyExtension);
                case AllUmlTypes.ExtensionEnd:
                    return typeof(IMyExtensionEnd);
                // FinalState and State map to separate interfaces. A final state is therefore not
                // reported as a plain State, and each can be created as its own implementation
                // class.
                case AllUmlTypes.FinalState:
                    return typeof(IMyFinalState);
                case AllUmlTypes.Include:
                    return typeof(IMyInclude);
                case AllUmlTypes.InterfaceRealization:
                    return typeof(IMyInterfaceRealization);
                case AllUmlTypes.Manifestation:
                    return typeof(IMyManifestation);
                case AllUmlTypes.Node:
                    return typeof(IMyNode);
                case AllUmlTypes.Port:
                    return typeof(IMyPort);
                // Profile is paired with IMyProfile, which the dictionary maps to MyProfile. It is
                // separate from Package and Model even though all three are listed among the
                // classes entries of the dictionary.
                case AllUmlTypes.Profile:
                    return typeof(IMyProfile);
                case AllUmlTypes.Pseudostate:
                    return typeof(IMyPseudostate);
                case AllUmlTypes.Region:
                    return typeof(IMyRegion);
                // SendSignalAction and BroadcastSignalAction each keep their own interface, so the
                // two signal actions do not collapse the way OpaqueAction, ReduceAction and
                // UnmarshallAction do.
                case AllUmlTypes.SendSignalAction:
                    return typeof(IMySendSignalAction);
                // Signal and the event kinds (SignalEvent, TimeEvent, CallEvent, ChangeEvent) each
                // map to a specific interface. The dictionary also has IMyEvent, but no case
                // returns it, and GetMyUmlType yields NULL for it.
                case AllUmlTypes.Signal:
                    return typeof(IMySignal);
                case AllUmlTypes.SignalEvent:
                    return typeof(IMySignalEvent);
                case AllUmlTypes.State:
                    return typeof(IMyState);
                case AllUmlTypes.StateInvariant:
                    return typeof(IMyStateInvariant);
                case AllUmlTypes.StateMachine:
                    return typeof(IMyStateMachine);
                case AllUmlTypes.Substitution:
                    return typeof(IMySubstitution);
                // The four template kinds map one-to-one to their interfaces, and each interface
                // has its own reverse branch. A binding, parameter, signature or substitution
                // therefore returns as the same kind.
                case AllUmlTypes.TemplateBinding:
                    return typeof(IMyTemplateBinding);
                case AllUmlTypes.TemplateParameter:
                    return typeof(IMyTemplateParameter);
                case AllUmlTypes.TemplateSignature:
                    return typeof(IMyTemplateSignature);
                case AllUmlTypes.TemplateParameterSubstitution:
                    return typeof(IMyTemplateParameterSubstitution);
                // TimeConstraint, TimeExpression, TimeInterval and TimeObservation each have their
                // own interface. The Duration and Interval groups further down follow the same
                // one-to-one pattern.
                case AllUmlTypes.TimeConstraint:
                    return typeof(IMyTimeConstraint);
                case AllUmlTypes.TimeEvent:
                    return typeof(IMyTimeEvent);
                case AllUmlTypes.TimeExpression:
                    return typeof(IMyTimeExpression);
                case AllUmlTypes.TimeInterval:
                    return typeof(IMyTimeInterval);
                case AllUmlTypes.TimeObservation:
                    return typeof(IMyTimeObservation);
                case AllUmlTypes.Transition:
                    return typeof(IMyTransition);
                case AllUmlTypes.Trigger:
                    return typeof(IMyTrigger);
                case AllUmlTypes.UseCase:
                    return typeof(IMyUseCase);
                case AllUmlTypes.Usage:
                    return typeof(IMyUsage);
                // WriteVariableAction and WriteStructuralFeatureAction each keep their own
                // interface, even though the dictionary keys the structural-feature version next
                // to other action entries rather than next to this case.
                case AllUmlTypes.WriteVariableAction:
                    return typeof(IMyWriteVariableAction);
                case AllUmlTypes.WriteStructuralFeatureAction:
                    return typeof(IMyWriteStructuralFeatureAction);

                // The action kinds below each return a specific action interface. The dictionary
                // also contains IMyAction, but no case here returns it, and GetMyUmlType maps
                // IMyAction to NULL.
                case AllUmlTypes.AcceptEventAction:
                    return typeof(IMyAcceptEventAction);
                case AllUmlTypes.AddStructuralFeatureValueAction:
                    return typeof(IMyAddStructuralFeatureValueAction);
                case AllUmlTypes.BroadcastSignalAction:
                    return typeof(IMyBroadcastSignalAction);
                case AllUmlTypes.CallBehaviorAction:
                    return typeof(IMyCallBehaviorAction);
                case AllUmlTypes.CallOperationAction:
                    return typeof(IMyCallOperationAction);
                case AllUmlTypes.ClearStructuralFeatureAction:
                    return typeof(IMyClearStructuralFeatureAction);
                case AllUmlTypes.CreateLinkAction:
                    return typeof(IMyCreateLinkAction);
                case AllUmlTypes.CreateLinkObjectAction:
                    return typeof(IMyCreateLinkObjectAction);
                case AllUmlTypes.CreateObjectAction:
                    return typeof(IMyCreateObjectAction);
                case AllUmlTypes.DestroyLinkAction:
                    return typeof(IMyDestroyLinkAction);
                case AllUmlTypes.DestroyObjectAction:
                    return typeof(IMyDestroyObjectAction);
                // These three kinds share IMyOpaqueAction. The reverse mapping returns
                // OpaqueAction for all of them.
                case AllUmlTypes.OpaqueAction:
                case AllUmlTypes.ReduceAction:
                case AllUmlTypes.UnmarshallAction:
                    // All three kinds are created as MyOpaqueAction through the dictionary.
                    // GetMyUmlInstanceType then reports IMyOpaqueAction for any of them, so a
                    // ReduceAction or UnmarshallAction object cannot be told apart from an
                    // OpaqueAction in these conversions.
                    return typeof(IMyOpaqueAction);
                case AllUmlTypes.ReadIsClassifiedObjectAction:
                    return typeof(IMyReadIsClassifiedObjectAction);
                case AllUmlTypes.ReadSelfAction:
                    return typeof(IMyReadSelfAction);
                case AllUmlTypes.ReadStructuralFeatureAction:
                    return typeof(IMyReadStructuralFeatureAction);
                case AllUmlTypes.RemoveStructuralFeatureValueAction:
                    return typeof(IMyRemoveStructuralFeatureValueAction);
                case AllUmlTypes.TestIdentityAction:
                    return typeof(IMyTestIdentityAction);
                case AllUmlTypes.ValueSpecificationAction:
                    return typeof(IMyValueSpecificationAction);

                // The variable actions map one-to-one. GetMyUmlType has a branch for each, though
                // it places them in different parts of its chain from this switch.
                case AllUmlTypes.AddVariableValueAction:
                    return typeof(IMyAddVariableValueAction);
                case AllUmlTypes.ClearVariableAction:
                    return typeof(IMyClearVariableAction);
                case AllUmlTypes.ReadVariableAction:
                    return typeof(IMyReadVariableAction);
                case AllUmlTypes.RemoveVariableValueAction:
                    return typeof(IMyRemoveVariableValueAction);

                // CallEvent and ChangeEvent join SignalEvent and TimeEvent above as distinct event
                // interfaces.
                case AllUmlTypes.CallEvent:
                    return typeof(IMyCallEvent);
                case AllUmlTypes.ChangeEvent:
                    return typeof(IMyChangeEvent);
                // Duration, DurationConstraint, DurationInterval and DurationObservation are four
                // distinct interfaces, each with its own reverse branch, so none is widened to
                // Interval or Constraint.
                case AllUmlTypes.Duration:
                    return typeof(IMyDuration);
                case AllUmlTypes.DurationConstraint:
                    return typeof(IMyDurationConstraint);
                case AllUmlTypes.DurationInterval:
                    return typeof(IMyDurationInterval);
                case AllUmlTypes.DurationObservation:
                    return typeof(IMyDurationObservation);
                // FunctionBehavior and OpaqueBehavior each map to their own interface. The
                // dictionary's IMyBehavior and IMyBehavioredClassifier entries are not returned by
                // any case here.
                case AllUmlTypes.FunctionBehavior:
                    return typeof(IMyFunctionBehavior);
                // These four import, merge and conformance kinds are all typed as
                // IMyDirectedRelationship. The reverse mapping turns every one of them into
                // ProtocolConformance.
                case AllUmlTypes.ElementImport:
                case AllUmlTypes.PackageImport:
                case AllUmlTypes.PackageMerge:
                case AllUmlTypes.ProtocolConformance:
                    // Creating any of the four kinds through the dictionary yields a
                    // MyDirectedRelationship, so the created object does not record which of the
                    // four kinds was asked for.
                    return typeof(IMyDirectedRelationship);
                case AllUmlTypes.Interval:
                    return typeof(IMyInterval);
                case AllUmlTypes.IntervalConstraint:
                    return typeof(IMyIntervalConstraint);
                // LiteralString and OpaqueExpression map to their own interfaces. The dictionary
                // creates MyLiteralString and MyOpaqueExpression for them.
                case AllUmlTypes.LiteralString:
                    return typeof(IMyLiteralString);
                case AllUmlTypes.OpaqueBehavior:
                    return typeof(IMyOpaqueBehavior);
                case AllUmlTypes.OpaqueExpression:
                    return typeof(IMyOpaqueExpression);
                // InformationItem is typed as the general classifier interface. In the reverse
                // direction, IMyClassifier is therefore read as InformationItem.
                case AllUmlTypes.InformationItem:
                    // The dictionary maps IMyClassifier to MyClassifier, so an InformationItem is
                    // created as a plain MyClassifier object.
                    return typeof(IMyClassifier);
                // Argument maps to IMyArgument, which has a dictionary entry and a reverse branch,
                // so it returns as itself.
                case AllUmlTypes.Argument:
                    return typeof(IMyArgument);
                // The diagram interchange kinds (Diagram, GraphEdge, GraphNode) use interfaces
                // from the DiagramInterchange namespace, but they are handled like any other kind.
                // Each maps one-to-one and returns as itself.
                case AllUmlTypes.Diagram:
                    return typeof(IMyDiagram);
                case AllUmlTypes.GraphEdge:
                    return typeof(IMyGraphEdge);
                case AllUmlTypes.GraphNode:
                    return typeof(IMyGraphNode);
                // NULL is the only kind that yields null. Callers passing the result to
                // GetMyUmlImplementationType must check for null first, because that method throws
                // on null.
                case AllUmlTypes.NULL:
                    // GetMyUmlType(null) matches no branch and returns NULL, so NULL is one of the
                    // kinds that passes through a round trip unchanged.
                    return null;
                // Every kind not listed, including any value added to AllUmlTypes later, silently
                // becomes IMyNamedElement instead of failing. IMyNamedElement has a dictionary
                // entry, so such kinds can still be created, but only as MyNamedElement.
                default:
                    // GetMyUmlType has no branch for IMyNamedElement, so a kind that lands here
                    // returns as NULL on a round trip, not as the value that went in.
                    return typeof(IMyNamedElement);
            }
        }


        /// <summary>
        /// Reverse of GetMyUmlInterfaceType for exact interface types. Every comparison is exact
        /// equality and all the types differ, so the order of the branches does not affect the
        /// result. A type with no branch yields NULL, not an exception. This includes null, base
        /// interfaces such as IMyNamedElement, IMyAction or IMyBehavior, and types such as
        /// IMyDeploymentSpecification or IMyDeployedArtifact that are in the implementation
        /// mapping.
        /// </summary>
        internal static AllUmlTypes GetMyUmlType(this Type myUmlInterfaceType) {
            // NULL is the result for any type not matched below.
            var allUml = AllUmlTypes.NULL;
            // Each test compares Type objects with the Type equality operator. The interface
            // itself matches here, while the class MyActionInputPin, or an interface that extends
            // IMyActionInputPin, falls through to the next test.
            if (typeof(IMyActionInputPin) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ActionInputPin;
            } else if (typeof(IMyActor) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Actor;
            } else if (typeof(IMyAcceptEventAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.AcceptEventAction;
            } else if (typeof(IMyActivity) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Activity;
            } else if (typeof(IMyActivityFinalNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ActivityFinalNode;
            } else if (typeof(IMyActivityParameterNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ActivityParameterNode;
            } else if (typeof(IMyActivityPartition) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ActivityPartition;
            } else if (typeof(IMyAddStructuralFeatureValueAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.AddStructuralFeatureValueAction;
            } else if (typeof(IMyAddVariableValueAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.AddVariableValueAction;
            } else if (typeof(IMyAssociation) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Association;
            } else if (typeof(IMyBroadcastSignalAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.BroadcastSignalAction;
            } else if (typeof(IMyCallBehaviorAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.CallBehaviorAction;
            } else if (typeof(IMyCallEvent) == myUmlInterfaceType) {
                allUml = AllUmlTypes.CallEvent;
            } else if (typeof(IMyCallOperationAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.CallOperationAction;
            } else if (typeof(IMyCentralBufferNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.CentralBufferNode;
            } else if (typeof(IMyChangeEvent) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ChangeEvent;
            } else if (typeof(IMyCombinedFragment) == myUmlInterfaceType) {
                allUml = AllUmlTypes.CombinedFragment;
            } else if (typeof(IMyClass) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Class;
            } else if (typeof(IMyClause) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Clause;
            } else if (typeof(IMyClearVariableAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ClearVariableAction;
            } else if (typeof(IMyCollaboration) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Collaboration;
            } else if (typeof(IMyCollaborationUse) == myUmlInterfaceType) {
                allUml = AllUmlTypes.CollaborationUse;
            } else if (typeof(IMyComponent) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Component;
            } else if (typeof(IMyConditionalNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ConditionalNode;
            } else if (typeof(IMyConnector) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Connector;
            } else if (typeof(IMyConnectorEnd) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ConnectorEnd;
            } else if (typeof(IMyConstraint) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Constraint;
            } else if (typeof(IMyContinuation) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Continuation;
            } else if (typeof(IMyControlFlow) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ControlFlow;
            } else if (typeof(IMyCreateLinkAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.CreateLinkAction;
            } else if (typeof(IMyCreateLinkObjectAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.CreateLinkObjectAction;
            } else if (typeof(IMyCreateObjectAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.CreateObjectAction;
            } else if (typeof(IMyDataStoreNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.DataStoreNode;
            } else if (typeof(IMyDataType) == myUmlInterfaceType) {
                allUml = AllUmlTypes.DataType;
            } else if (typeof(IMyPrimitiveType) == myUmlInterfaceType) {
                allUml = AllUmlTypes.PrimitiveType;
            } else if (typeof(IMyDecisionNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.DecisionNode;
            } else if (typeof(IMyDependency) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Dependency;
            } else if (typeof(IMyDestroyLinkAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.DestroyLinkAction;
            } else if (typeof(IMyDestroyObjectAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.DestroyObjectAction;
            } else if (typeof(IMyDestructionOccurrenceSpecification) == myUmlInterfaceType) {
                allUml = AllUmlTypes.DestructionOccurrenceSpecification;
            } else if (typeof(IMyDevice) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Device;
            } else if (typeof(IMyDuration) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Duration;
            } else if (typeof(IMyDurationConstraint) == myUmlInterfaceType) {
                allUml = AllUmlTypes.DurationConstraint;
            } else if (typeof(IMyDurationInterval) == myUmlInterfaceType) {
                allUml = AllUmlTypes.DurationInterval;
            } else if (typeof(IMyDurationObservation) == myUmlInterfaceType) {
                allUml = AllUmlTypes.DurationObservation;
            } else if (typeof(IMyEnumeration) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Enumeration;
            } else if (typeof(IMyExecutionEnvironment) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ExecutionEnvironment;
            } else if (typeof(IMyExecutionOccurrenceSpecification) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ExecutionOccurrenceSpecification;
            } else if (typeof(IMyExecutionSpecification) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ExecutionSpecification;
            } else if (typeof(IMyExpansionNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ExpansionNode;
            } else if (typeof(IMyExpansionRegion) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ExpansionRegion;
            } else if (typeof(IMyExtend) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Extend;
            } else if (typeof(IMyExtension) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Extension;
            } else if (typeof(IMyExtensionEnd) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ExtensionEnd;
            } else if (typeof(IMyExtensionPoint) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ExtensionPoint;
            } else if (typeof(IMyFinalState) == myUmlInterfaceType) {
                allUml = AllUmlTypes.FinalState;
            } else if (typeof(IMyFlowFinalNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.FlowFinalNode;
            } else if (typeof(IMyForkNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ForkNode;
            } else if (typeof(IMyGeneralization) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Generalization;
            } else if (typeof(IMyGeneralOrdering) == myUmlInterfaceType) {
                allUml = AllUmlTypes.GeneralOrdering;
            } else if (typeof(IMyInitialNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.InitialNode;
            } else if (typeof(IMyInformationFlow) == myUmlInterfaceType) {
                allUml = AllUmlTypes.InformationFlow;
            } else if (typeof(IMyInputPin) == myUmlInterfaceType) {
                allUml = AllUmlTypes.InputPin;
            } else if (typeof(IMyInstanceSpecification) == myUmlInterfaceType) {
                allUml = AllUmlTypes.InstanceSpecification;
            } else if (typeof(IMyInteraction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Interaction;
            } else if (typeof(IMyInteractionConstraint) == myUmlInterfaceType) {
                allUml = AllUmlTypes.InteractionConstraint;
            } else if (typeof(IMyInteractionUse) == myUmlInterfaceType) {
                allUml = AllUmlTypes.InteractionUse;
            } else if (typeof(IMyInterface) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Interface;
            } else if (typeof(IMyInterruptibleActivityRegion) == myUmlInterfaceType) {
                allUml = AllUmlTypes.InterruptibleActivityRegion;
            } else if (typeof(IMyInterval) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Interval;
            } else if (typeof(IMyIntervalConstraint) == myUmlInterfaceType) {
                allUml = AllUmlTypes.IntervalConstraint;
            } else if (typeof(IMyJoinNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.JoinNode;
            } else if (typeof(IMyLifeline) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Lifeline;
            } else if (typeof(IMyLoopNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.LoopNode;
            } else if (typeof(IMyMergeNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.MergeNode;
            } else if (typeof(IMyMessage) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Message;
            } else if (typeof(IMyMessageOccurrenceSpecification) == myUmlInterfaceType) {
                allUml = AllUmlTypes.MessageOccurrenceSpecification;
            } else if (typeof(IMyGate) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Gate;
            } else if (typeof(IMyModel) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Model;
            } else if (typeof(IMyObjectNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ObjectNode;
            } else if (typeof(IMyObjectFlow) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ObjectFlow;
            } else if (typeof(IMyOccurrenceSpecification) == myUmlInterfaceType) {
                allUml = AllUmlTypes.OccurrenceSpecification;
            } else if (typeof(IMyOpaqueAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.OpaqueAction;
            } else if (typeof(IMyOperation) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Operation;
            } else if (typeof(IMyOutputPin) == myUmlInterfaceType) {
                allUml = AllUmlTypes.OutputPin;
            } else if (typeof(IMyPackage) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Package;
            } else if (typeof(IMyParameter) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Parameter;
            } else if (typeof(IMyPort) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Port;
            } else if (typeof(IMyProfile) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Profile;
            } else if (typeof(IMyProperty) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Property;
            } else if (typeof(IMyPseudostate) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Pseudostate;
            } else if (typeof(IMyReadVariableAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ReadVariableAction;
            } else if (typeof(IMyRealization) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Realization;
            } else if (typeof(IMyRegion) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Region;
            } else if (typeof(IMyRemoveVariableValueAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.RemoveVariableValueAction;
            } else if (typeof(IMySignal) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Signal;
            } else if (typeof(IMySignalEvent) == myUmlInterfaceType) {
                allUml = AllUmlTypes.SignalEvent;
            } else if (typeof(IMySendSignalAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.SendSignalAction;
            } else if (typeof(IMySequenceNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.SequenceNode;
            } else if (typeof(IMyState) == myUmlInterfaceType) {
                allUml = AllUmlTypes.State;
            } else if (typeof(IMyStateInvariant) == myUmlInterfaceType) {
                allUml = AllUmlTypes.StateInvariant;
            } else if (typeof(IMyStateMachine) == myUmlInterfaceType) {
                allUml = AllUmlTypes.StateMachine;
            } else if (typeof(IMyStereotype) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Stereotype;
            } else if (typeof(IMyStructuredActivityNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.StructuredActivityNode;
            } else if (typeof(IMyTemplateBinding) == myUmlInterfaceType) {
                allUml = AllUmlTypes.TemplateBinding;
            } else if (typeof(IMyTemplateParameter) == myUmlInterfaceType) {
                allUml = AllUmlTypes.TemplateParameter;
            } else if (typeof(IMyTemplateSignature) == myUmlInterfaceType) {
                allUml = AllUmlTypes.TemplateSignature;
            } else if (typeof(IMyTemplateParameterSubstitution) == myUmlInterfaceType) {
                allUml = AllUmlTypes.TemplateParameterSubstitution;
            } else if (typeof(IMyTimeConstraint) == myUmlInterfaceType) {
                allUml = AllUmlTypes.TimeConstraint;
            } else if (typeof(IMyTimeEvent) == myUmlInterfaceType) {
                allUml = AllUmlTypes.TimeEvent;
            } else if (typeof(IMyTimeExpression) == myUmlInterfaceType) {
                allUml = AllUmlTypes.TimeExpression;
            } else if (typeof(IMyTimeInterval) == myUmlInterfaceType) {
                allUml = AllUmlTypes.TimeInterval;
            } else if (typeof(IMyTimeObservation) == myUmlInterfaceType) {
                allUml = AllUmlTypes.TimeObservation;
            } else if (typeof(IMyTransition) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Transition;
            } else if (typeof(IMyTrigger) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Trigger;
            } else if (typeof(IMyUseCase) == myUmlInterfaceType) {
                allUml = AllUmlTypes.UseCase;
            } else if (typeof(IMyValuePin) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ValuePin;
            } else if (typeof(IMyValueSpecificationAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ValueSpecificationAction;
            } else if (typeof(IMyVariable) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Variable;
            } else if (typeof(IMyWriteStructuralFeatureAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.WriteStructuralFeatureAction;
            } else if (typeof(IMyWriteVariableAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.WriteVariableAction;
            } else if (typeof(IMyUsage) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Usage;
            } else if (typeof(IMyDiagram) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Diagram;
            } else if (typeof(IMyGraphEdge) == myUmlInterfaceType) {
                allUml = AllUmlTypes.GraphEdge;
            } else if (typeof(IMyGraphNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.GraphNode;
            } else if (typeof(IMyComment) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Comment;
            } else if (typeof(IMyAbstraction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Abstraction;
            } else if (typeof(IMyManifestation) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Manifestation;
            } else if (typeof(IMyDeployment) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Deployment;
            } else if (typeof(IMyComponentRealization) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ComponentRealization;
            } else if (typeof(IMyInclude) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Include;
            } else if (typeof(IMyInterfaceRealization) == myUmlInterfaceType) {
                allUml = AllUmlTypes.InterfaceRealization;
            } else if (typeof(IMySubstitution) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Substitution;
            } else if (typeof(IMyOpaqueBehavior) == myUmlInterfaceType) {
                allUml = AllUmlTypes.OpaqueBehavior;
            } else if (typeof(IMyFunctionBehavior) == myUmlInterfaceType) {
                allUml = AllUmlTypes.FunctionBehavior;
            } else if (typeof(IMyDirectedRelationship) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ProtocolConformance;
            } else if (typeof(IMyClearStructuralFeatureAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ClearStructuralFeatureAction;
            } else if (typeof(IMyReadIsClassifiedObjectAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ReadIsClassifiedObjectAction;
            } else if (typeof(IMyReadSelfAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ReadSelfAction;
            } else if (typeof(IMyReadStructuralFeatureAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.ReadStructuralFeatureAction;
            } else if (typeof(IMyRemoveStructuralFeatureValueAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.RemoveStructuralFeatureValueAction;
            } else if (typeof(IMyTestIdentityAction) == myUmlInterfaceType) {
                allUml = AllUmlTypes.TestIdentityAction;
            } else if (typeof(IMyArtifact) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Artifact;
            } else if (typeof(IMyCommunicationPath) == myUmlInterfaceType) {
                allUml = AllUmlTypes.CommunicationPath;
            } else if (typeof(IMyNode) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Node;
            } else if (typeof(IMyLiteralString) == myUmlInterfaceType) {
                allUml = AllUmlTypes.LiteralString;
            } else if (typeof(IMyOpaqueExpression) == myUmlInterfaceType) {
                allUml = AllUmlTypes.OpaqueExpression;
            } else if (typeof(IMyArgument) == myUmlInterfaceType) {
                allUml = AllUmlTypes.Argument;
            } else if (typeof(IMyClassifier) == myUmlInterfaceType) {
                allUml = AllUmlTypes.InformationItem;
            }
            // Either the matched kind or NULL; this method never throws.
            return allUml;
        }
    }
}
