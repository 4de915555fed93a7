/*
 * Collects reference group names as string constants covering ownership, typing, connector ends,
 * actions, loops, states, tagged values, stereotypes, templates, interactions and diagrams. The
 * value, not the field name, is the group name a caller passes, for instance to the groupName
 * overloads of IModelReader. Because these are const, each value is compiled into every assembly
 * that reads it, so a changed value reaches that assembly only after it is rebuilt. Several values
 * are prefixes of others, for example "Owner" of "OwnerElement" and "Event" of "EventProperty", so
 * only whole-string comparison keeps such groups apart.
 */
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Contracts
{
    /// <summary>
    /// These are the reference groups that should be used instead of using the EA locale.
    /// </summary>
    public static class ReferenceConstant
    {
        /// <summary>
        /// Names the general owner link. The other *_OWNER constants name narrower ownership
        /// groups, such as connector ends, tagged values and stereotype instances.
        /// </summary>
        public const string OWNER = "Owner";
        public const string TYPE = "Type";
        /// <summary>
        /// SOURCE and TARGET name the two ends of a link. SOURCE_CONNECTOR_END_OWNER and
        /// TARGET_CONNECTOR_END_OWNER further down are separate groups for the owners of those
        /// ends.
        /// </summary>
        public const string SOURCE = "Source";
        public const string TARGET = "Target";
        public const string REPRESENTS = "Represents";
        public const string PARAMETER = "Parameter";
        public const string DECIDER = "Decider";
        public const string TEST = "Test";
        public const string RESULT = "Result";
        /// <summary>
        /// The successor and predecessor groups are distinct values, so the two directions between
        /// clauses stay apart.
        /// </summary>
        public const string CLAUSE_SUCCESSOR = "Clause_Successor";
        public const string CLAUSE_PREDECESSOR = "Clause_Predecessor";
        public const string LOOPNODE_SETUPPART = "LoopNodeSetupPart";
        public const string LOOPNODE_BODYPART = "LoopNodeBodyPart";
        /// <summary>
        /// "LoopNodeLoopVariable" is a prefix of the next value, "LoopNodeLoopVariableInput", so a
        /// partial match on it would also take in the input group.
        /// </summary>
        public const string LOOPNODE_LOOPVARIABLE = "LoopNodeLoopVariable";
        public const string LOOPNODE_LOOPVARIABLEINPUT = "LoopNodeLoopVariableInput";
        public const string CONNECTED_OBJECT = "ConnectedObject";
        public const string VARIABLE_ACTION_VARIABLE = "Variable_Action_Variable";
        public const string REFERS_TO = "RefersTo";
        /// <summary>
        /// Entry, do and exit each get their own group, so one state can hold three behaviour links
        /// that remain distinguishable.
        /// </summary>
        public const string STATE_ENTRY = "StateEntry";
        public const string STATE_DO = "StateDo";
        public const string STATE_EXIT = "StateExit";
        public const string ANNOTATED_ELEMENT = "AnnotatedElement";
        public const string CONSTRAINED_ELEMENT = "ConstrainedElement";
        /// <summary>
        /// The two bounds are separate groups, and DURATION_MIN and DURATION_MAX below do the same
        /// for durations.
        /// </summary>
        public const string EXPRESSION_MIN = "ExpressionMin";
        public const string EXPRESSION_MAX = "ExpressionMax";
        public const string PART_WITH_PORT = "PartWithPort";
        public const string REALIZING_CONNECTOR = "RealizingConnector";
        public const string ACTION_ARGUMENT = "ActionArgument";
        public const string ACTION_ON_PORT = "ActionOnPort";
        public const string RAISED_EXCEPTION = "RaisedException";
        public const string REDEFINED_OPERATIONS = "RedefinedOperations";
        public const string IMAGE = "Image";
        public const string DEFAULT_IMAGE = "DefaultImage";
        public const string VIRTUALCONNECTORS = "VirtuallConnectors";
        /// <summary>
        /// The group name is the value "ReverseUpdate". It is a string and has no link in this code
        /// to the ReverseUpdate flag of ReferenceConstraints, whose value is 8.
        /// </summary>
        public const string REVERSE_UDPATE = "ReverseUpdate";
        /// <summary>
        /// There are five tagged value reference groups. "TaggedValueReference" is a prefix of the
        /// four others, and "TaggedValueReferenceFwd" is a prefix of "TaggedValueReferenceFwdWeak",
        /// so only exact comparison separates them.
        /// </summary>
        public const string TAGGED_VALUE_REFERENCE_REV = "TaggedValueReferenceRev";
        public const string TAGGED_VALUE_REFERENCE_FWD = "TaggedValueReferenceFwd";
        public const string TAGGED_VALUE_REFERENCE_STRONG = "TaggedValueReferenceStrong";
        public const string TAGGED_VALUE_REFERENCE_FWD_WEAK = "TaggedValueReferenceFwdWeak";
        public const string TAGGED_VALUE_REFERENCE = "TaggedValueReference";
        public const string DOPPELGANGER = "Doppelganger";
        public const string PROFILE = "Profile";
        public const string BEHAVIOR_SPECIFICATION = "BehaviorSpecification";
        public const string DIAGRAM_OBJECT_DEPENDENCY = "DiagramObjectDependency";
        public const string VIRTUALEND_OF = "VirtualendOf";
        public const string RELATED_ELEMENT = "RelatedElement";
        public const string OBSERVATION = "Observation";
        public const string DURATION_MIN = "DurationMin";
        public const string DURATION_MAX = "DurationMax";
        public const string FIRST_EVENT = "FirstEvent";
        public const string SECOND_EVENT = "SecondEvent";
        /// <summary>
        /// The group name is the value "Classifier", which differs from the field name.
        /// </summary>
        public const string CLASSIFIER_MULTI = "Classifier";
        public const string XREF_OWNER = "XrefOwner";
        public const string MESSAGE_SIGNATURE = "MessageSignature";
        public const string MESSAGE_CONNECTOR = "MessageConnector";
        /// <summary>
        /// "Operation" further down is a prefix of this value, "OperationMethod".
        /// </summary>
        public const string OPERATION_METHOD = "OperationMethod";
        public const string MESSAGE_RESULT_PROPERTY = "MessagePropertyAssignedToResult";
        public const string CLASSIFIER_BEHAVIOR = "ClassifierBehavior";
        public const string COMPOSITE_DIAGRAM = "CompositeDiagram";
        public const string CONNECTOR_DIAGRAM = "ConnectorDiagram";
        public const string CONVEYED_INFORMATION_FLOW_ITEM = "ConveyedInformationFlowItem";
        public const string INFORMATION_FLOW_ABSTRACTION = "InformationFlowAbstraction";
        public const string ACTION_TARGET = "ActionTarget";
        public const string ACTION_REQUEST = "ActionRequest";
        public const string ACTION_REPLY_VALUE = "ActionReplyValue";
        public const string ACTION_RETURN_INFORMATION = "ActionReturnInformation";
        public const string ACTION_INSERT_AT = "ActionInsertAt";
        public const string ACTION_REMOVE_AT = "ActionRemoveAt";
        public const string ACTION_VALUE = "ActionValue";
        public const string ACTION_OBJECT = "ActionObject";
        public const string ACTION_FIRST = "ActionFirst";
        public const string ACTION_SECOND = "ActionSecond";
        public const string STRUCTURAL_FEATURE_ACTION_STRUCTURAL_FEATURE = "StructuralFeatureActionStructuralFeature";
        /// <summary>
        /// "ClauseBody" is a prefix of CLAUSE_BODYOUTPUT's value "ClauseBodyOutput" further down.
        /// </summary>
        public const string CLAUSE_BODY = "ClauseBody";
        public const string LOOPNODE_BODYOUTPUT = "LoopNodeBodyOutput";
        public const string TRIGGER_EVENT = "TriggerEvent";
        public const string TRIGGER_REFERENCE = "TriggerReference";
        public const string CALL_EVENT_REFERENCE = "CallEventReference";
        public const string CHANGE_EVENT_REFERENCE = "ChangeEventReference";
        public const string SIGNAL_EVENT_REFERENCE = "SignalEventReference";
        public const string TIME_EVENT_REFERENCE = "TimeEventReference";
        public const string EFFECT_GUID = "EffectGuid";
        public const string EVENT_PROPERTY = "EventProperty";
        public const string SOURCE_CONNECTOR_END_OWNER = "SourceConnectorEndOwner";
        public const string TARGET_CONNECTOR_END_OWNER = "TargetConnectorEndOwner";
        public const string ASSOCIATION_CONNECTOR_END_OWNER = "AssociationConnectorEndOwner";
        public const string STEREOTYPE_INSTANCE_OWNER = "StereotypeInstanceOwner";
        /// <summary>
        /// The applied stereotype's value is just "Stereotype". The primary, Fqn and EaGuid groups
        /// that follow carry it as a prefix.
        /// </summary>
        public const string STEREOTYPE_APPLICATION = "Stereotype";
        public const string PRIMARY_STEREOTYPE = "PrimaryStereotype";
        public const string STEREOTYPE_FQN = "StereotypeFqn";
        public const string STEREOTYPE_EAGUID = "StereotypeEaGuid";
        public const string TEMPLATE_SIGNATURE = "TemplateSignature";
        public const string TAGGED_VALUE_OWNER = "TaggedValueOwner";
        public const string REDEFINED_PORT = "RedefinedPort";
        public const string REDEFINED_PROPERTY = "RedefinedProperty";
        public const string SUBSETTED_PROPERTY = "SubsettedProperty";
        /// <summary>
        /// Both TEMPLATE_FORMAL and TEMPLATE_ACTUAL carry "Parameter" in their values but not in
        /// their field names.
        /// </summary>
        public const string TEMPLATE_DEFAULT = "TemplateDefault";
        public const string TEMPLATE_FORMAL = "TemplateFormalParameter";
        public const string TEMPLATE_ACTUAL = "TemplateActualParameter";
        public const string CUSTOM_PROPERTIES_OWNER = "CustomPropertiesOwner";
        public const string OBJECTFILE_OWNER = "ObjectFilesOwner";
        public const string CLIENT_END_OWNER = "ClientEndOwner";
        public const string SUPPLIER_END_OWNER = "SupplierEndOwner";
        public const string COVERED = "Covered";
        /// <summary>
        /// These two are a pair whose values differ only in Before and After.
        /// </summary>
        public const string TO_BEFORE = "ToBefore";
        public const string TO_AFTER = "ToAfter";
        public const string EVENT = "Event";
        public const string EXTENSION_LOCATION = "ExtensionLocation";
        public const string PARAMETER_REFERENCE = "ParameterReference";
        public const string INTERACTION_USE_ARGUMENT = "InteractionUseArgument";
        public const string INTERACTION_USE_GATES = "InteractionUseGates";
        /// <summary>
        /// "InteractionUseReturnvalue" is a prefix of the next value,
        /// "InteractionUseReturnvalueRecpt".
        /// </summary>
        public const string INTERACTION_USE_RETURNVALUE = "InteractionUseReturnvalue";
        public const string INTERACTION_USE_RETURNVALUE_RECPT = "InteractionUseReturnvalueRecpt";
        public const string VALUE_SPECIFICATION = "ValueSpecification";
        public const string CLAUSE_BODYOUTPUT = "ClauseBodyOutput";
        public const string OPERATION = "Operation";
        public const string BEHAVIOR = "Behavior";
        public const string ALTERNATIVE_OWNER = "AlternativeOwner";
        public const string UPDATE_DIAGRAMOBJECTS = "UpdateDiagramobjects";
        public const string COMMENT_LINK = "CommentLink";
        /// <summary>
        /// The value starts with OWNER's value "Owner", and only a whole-string comparison tells
        /// the two groups apart.
        /// </summary>
        public const string OWNER_ELEMENT = "OwnerElement";
        /// <summary>
        /// The value shares wording with the IntegralFeature flag of ReferenceConstraints but is a
        /// separate string group name.
        /// </summary>
        public const string DIAGRAM_INTEGRAL_FEATURE = "DiagramIntegralFeature";
    }
}
