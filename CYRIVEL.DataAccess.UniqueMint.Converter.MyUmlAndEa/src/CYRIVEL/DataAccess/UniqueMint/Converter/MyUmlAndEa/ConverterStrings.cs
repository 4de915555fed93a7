// Names, values and formats that the converter's partial files (ToEaDbConverter.*.cs / ToUmlConverter.*.cs)
// use and that no other file declares: the converter's own constants. Where the same name exists in the contracts
// or the model names (EaDb columns, MyUml properties), the member points at it.
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Support;
using CYRIVEL.DataModels.EaDb;
using EAField = CYRIVEL.DataModels.EaDb.StringConstants.EaDb;
using MyUml = CYRIVEL.DataModels.MyUml.StringConstants.MyUml;
using MyUmlExt = CYRIVEL.DataModels.MyUml.StringConstants.MyUmlExt;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
	// Values the callers do not determine are the member's own name.
	internal static class InternalStrings
	{
		/// <summary>EA's connector direction from source to destination.</summary>
		internal const string Connector_Direction_SourceToDest = "Source -> Destination";
		internal const string Connector_ExtensionRealized = "Connector_ExtensionRealized";
		internal const string Connector_SubTypeInformation = "Connector_SubTypeInformation";
		internal const string EaObject_Stereotype_TemplateParameter = "EaObject_Stereotype_TemplateParameter";
		internal const string EaObject_Stereotype_ValueLifeline = "EaObject_Stereotype_ValueLifeline";
		internal const string FragmentGeneric_GroupName = "FragmentGeneric_GroupName";
		internal const string FragmentGeneric_Name = "FragmentGeneric_Name";
		internal const string FragmentGeneric_PropId = MyUml.MYUML;
		/// <summary>The name of a value, fragment or timeline object, in the UML property namespace.</summary>
		internal const string GenericElement_Name = MyUml.NAME;
		internal const string GenericElement_OwnerType = "GenericElement_OwnerType";
		internal const string GenericElement_PropId = MyUml.MYUML;
		internal const string GenericElement_Type = "GenericElement_Type";
		internal const string LiteralString_Empty = "";
		internal const string LiteralString_EmptyWithUnderScore = "_";
		internal const string OdmElement_OdmId = "OdmElement_OdmId";
		internal const string RealizationId = "RealizationId";
		internal const string TemplateParameter_RefId = "TemplateParameter_RefId";
		internal const string Template_GroupName = "Template_GroupName";
		internal const string ValueReference_GroupName = "ValueReference_GroupName";

		/// <summary>Entries of a connector note: the entry's prefix, its value and TaggedValue_End.</summary>
		internal const string TaggedValue_End = ";";
		internal const string TaggedValue_DataType = "TaggedValue_DataType";
		internal const string TaggedValue_Fragment = "TaggedValue_Fragment";
		internal const string TaggedValue_FragmentOperatorId = "TaggedValue_FragmentOperatorId";
		internal const string TaggedValue_FragmentType = "TaggedValue_FragmentType";
		internal const string TaggedValue_Label = "TaggedValue_Label";
		internal const string TaggedValue_LiteralString = "TaggedValue_LiteralString" + TaggedValue_End;
		internal const string TaggedValue_OwnerId = "TaggedValue_OwnerId";
		internal const string TaggedValue_OwnerType = "TaggedValue_OwnerType";
		internal const string TaggedValue_SignatureId = "TaggedValue_SignatureId";
		internal const string TaggedValue_TemplateTimelineType = "TaggedValue_TemplateTimelineType";
		internal const string TaggedValue_Type = "TaggedValue_Type";
		/// <summary>{0}: the joined entries.</summary>
		internal const string TaggedValue_FragmentProperties = "{0}";
		/// <summary>
		/// {0}: identifier, {1}: name, {2}: signature entry or empty, {3}: owner id, {4}: timeline type entry or empty;
		/// identifier and name are labelled as in the value connector's note.
		/// </summary>
		internal const string TaggedValue_TemplateParameterProperties =
			TaggedValue_Label + "{0}" + TaggedValue_End + TaggedValue_DataType + "{1}" + TaggedValue_End + "{2}" +
			TaggedValue_OwnerId + "{3}" + TaggedValue_End + "{4}";
	}

	// Values the callers do not determine are the member's own name.
	/// <summary>Reference groups, properties and tags of the UML objects.</summary>
	internal static class MyUmlField
	{
		internal const string Base = "Base";
		internal const string Classifier = ReferenceConstant.CLASSIFIER_MULTI;
		internal const string Client = MyUml.CLIENT;
		internal const string Element = MyUml.ELEMENT;
		internal const string ImplementedInterface = "ImplementedInterface";
		internal const string Name = MyUml.NAME;
		internal const string Owner = ReferenceConstant.OWNER;
		internal const string Parameter = ReferenceConstant.PARAMETER;
		internal const string RedefinedElement = "RedefinedElement";
		internal const string Source = ReferenceConstant.SOURCE;
		internal const string State = MyUml.STATE;
		internal const string Stereotype = MyUmlExt.STEREOTYPE;
		internal const string Target = ReferenceConstant.TARGET;
		internal const string Transition = "Transition";
	}

	/// <summary>Property namespaces: ID of the EA columns written, NAME of the UML name read.</summary>
	internal static class RegularColumnNames
	{
		internal const string ID = EAField.EADB;
		internal const string NAME = MyUml.MYUML;
	}

	// Values the callers do not determine are the member's own name.
	internal static class Keywords
	{
		/// <summary>Group of the reference from a tagged-value row to its owner.</summary>
		internal const string FeatureReferenceRole = ReferenceConstant.OWNER;
		internal const string IntermediateType = "IntermediateType";
		internal const string MakeUnique = "MakeUnique";
		/// <summary>Meta info tag naming the EA table of an object, as the EA reader and the facade read it.</summary>
		internal const string MapEaTableTag = "EaTable";
		internal const string TagOnClassifierIndicatorPrefix = "TagOnClassifierIndicatorPrefix";
		internal const string TagOnConnector = "TagOnConnector";
		internal const string TagOnConnectorAfterIndicatorPrefix = "TagOnConnectorAfterIndicatorPrefix";
		internal const string TagOnConnectorBeforeIndicatorPrefix = "TagOnConnectorBeforeIndicatorPrefix";
	}

	// Values the callers do not determine are the member's own name.
	internal static class Properties
	{
		internal const string Cx = "Cx";
		internal const string LineStyle = EAField.LineStyle;
		internal const string Property = EAField.Property;
		internal const string PropertyName = "PropertyName";
		internal const string ST = "ST";
		internal const string act_str = "act_str";
		internal const string anonydesc = "anonydesc";
		internal const string bct_str = "bct_str";
		internal const string bo = "bo";
	}

	// Values the callers do not determine are the member's own name.
	internal static class PropertyTypes
	{
		internal const string String = "String";
	}

	internal static class EaTemplates
	{
		/// <summary>EA's tagged value text when the value is too long for its column and lives in the notes.</summary>
		internal const string ShortDescriptionToLong = "<memo>";
	}

	internal static class EaxTemplates
	{
		/// <summary>EA's base class of a tagged value on the source or target end of a connector.</summary>
		internal const string t_xref_Notes_FormatSource = "ASSOCIATION_SOURCE";
		internal const string t_xref_Notes_FormatTarget = "ASSOCIATION_TARGET";
	}

	// Values the callers do not determine are the member's own name.
	internal static class MetaInfoTags
	{
		internal const string Invariants = "Invariants";
		internal const string Stereotypes = "Stereotypes";
	}

	internal static class Stereotypes
	{
		/// <summary>EA's t_xref supplier of a record without one.</summary>
		internal const string none = "<none>";
	}

	// Values the callers do not determine are the member's own name.
	internal static class MyUmlSchema
	{
		/// <summary>The swimlanes column of an EA diagram, in the EA column namespace.</summary>
		internal const string SwimLanePropertyLabel = EAField.EADB;
		internal const string SwimLanePropertyName = EAField.Swimlanes;
		internal const string SwimLanePropertyPrefix = "SwimLanePropertyPrefix";
	}

	/// <summary>The profile whose extensions give profile elements their EA type (the converter's EA_SPECIFICS_1_0).</summary>
	internal static class AknProfile
	{
		internal const string Identifier = ProfileName.EaSpecifics10;
		internal const string Prefix = ProfileName.EaSpecifics10CC;
	}

	internal static class InteropTools
	{
		/// <summary>EA's diagram type that names no DiagramTypes member once its space becomes '_'.</summary>
		internal const string DiagramTypeIsX = "Use Case";
		internal const string PackageEaTypeTag = nameof(AllEaTypes.Package);
	}

	internal static class Tags
	{
		/// <summary>Group of the reference from an element to its type.</summary>
		internal const string Name = ReferenceConstant.TYPE;
	}

	// Values the callers do not determine are the member's own name.
	internal sealed class PropertyData
	{
		internal static readonly PropertyData Instance = new PropertyData();

		/// <summary>As on the stereotype placeholders of UniqueMint: bare name, full name, guid and visibility.</summary>
		internal string BaseElementGuidPropertyName => MyUml.NAME;
		internal string NameAsProfileTaggedValueName => MyUmlExt.STEREOTYPE_FULL_QUALIFIED_NAME;
		internal string Guid => MyUmlExt.GUID;
		internal string VisibilityPropertyName => MyUml.VISIBILITY;
		internal string IsAbstractPropertyName => MyUml.IS_ABSTRACT;
		internal string BaseElementEaTypePropertyName => nameof(BaseElementEaTypePropertyName);
		internal string ExpressionPropertyName => nameof(ExpressionPropertyName);
		internal string HasStereotype => nameof(HasStereotype);
		internal string IsAdhoc => nameof(IsAdhoc);
		internal string SourceEaTypeTaggedValue => nameof(SourceEaTypeTaggedValue);
		internal string StereotypeAbstractProfileTaggedValueName => nameof(StereotypeAbstractProfileTaggedValueName);
		internal string UmlInformationFlowProperty => nameof(UmlInformationFlowProperty);
		internal string UmlSendReceivePairsTag => nameof(UmlSendReceivePairsTag);
	}

	// Values the callers do not determine are the member's own name.
	internal sealed class TagData
	{
		internal static readonly TagData Instance = new TagData();

		internal string AllInitialAssigneeFqNameIsElementSuffix => nameof(AllInitialAssigneeFqNameIsElementSuffix);
		internal string AllInitialAssigneeFqNamePrefix => nameof(AllInitialAssigneeFqNamePrefix);
		internal string AllInitialAssigneeFqNameSuffix => nameof(AllInitialAssigneeFqNameSuffix);
		internal string AssigneeReduction => nameof(AssigneeReduction);
		/// <summary>Qualified tag name: {0} the stereotype's name, {1} the extension's name.</summary>
		internal string AssigneeReductionTagTemplate => "{0}" + Common.TagNameSeparator + "{1}";
		internal string BaseStereotype => nameof(BaseStereotype);
		internal string EmptyTag => string.Empty;
		internal string False => "false";
		internal string FqPackageNameTag => nameof(FqPackageNameTag);
		internal string MetaclassTagName => nameof(MetaclassTagName);
		internal string PackageVersionTag => nameof(PackageVersionTag);
		internal string RequiredProfilesTag => nameof(RequiredProfilesTag);
		internal string SyncedDiagramTypeTag => nameof(SyncedDiagramTypeTag);
	}

	/// <summary>Property namespaces: UML properties, and the EA columns of the source objects.</summary>
	internal sealed class ValueTypeData
	{
		internal static readonly ValueTypeData Instance = new ValueTypeData();

		internal string GuidValueType => MyUml.MYUML;
		internal string VisibilityKindValueType => MyUml.MYUML;
		internal string XmiType => EAField.EADB;
	}

	// Values the callers do not determine are the member's own name.
	internal sealed class InfoTagData
	{
		internal static readonly InfoTagData Instance = new InfoTagData();

		/// <summary>The UML type and the EA type meta info tags (as the readers write them); the EA diagram type column.</summary>
		internal string UmlBaseElementType => "UmlType";
		internal string UmlBaseElementEaType => "EaType";
		internal string UmlDiagramDisplayType => EAField.Diagram_Type;
		internal string UmlBaseElementInitialEaType => nameof(UmlBaseElementInitialEaType);
		internal string UmlReductionBaseElementEaType => nameof(UmlReductionBaseElementEaType);
	}

	/// <summary>Namespace of the extension properties.</summary>
	internal static class StringValueType
	{
		internal const string Instance = MyUmlExt.MYUML_EXT;
	}
}
