/*
 * Declares the interfaces and enums that describe activity, action and class elements of a UML 2
 * model, across four namespaces in one file. None of these types holds logic; each states which
 * references an element has, which are read-only collections and which are settable single
 * references. Scalar settings such as flags, guards and text values carry a PropertyBagItem
 * attribute that pairs the property with a key name and a default written as text, for example
 * "false" for booleans or "Iterative" for an enum. Types refer to each other across namespaces, as
 * when loop and conditional nodes point at pins and executable nodes declared elsewhere.
 */
using System;
using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.Actions;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.Templates;

namespace CYRIVEL.DataModels.MyUml.Uml2.Activity {
    /// <summary>
    /// A clause keeps its test nodes and body nodes in separate collections and links to both
    /// predecessor and successor clauses, so clause order can be walked from either side. Decider
    /// is the only settable member; every collection here is get-only.
    /// </summary>
    public interface IMyClause : IMyNamedElement {
        IEnumerable<IMyExecutableNode> Tests { get; }
        IEnumerable<IMyExecutableNode> Bodies { get; }
        IEnumerable<IMyClause> PredecessorClauses { get; }
        IEnumerable<IMyClause> SuccessorClauses { get; }
        IMyOutputPin Decider { get; set; }
        IEnumerable<IMyOutputPin> BodyOutputs { get; }
    }

    /// <summary>
    /// Derives from no element interface, so it adds only a default value and a parameter link to
    /// whatever type also implements it.
    /// </summary>
    public interface IMyPinExt {
        [PropertyBagItem("DefaultValue", "")]
        String DefaultValue { get; set; }
        IMyParameter Parameter { get; set; }
    }

    /// <summary>
    /// A variable has two get-only scope properties, one for a structured activity node and one for
    /// an activity.
    /// </summary>
    public interface IMyVariable : IMyMultiplicityElement, IMyTypedElement, IMyNamedElement {
        IMyStructuredActivityNode Scope { get; }
        IMyActivity ActivityScope { get; }
    }

    public interface IMyActivityParameterNode : IMyObjectNode {
        IMyParameter Parameter { get; set; }
    }

    public interface IMyActionInputPin : IMyInputPin {
        IMyAction FromAction { get; set; }
    }

    /// <summary>
    /// RegionAsInput and RegionAsOutput are separate settable links that correspond to
    /// InputElements and OutputElements on IMyExpansionRegion.
    /// </summary>
    public interface IMyExpansionNode : IMyObjectNode {
        IMyExpansionRegion RegionAsInput { get; set; }
        IMyExpansionRegion RegionAsOutput { get; set; }
    }

    /// <summary>
    /// Members take the implicit values Parallel 0, Iterative 1 and Stream 2, which matters
    /// wherever the enum is cast to or from an integer.
    /// </summary>
    public enum ExpansionKind {
        Parallel,
        Iterative,
        Stream
    }

    /// <summary>
    /// Tags which owned collection a child belongs to; the members line up with collections in this
    /// file, such as clause predecessors and successors, loop setup, test and body parts, expansion
    /// node inputs and outputs, and loop results, loop variables and body outputs. None is the
    /// first member, so it is the value of a default-initialised field.
    /// </summary>
    public enum OwnedElementGroupKind {
        None,
        PredecessorClause,
        SuccessorClause,
        ExecutableNodeBody,
        ExecutableNodeTest,
        ExecutableNodeSetup,
        ExpansionNodeInputElement,
        ExpansionNodeOutputElement,
        OutputPinResult,
        OutputPinLoopVariable,
        OutputPinBodyOutput
    }

    public interface IMyActivityGroup : IMyNamedElement, IActivityNodeAndEdgesOwner {
        IMyActivity InActivity { get; }
    }

    /// <summary>
    /// Inherits from both an action and an activity group, so a structured node is at once an
    /// executable step and an owner of nodes and edges.
    /// </summary>
    public interface IMyStructuredActivityNode : IMyAction, IMyActivityGroup {
        [PropertyBagItem("MustIsolate", "false")]
        Boolean MustIsolate { get; set; }
    }

    public interface IMySequenceNode : IMyStructuredActivityNode {
        IEnumerable<IMyExecutableNode> ExecutableNodes { get; }
    }

    /// <summary>
    /// An edge is both directable and a connection; its guard is plain text with a text default.
    /// </summary>
    public interface IMyActivityEdge : IMyNamedElement, IDirectable, IConnection {
        [PropertyBagItem("Guard", "")]
        String Guard { get; set; }
        IMyActivity Activity { get; }
    }

    public interface IMyActivityNode : IMyNamedElement {
        IEnumerable<IMyActivityEdge> Outgoings { get; }
        IEnumerable<IMyActivityEdge> Incomings { get; }
        IMyActivity Activity { get; }
    }

    public interface IMyExpansionRegion : IMyStructuredActivityNode {
        /// <summary>
        /// The default "Iterative" must match the ExpansionKind member name exactly.
        /// </summary>
        [PropertyBagItem("Mode", "Iterative")]
        ExpansionKind Mode { get; set; }
        IEnumerable<IMyExpansionNode> InputElements { get; }
        IEnumerable<IMyExpansionNode> OutputElements { get; }
    }

    public interface IMyActivityPartition : IMyActivityGroup, IClassifierRepresenter {
        [PropertyBagItem("IsDimension", "false")]
        Boolean IsDimension { get; set; }
        [PropertyBagItem("IsExternal", "false")]
        Boolean IsExternal { get; set; }
    }

    /// <summary>
    /// Content is split into setup, test and body collections. LoopVariableInputs holds input pins,
    /// while LoopVariables, BodyOutputs and Results hold output pins; only Decider and
    /// IsTestedFirst can be set.
    /// </summary>
    public interface IMyLoopNode : IMyStructuredActivityNode {
        [PropertyBagItem("IsTestedFirst", "false")]
        Boolean IsTestedFirst { get; set; }
        IEnumerable<IMyExecutableNode> SetupParts { get; }
        IEnumerable<IMyExecutableNode> BodyParts { get; }
        IEnumerable<IMyExecutableNode> Tests { get; }
        IMyOutputPin Decider { get; set; }
        IEnumerable<IMyOutputPin> Results { get; }
        IEnumerable<IMyOutputPin> LoopVariables { get; }
        IEnumerable<IMyOutputPin> BodyOutputs { get; }
        IEnumerable<IMyInputPin> LoopVariableInputs { get; }
    }

    /// <summary>
    /// Results and Clauses are get-only, and both flags default to "false".
    /// </summary>
    public interface IMyConditionalNode : IMyStructuredActivityNode {
        [PropertyBagItem("IsAssured", "false")]
        Boolean IsAssured { get; set; }
        [PropertyBagItem("IsDeterminate", "false")]
        Boolean IsDeterminate { get; set; }
        IEnumerable<IMyOutputPin> Results { get; }
        IEnumerable<IMyClause> Clauses { get; }
    }
}
namespace CYRIVEL.DataModels.MyUml.Uml2.Actions {
    /// <summary>
    /// OnPort is settable while Arguments is a get-only collection of input pins;
    /// IMySendSignalAction inherits both.
    /// </summary>
    public interface IMyInvocationAction : IMyAction {
        IMyPort OnPort { get; set; }
        IEnumerable<IMyInputPin> Arguments { get; }
    }

    public interface IMyDestroyObjectAction : IMyAction {
        [PropertyBagItem("IsDestroyLinks", "false")]
        Boolean IsDestroyLinks { get; set; }
        [PropertyBagItem("IsDestroyOwnedObjects", "false")]
        Boolean IsDestroyOwnedObjects { get; set; }
        IMyInputPin Target { get; set; }
    }

    public interface IMyCreateObjectAction : IMyAction {
        IMyClassifier Classifier { get; set; }
        IMyOutputPin Result { get; set; }
    }

    public interface IMySendSignalAction : IMyInvocationAction {
        IMySignal Signal { get; set; }
        IMyInputPin Target { get; set; }
    }

    public interface IMyStructuralFeatureAction : IMyAction {
        IMyInputPin Object { get; set; }
        IMyTypedElement StructuralFeature { get; set; }
    }

    public interface IMyTestIdentityAction : IMyAction {
        IMyInputPin First { get; set; }
        IMyInputPin Second { get; set; }
        IMyOutputPin Result { get; set; }
    }

    public interface IMyValueSpecificationAction : IMyAction {
        [PropertyBagItem("Value", "")]
        String Value { get; set; }
        IMyOutputPin Result { get; set; }
    }

    public interface IMyLinkAction : IMyAction {
        IEnumerable<IMyInputPin> InputValues { get; }
    }

    /// <summary>
    /// Bodies and Languages are get-only string collections, each tagged with its own key, "Body"
    /// and "Language".
    /// </summary>
    public interface IMyOpaqueAction : IMyAction {
        [PropertyBagItem("Body", "")]
        IEnumerable<String> Bodies { get; }
        [PropertyBagItem("Language", "")]
        IEnumerable<String> Languages { get; }
        IEnumerable<IMyInputPin> InputValues { get; }
        IEnumerable<IMyOutputPin> OutputValues { get; }
    }

    /// <summary>
    /// Adds only a result pin to the object pin and structural feature inherited from
    /// IMyStructuralFeatureAction.
    /// </summary>
    public interface IMyReadStructuralFeatureAction : IMyStructuralFeatureAction {
        IMyOutputPin Result { get; set; }
    }

    public interface IMyReadIsClassifiedObjectAction : IMyAction {
        [PropertyBagItem("IsDirect", "false")]
        Boolean IsDirect { get; set; }
        IMyClassifier Classifier { get; set; }
        IMyInputPin Object { get; set; }
        IMyOutputPin Result { get; set; }
    }

    public interface IMyReadSelfAction : IMyAction {
        IMyOutputPin Result { get; set; }
    }

    public interface IMyReadVariableAction : IMyVariableAction {
        IMyOutputPin Result { get; set; }
    }

    /// <summary>
    /// Removal adds a RemoveAt pin and a duplicate flag on top of the value and result inherited
    /// from the write action.
    /// </summary>
    public interface IMyRemoveStructuralFeatureValueAction : IMyWriteStructuralFeatureAction {
        IMyInputPin RemoveAt { get; set; }
        [PropertyBagItem("IsRemoveDuplicates", "false")]
        Boolean IsRemoveDuplicates { get; set; }
    }

    /// <summary>
    /// Mirrors the structural feature removal, but the variable write action it extends has no
    /// Result pin.
    /// </summary>
    public interface IMyRemoveVariableValueAction : IMyWriteVariableAction {
        IMyInputPin RemoveAt { get; set; }
        [PropertyBagItem("IsRemoveDuplicates", "false")]
        Boolean IsRemoveDuplicates { get; set; }
    }

    /// <summary>
    /// Base for structural feature removal; adds a value input and a result output to the object
    /// and feature.
    /// </summary>
    public interface IMyWriteStructuralFeatureAction : IMyStructuralFeatureAction {
        IMyInputPin Value { get; set; }
        IMyOutputPin Result { get; set; }
    }

    public interface IMyWriteVariableAction : IMyVariableAction {
        IMyInputPin Value { get; set; }
    }

    /// <summary>
    /// Common base of the read, write and remove variable actions; the variable reference is its
    /// only member.
    /// </summary>
    public interface IMyVariableAction : IMyAction {
        IMyVariable Variable { get; set; }
    }
}
namespace CYRIVEL.DataModels.MyUml.Uml2.Classes {
    /// <summary>
    /// None is the first member and therefore the value 0.
    /// </summary>
    public enum AggregationKinds {
        None,
        Shared,
        Composite
    }

    /// <summary>
    /// An association is a relationship, a connection and a template binding connection at once;
    /// OwnedEnds is get-only.
    /// </summary>
    public interface IMyAssociation : IMyRelationship, IConnection, ITemplateBindingConnection {
        IEnumerable<IMyProperty> OwnedEnds { get; }
    }

    public interface IMyBehavioralFeature : IMyFeature, IMyTypedElement, IParameterOwner {
        IMyNamedElement Method { get; set; }
        IEnumerable<IMyNamedElement> RaisedExceptions { get; }
    }

    public interface IMyBehavioredClassifier : IMyClassifier, IBehaviorOwner, ITriggerOwner {
        IMyBehavior ClassifierBehavior { get; set; }
    }

    /// <summary>
    /// IsActive defaults to "false"; operations come through IOperationOwner and behaviors through
    /// the inherited behaviored classifier.
    /// </summary>
    public interface IMyClass : IMyBehavioredClassifier, IOperationOwner {
        [PropertyBagItem("IsActive", "false")]
        Boolean IsActive { get; set; }
    }

    /// <summary>
    /// Both flags default to "false", and OwnedAttributes is get-only.
    /// </summary>
    public interface IMyClassifier : IMyTemplateableElement, IMyNamedElement, IDiagramOwner {
        IEnumerable<IMyProperty> OwnedAttributes { get; }
        [PropertyBagItem("IsAbstract", "false")]
        Boolean IsAbstract { get; set; }
        [PropertyBagItem("IsFinalSpecialization", "false")]
        Boolean IsFinalSpecialization { get; set; }
    }

    /// <summary>
    /// AnnotatedElements is get-only, so the set of annotated elements changes only through
    /// AddAnnotatedElement and RemoveAnnotatedElement.
    /// </summary>
    public interface IMyComment : IMyNamedElement {
        String Body { get; set; }
        IEnumerable<IMyNamedElement> AnnotatedElements { get; }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716", Justification = "Not applicable.")]
        void AddAnnotatedElement(IMyNamedElement element);
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1716", Justification = "Not applicable.")]
        void RemoveAnnotatedElement(IMyNamedElement element);
    }
}
