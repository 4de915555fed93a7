/*
 * Gathers the fixed texts of FacadeExtensions into groups: null-argument names, exception
 * messages, reference groups copied from ReferenceConstant, property names and namespaces, info
 * tags, GUID seeds and format, tag names with waypoint formats, and stereotype names. Every member
 * is a compile-time string constant.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml
{
    /// <summary>
    /// Texts used by <see cref="FacadeExtensions"/>: argument names, messages, reference group,
    /// property, tag and info tag names. Reference groups are those the facade classes read.
    /// </summary>
    internal static class Values
    {
        // Names of the checked arguments
        public const string ArgumentNull_Type = "i";
        public const string ArgumentNull_Classifier = "classifier";
        public const string ArgumentNull_Port = "port";
        public const string ArgumentNull_Connection = "connection";
        public const string ArgumentNull_Association = "association";
        public const string ArgumentNull_ConnectedElements = "connectedElements";
        public const string ArgumentNull_RedefinedProperty = "redefinedProperty";
        public const string ArgumentNull_RedefinedPropertyToRemove = "redefinedPropertyToRemove";
        public const string ArgumentNull_SubsettedProperty = "subsettedProperty";
        public const string ArgumentNull_SubsettedPropertyToRemove = "subsettedPropertyToRemove";
        public const string ArgumentNull_Diagram = "diagram";

        // Messages
        public const string NotSupported_NotModelOwnable = "The element is not a model element that can be owned.";
        public const string NotSupported_NotImplemented = "The operation is not supported by this facade.";
        public const string NotSupported_AssociationLessThan2Ends = "An association needs at least two ends.";
        public const string NotSupported_DoesNotInheritIMyNamedElement = "The connected element is not an IMyNamedElement.";
        public const string AlreadyAssimilated_Type = "The connector is already assigned to a diagram.";
        public const string NotAssigned_Type = "The connector is not assigned to a diagram.";
        public const string ParentNotFound_Type = "The diagram of the connector could not be found.";
        public const string NotSupportedParentType_Type = "The diagram of the connector is not a sequence diagram.";
        public const string NotSupportedParent_Type = "Only sequence diagrams are supported.";
        public const string NotFound_CandidateElement = "The connector does not connect two elements.";

        // Reference groups
        public const string Type = ReferenceConstant.TYPE;
        /// <summary>
        /// Like the other reference groups below, this is a const copy of a ReferenceConstant value
        /// and follows it only after a rebuild.
        /// </summary>
        public const string Owner_Type = ReferenceConstant.OWNER;
        // An end refers to its element as connected object (read by ConnectedElement); a
        // connection refers to its second element as target.
        public const string Child0_Type = ReferenceConstant.CONNECTED_OBJECT;
        public const string Child1_Type = ReferenceConstant.TARGET;
        public const string Association_Type = ReferenceConstant.ASSOCIATION_CONNECTOR_END_OWNER;
        public const string Trigger_Type = ReferenceConstant.TRIGGER_REFERENCE;
        public const string ConveyedItem_Type = ReferenceConstant.CONVEYED_INFORMATION_FLOW_ITEM;
        public const string Realizations_Type = ReferenceConstant.INFORMATION_FLOW_ABSTRACTION;
        public const string RedefinedProperties_Type = ReferenceConstant.REDEFINED_PROPERTY;
        public const string SubsettedProperties_Type = ReferenceConstant.SUBSETTED_PROPERTY;
        public const string RaisedException_Type = ReferenceConstant.RAISED_EXCEPTION;
        public const string AnnotatedElement_Type = ReferenceConstant.ANNOTATED_ELEMENT;
        public const string OwningDiagram_Type = ReferenceConstant.CONNECTOR_DIAGRAM;
        /// <summary>
        /// Despite its name, this is a reference group, the message connector constant, and not a
        /// type name.
        /// </summary>
        public const string NewMessageType_Type = ReferenceConstant.MESSAGE_CONNECTOR;

        // Property names and namespaces
        public const string NewMessageName_Type = "MyUml";
        /// <summary>
        /// Property_Type and ValueKind_Type are two names for the one namespace MyUmlExt, while
        /// NewMessageName_Type names MyUml; changing one constant leaves the other as it is.
        /// </summary>
        public const string Property_Type = "MyUmlExt";
        public const string ValueKind_Type = "MyUmlExt";
        public const string PropertyKind_Type = "PropertyKind";
        public const string Visibility_Type = "Visibility";
        /// <summary>
        /// Go by the value: this is the property name MessageSort, whatever the constant is called.
        /// </summary>
        public const string ViewPropertyValueWrapper_Type = "MessageSort";
        public const string PropertyType_Type = "PropertyType";
        public const string PropertyValue_Type = "PropertyValue";
        /// <summary>
        /// The names ending in 2 form a second type, value and kind set beside the first.
        /// </summary>
        public const string PropertyType2_Type = "PropertyType2";
        public const string PropertyValue2_Type = "PropertyValue2";
        public const string ValueKind2_Type = "ValueKind2";

        // Info tags; VersionInfoTagValue_Type is also the empty start value of tags
        public const string VersionInfoTag_Type = "VersionInfo";
        public const string Version_Type = "Version";
        public const string VersionInfoTagValue_Type = "";

        // GUID seeds and format
        public const string GuidPostFix0_Type = "GuidPostFix0";
        public const string GuidPostFix1_Type = "GuidPostFix1";
        public const string GuidPostFix2_Type = "GuidPostFix2";
        public const string AssociationEndGuid_Type = "AssociationEndGuid";
        /// <summary>
        /// The "B" format of Guid.ToString writes the 32 hex digits in hyphenated groups inside
        /// braces, as in {00000000-0000-0000-0000-000000000000}.
        /// </summary>
        public const string GuidFormat_Type = "B";

        // Tags. Tag names are full names, so the profile part passed beside them stays empty.
        public const string StereotypeName_Type = "";
        public const string DiagramWaypointOffset_Type = "";
        /// <summary>
        /// Each tag name joins profile and tag with "::", the separator also used for qualified
        /// stereotype names.
        /// </summary>
        public const string ConnectorSequenceNumber_Type = "EA Specifics 1.0::SeqNo";
        public const string DiagramWaypoints_Type = "EA Specifics 1.0::DiagramWaypoints";
        public const string DiagramWaypointsShifted_Type = "EA Specifics 1.0::DiagramWaypointsShifted";
        public const string DiagramWaypointsShiftedAbsolute_Type = "EA Specifics 1.0::DiagramWaypointsShiftedAbsolute";
        public const string MyUmlAnnotatedElement_Type = "EA Specifics 1.0::AnnotatedElement";
        public const string OwningDiagramGuid_Type = "EA Specifics 1.0::DiagramGuid";
        public const string TypeTag_Type = "EA Specifics 1.0::Type";
        /// <summary>
        /// The path tag's value is a run of WaypointValues_Type entries: points (10,20) and (30,40)
        /// format to "10:20;" and "30:40;", giving "10:20;30:40;".
        /// </summary>
        public const string Waypoints_Type = "EA Specifics 1.0::Path";
        // One "x:y;" waypoint of the path tag, read back by MyGraphEdge.WayPoints
        public const string WaypointValues_Type = "{0}:{1};";
        // Vertical offset inside a waypoint string, matched by "\[(\d+(,\d+)*)"
        public const string Location_Type = "[{0}]";
        /// <summary>
        /// LocationX_Type has no closing bracket because the pattern reads only digits after "[":
        /// 40 formats to "[40" here and to "[40]" with Location_Type, and either way the pattern
        /// captures "40".
        /// </summary>
        public const string LocationX_Type = "[{0}";

        // Stereotypes and their tags
        public const string StereotypeNameNesting_DataType = "nesting";
        /// <summary>
        /// A qualified stereotype name: the part before "::" is the profile, UniqueMint, and the
        /// part after it is the stereotype, Image.
        /// </summary>
        public const string CLASS_IMAGE = "UniqueMint::Image";
        public const string ExtensionNameTagValueName = "ExtensionName";
        public const string ImageTagValueName = "Image";
        public const string ImageExtension_Type = "Bitmap";
        public const string DataExtension_Type = "Metafile";
    }
}
