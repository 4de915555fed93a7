/*
 * Holds the string names of extension properties as constants, the companion set to MyUml.
 * Extension-backed members, such as the graph node's Hyperlink and the graph edge's IsHidden, pass
 * these names together with MYUML_EXT as the attribute Namespace. That namespace keeps them apart
 * from UML properties of the same text.
 */
namespace CYRIVEL.DataModels.MyUml.StringConstants
{
    /// <summary>
    ///     Names of the extension properties of model elements.
    /// </summary>
    public static class MyUmlExt
    {
        /// <summary>
        /// Passed as Namespace in PropertyBagItem attributes to mark a key as an extension
        /// property; it mirrors MyUml.MYUML.
        /// </summary>
        public const string MYUML_EXT = "MyUmlExt";
        /// <summary>
        /// Same text as MyUml.NOT_SUPPORTED but a separate constant, so each must be changed on its
        /// own.
        /// </summary>
        public const string NOT_SUPPORTED = "Not Supported";
        public const string ABSTRACTIONS = "Abstractions";
        public const string ALIAS = "Alias";
        public const string APPLIES_TO = "AppliesTo";
        public const string CODE = "Code";
        public const string COMPOSITE_DIAGRAM = "CompositeDiagram";
        public const string CONNECTED_ELEMENT = "ConnectedElement";
        public const string CONNECTIONS = "Connections";
        public const string CONSTRAINT_KIND = "ConstraintKind";
        /// <summary>
        /// CONSTRAINT_STATUS, CONSTRAINT_WEIGHT, DEFAULT_VALUE and the other names shared with
        /// MyUml keep equal text there, so only the namespace tells them apart.
        /// </summary>
        public const string CONSTRAINT_STATUS = "ConstraintStatus";
        public const string CONSTRAINT_WEIGHT = "ConstraintWeight";
        public const string DEFAULT_VALUE = "DefaultValue";
        public const string DO_ACTIVITIES = "DoActivities";
        public const string EDGES = "Edges";
        public const string ENTRY_ACTIVITIES = "EntryActivities";
        public const string EVENT_EXPRESSION = "EventExpression";
        public const string EXIT_ACTIVITIES = "ExitActivities";
        public const string GUARD_EXPRESSION = "GuardExpression";
        /// <summary>
        /// IFactory looks up, creates and deletes model objects by string guid.
        /// </summary>
        public const string GUID = "Guid";
        public const string HAS_BEHAVIOR_AS_EFFECT = "HasBehaviorAsEffect";
        public const string HAS_COMPOSITE_DIAGRAM = "HasCompositeDiagram";
        /// <summary>
        /// Key of the graph node's Hyperlink, stored in this extension namespace.
        /// </summary>
        public const string HYPERLINK = "Hyperlink";
        public const string INCOMINGS = "Incomings";
        /// <summary>
        /// Key of the graph edge's IsHidden flag, which defaults to false.
        /// </summary>
        public const string IS_HIDDEN = "IsHidden";
        public const string MONITORED_PROPERTY = "MonitoredProperty";
        public const string NAME_NORMALIZED = "NameNormalized";
        public const string NAME_UNIQUIFIED = "NameUniquified";
        /// <summary>
        /// NAMESPACE_STRATEGY, PREFIX and SEPARATOR match the names of IFactory.NamespaceStrategy
        /// and the INamespaceStrategy Prefix and Separator members.
        /// </summary>
        public const string NAMESPACE_STRATEGY = "NamespaceStrategy";
        public const string NAMESPACE_STRING = "NamespaceString";
        public const string NODES = "Nodes";
        public const string OUTGOINGS = "Outgoings";
        public const string OWNED_BEHAVIORS = "OwnedBehaviors";
        public const string OWNED_DIAGRAMS = "OwnedDiagrams";
        public const string OWNED_ENDS = "OwnedEnds";
        public const string OWNED_OPERATIONS = "OwnedOperations";
        public const string OWNED_PARAMETERS = "OwnedParameters";
        public const string OWNED_TAGGED_VALUES = "OwnedTaggedValues";
        public const string OWNED_TRIGGERS = "OwnedTriggers";
        public const string OWNING_CLASSIFIER = "OwningClassifier";
        public const string OWNING_FACTORY = "OwningFactory";
        public const string PARAMETER = "Parameter";
        public const string PATH = "Path";
        public const string PREFIX = "Prefix";
        public const string PROPERTY_ASSIGNED_TO_RESULT = "PropertyAssignedToResult";
        public const string PROPERTY_ASSIGNED_TO_RESULT_NAME = "PropertyAssignedToResultName";
        public const string PROPERTY_KIND = "PropertyKind";
        public const string RESULTS = "Results";
        public const string SEPARATOR = "Separator";
        public const string SOURCE = "Source";
        public const string STEREOTYPE = "Stereotype";
        public const string STEREOTYPE_FULL_QUALIFIED_NAME = "StereotypeFullQualifiedName";
        public const string STEREOTYPE_NAME = "StereotypeName";
        public const string STEREOTYPES = "Stereotypes";
        public const string SUB_PSEUDO_STATES = "SubPseudoStates";
        public const string SUB_REGIONS = "SubRegions";
        public const string SUB_STATES = "SubStates";
        public const string SUB_VERTEXES = "SubVertexes";
        public const string TARGET = "Target";
        public const string TIME_PROVIDER_PROPERTY = "TimeProviderProperty";
        public const string UML_TYPE = "UmlType";
        public const string VALUE = "Value";
    }
}
