/*
 * Holds the string names of UML properties as compile-time constants, so code can refer to a
 * property by a checked symbol rather than a repeated literal. Many values match, character for
 * character, keys passed as literals to PropertyBagItem attributes, such as "Cx", "Scale" and
 * "IsReplaceAll", so a rename here must be made there by hand. Because these are const fields, C#
 * copies their values into each assembly that uses them, and such assemblies must be rebuilt to
 * see a changed value.
 */
namespace CYRIVEL.DataModels.MyUml.StringConstants
{
    /// <summary>
    ///     Names of the UML properties of model elements.
    /// </summary>
    public static class MyUml
    {
        /// <summary>
        /// These first four entries sit ahead of the otherwise alphabetical list, so a new name
        /// cannot be placed by position alone.
        /// </summary>
        public const string IS_DESTROY_OWNED_OBJECTS = "IsDestroyOwnedObjects";
        public const string IS_DESTROY_LINKS = "IsDestroyLinks";
        /// <summary>
        /// Mirrors MyUmlExt.MYUML_EXT, the value graph node and edge attributes pass as their
        /// Namespace for extension properties.
        /// </summary>
        public const string MYUML = "MyUml";
        /// <summary>
        /// Same text as MyUmlExt.NOT_SUPPORTED; the two are separate constants, so changing one
        /// leaves the other unchanged.
        /// </summary>
        public const string NOT_SUPPORTED = "Not Supported";
        public const string ACTIVITY = "Activity";
        public const string AGGREGATION_KIND = "AggregationKind";
        public const string ANNOTATED_ELEMENTS = "AnnotatedElements";
        public const string ARGUMENTS = "Arguments";
        public const string BEHAVIOR = "Behavior";
        public const string BODY = "Body";
        public const string BODY_OUTPUT = "BodyOutput";
        public const string BODY_PART = "BodyPart";
        /// <summary>
        /// BOTTOM, LEFT, RIGHT and TOP hold the plain names, while RECT_BOTTOM and its siblings
        /// hold the "Rect"-prefixed keys that the graph node's Bottom, Left, Right and Top
        /// properties are stored under.
        /// </summary>
        public const string BOTTOM = "Bottom";
        public const string CHANGE_EXPRESSION = "ChangeExpression";
        public const string CLASS = "Class";
        public const string CLASSIFIER_BEHAVIOR = "ClassifierBehavior";
        public const string CLAUSE = "Clause";
        public const string CLIENT = "Client";
        public const string CONNECTOR = "Connector";
        /// <summary>
        /// CONSTRAINT_WEIGHT, CONSTRAINT_STATUS, DEFAULT_VALUE, INCOMINGS, OUTGOINGS, OWNED_ENDS,
        /// PARAMETER, TARGET and VALUE carry the same strings in MyUmlExt, so the text alone does
        /// not show which set a name came from.
        /// </summary>
        public const string CONSTRAINT_WEIGHT = "ConstraintWeight";
        public const string CONSTRAINT_STATUS = "ConstraintStatus";
        public const string CONVEYED = "Conveyed";
        /// <summary>
        /// CX and CY equal the keys of the diagram's width and height, whose defaults are 800 and
        /// 1100.
        /// </summary>
        public const string CX = "Cx";
        public const string CY = "Cy";
        public const string DECIDER = "Decider";
        public const string DEFAULT_VALUE = "DefaultValue";
        public const string DEPLOYMENT_LOCATION = "DeploymentLocation";
        /// <summary>
        /// Names IMyDiagram.DiagramType, which unlike the diagram's other settings carries no
        /// PropertyBagItem default.
        /// </summary>
        public const string DIAGRAM_TYPE = "DiagramType";
        public const string DIRECTION = "Direction";
        public const string DO_ACTIVITY = "DoActivity";
        public const string DOCUMENTATION = "Documentation";
        public const string ELEMENT = "Element";
        public const string ENDS = "Ends";
        public const string ENTRY = "Entry";
        public const string EVENT = "Event";
        public const string EXECUTION_LOCATION = "ExecutionLocation";
        public const string EXIT = "Exit";
        public const string EXPRESSION = "Expression";
        public const string FILE_NAME = "FileName";
        public const string FIRST = "First";
        public const string FIRST_EVENT = "FirstEvent";
        public const string FROM_ACTION = "FromAction";
        public const string GENERAL = "General";
        public const string GRAPH_EDGES = "GraphEdges";
        public const string GRAPH_NODES = "GraphNodes";
        public const string GUARD = "Guard";
        /// <summary>
        /// HIGHLIGHT_IMPORTS, IS_LOCKED and the SHOW_ names equal the diagram's boolean property
        /// bag keys; only the SHOW_ ones default to true.
        /// </summary>
        public const string HIGHLIGHT_IMPORTS = "HighlightImports";
        /// <summary>
        /// Names the graph node's read-only HyperlinkedElement, which has no property bag
        /// attribute, unlike the writable Hyperlink stored under MyUmlExt.HYPERLINK.
        /// </summary>
        public const string HYPERLINKED_ELEMENT = "HyperlinkedElement";
        public const string IN_ACTIVITY = "InActivity";
        public const string INCOMINGS = "Incomings";
        public const string INPUT_ELEMENT = "InputElement";
        public const string INTERACTION_OPERATOR = "InteractionOperator";
        public const string INTERFACE = "Interface";
        public const string IS_ABSTRACT = "IsAbstract";
        public const string IS_ACTIVE = "IsActive";
        public const string IS_ASSURED = "IsAssured";
        public const string IS_CONJUGATED = "IsConjugated";
        public const string IS_DETERMINATE = "IsDeterminate";
        public const string IS_DIMENSION = "IsDimension";
        public const string IS_DIRECT = "IsDirect";
        public const string IS_EXTERNAL = "IsExternal";
        public const string IS_FINAL_SPECIALIZATION = "IsFinalSpecialization";
        public const string IS_LOCKED = "IsLocked";
        public const string IS_NAVIGABLE = "IsNavigable";
        public const string IS_QUERY = "IsQuery";
        public const string IS_READ_ONLY = "IsReadOnly";
        public const string IS_REMOVE_DUPLICATES = "IsRemoveDuplicates";
        /// <summary>
        /// Equals the key of IMyAddVariableValueAction.IsReplaceAll, whose default is false.
        /// </summary>
        public const string IS_REPLACE_ALL = "IsReplaceAll";
        public const string IS_STATIC = "IsStatic";
        public const string IS_TESTED_FIRST = "IsTestedFirst";
        public const string KIND = "Kind";
        public const string LANGUAGE = "Language";
        public const string LEFT = "Left";
        public const string LOOP_VARIABLE = "LoopVariable";
        public const string LOOP_VARIABLE_INPUT = "LoopVariableInput";
        public const string LOWER_BOUND = "LowerBound";
        public const string MAX = "Max";
        public const string MAX_INT = "MaxInt";
        public const string MESSAGE_SORT = "MessageSort";
        public const string METHOD = "Method";
        public const string MIN = "Min";
        public const string MIN_INT = "MinInt";
        public const string MODE = "Mode";
        public const string MUST_ISOLATE = "MustIsolate";
        public const string NAME = "Name";
        public const string OBJECT = "Object";
        public const string OPERATION = "Operation";
        /// <summary>
        /// Equals the diagram orientation key, whose default text "None" is the name of
        /// DiagramOrientationKinds.None.
        /// </summary>
        public const string ORIENTATION = "Orientation";
        public const string OUTGOINGS = "Outgoings";
        public const string OUTPUT_ELEMENT = "OutputElement";
        public const string OWNED_ATTRIBUTES = "OwnedAttributes";
        public const string OWNED_ELEMENTS = "OwnedElements";
        public const string OWNED_ENDS = "OwnedEnds";
        public const string OWNER = "Owner";
        public const string PARAMETER = "Parameter";
        public const string PREDECESSOR_CLAUSE = "PredecessorClause";
        public const string PROVIDED = "Provided";
        public const string QUALIFIED_NAME = "QualifiedName";
        public const string REALIZATIONS = "Realizations";
        public const string RECT_BOTTOM = "RectBottom";
        public const string RECT_LEFT = "RectLeft";
        public const string RECT_RIGHT = "RectRight";
        public const string RECT_TOP = "RectTop";
        public const string REFERS_TO = "RefersTo";
        public const string REGION_AS_INPUT = "RegionAsInput";
        public const string REGION_AS_OUTPUT = "RegionAsOutput";
        public const string RELATED_ELEMENTS = "RelatedElements";
        public const string REPRESENTS = "Represents";
        public const string REQUIRED = "Required";
        public const string RESULT = "Result";
        public const string RIGHT = "Right";
        public const string ROLE = "Role";
        /// <summary>
        /// Equals the key of the diagram's zoom factor, a long that defaults to 100.
        /// </summary>
        public const string SCALE = "Scale";
        public const string SECOND = "Second";
        public const string SECOND_EVENT = "SecondEvent";
        public const string SETUP_PART = "SetupPart";
        public const string SHOW_DETAILS = "ShowDetails";
        public const string SHOW_PACKAGE_CONTENTS = "ShowPackageContents";
        public const string SHOW_PRIVATE = "ShowPrivate";
        public const string SHOW_PROTECTED = "ShowProtected";
        public const string SHOW_PUBLIC = "ShowPublic";
        public const string SIGNAL = "Signal";
        public const string SIGNATURE = "Signature";
        public const string SPECIFIC = "Specific";
        public const string SPECIFICATION = "Specification";
        public const string STATE = "State";
        public const string STATE_MACHINE = "StateMachine";
        public const string STRUCTURAL_FEATURE = "StructuralFeature";
        public const string SUB_MACHINE = "SubMachine";
        public const string SUCCESSOR_CLAUSE = "SuccessorClause";
        public const string SUPPLIER = "Supplier";
        public const string TARGET = "Target";
        public const string TEST = "Test";
        public const string TOP = "Top";
        public const string TRIGGERS = "Triggers";
        public const string TYPE = "Type";
        public const string UPPER_BOUND = "UpperBound";
        public const string VALUE = "Value";
        public const string VISIBILITY = "Visibility";
        /// <summary>
        /// Names the graph edge's WayPoints, an enumeration of double collections, which carries no
        /// property bag attribute.
        /// </summary>
        public const string WAY_POINTS = "WayPoints";
        public const string WHEN = "When";
        /// <summary>
        /// Equals the graph node's z-order key, which defaults to 0.
        /// </summary>
        public const string ZORDER = "ZOrder";
    }
}
