// The string tables below are named by the converter pieces (ToEaDbConverter.N.cs / ToUmlConverter.N.cs) and
// exist nowhere else. Like App.Resources.StringDecoder they hide the converter's own strings; their data is not in
// this repository, so each table keeps a cache that is never filled and every entry only reads its slot.
namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
	internal static class InternalStrings
	{
		internal static string[] CachedStrings;

		internal static string Connector_Direction_SourceToDest => CachedStrings[0];
		internal static string Connector_ExtensionRealized => CachedStrings[1];
		internal static string Connector_SubTypeInformation => CachedStrings[2];
		internal static string EaObject_Stereotype_TemplateParameter => CachedStrings[3];
		internal static string EaObject_Stereotype_ValueLifeline => CachedStrings[4];
		internal static string FragmentGeneric_GroupName => CachedStrings[5];
		internal static string FragmentGeneric_Name => CachedStrings[6];
		internal static string FragmentGeneric_PropId => CachedStrings[7];
		internal static string GenericElement_Name => CachedStrings[8];
		internal static string GenericElement_OwnerType => CachedStrings[9];
		internal static string GenericElement_PropId => CachedStrings[10];
		internal static string GenericElement_Type => CachedStrings[11];
		internal static string LiteralString_Empty => CachedStrings[12];
		internal static string LiteralString_EmptyWithUnderScore => CachedStrings[13];
		internal static string OdmElement_OdmId => CachedStrings[14];
		internal static string RealizationId => CachedStrings[15];
		internal static string TaggedValue_DataType => CachedStrings[16];
		internal static string TaggedValue_End => CachedStrings[17];
		internal static string TaggedValue_Fragment => CachedStrings[18];
		internal static string TaggedValue_FragmentOperatorId => CachedStrings[19];
		internal static string TaggedValue_FragmentProperties => CachedStrings[20];
		internal static string TaggedValue_FragmentType => CachedStrings[21];
		internal static string TaggedValue_Label => CachedStrings[22];
		internal static string TaggedValue_LiteralString => CachedStrings[23];
		internal static string TaggedValue_OwnerId => CachedStrings[24];
		internal static string TaggedValue_OwnerType => CachedStrings[25];
		internal static string TaggedValue_SignatureId => CachedStrings[26];
		internal static string TaggedValue_TemplateParameterProperties => CachedStrings[27];
		internal static string TaggedValue_TemplateTimelineType => CachedStrings[28];
		internal static string TaggedValue_Type => CachedStrings[29];
		internal static string TemplateParameter_RefId => CachedStrings[30];
		internal static string Template_GroupName => CachedStrings[31];
		internal static string ValueReference_GroupName => CachedStrings[32];
	}

	internal static class MyUmlField
	{
		internal static string[] CachedStrings;

		internal static string Base => CachedStrings[0];
		internal static string Classifier => CachedStrings[1];
		internal static string Client => CachedStrings[2];
		internal static string Element => CachedStrings[3];
		internal static string ImplementedInterface => CachedStrings[4];
		internal static string Name => CachedStrings[5];
		internal static string Owner => CachedStrings[6];
		internal static string Parameter => CachedStrings[7];
		internal static string RedefinedElement => CachedStrings[8];
		internal static string Source => CachedStrings[9];
		internal static string State => CachedStrings[10];
		internal static string Stereotype => CachedStrings[11];
		internal static string Target => CachedStrings[12];
		internal static string Transition => CachedStrings[13];
	}

	internal static class RegularColumnNames
	{
		internal static string[] CachedStrings;

		internal static string ID => CachedStrings[0];
		internal static string NAME => CachedStrings[1];
	}

	internal static class Keywords
	{
		internal static string[] CachedStrings;

		internal static string FeatureReferenceRole => CachedStrings[0];
		internal static string IntermediateType => CachedStrings[1];
		internal static string MakeUnique => CachedStrings[2];
		internal static string MapEaTableTag => CachedStrings[3];
		internal static string TagOnClassifierIndicatorPrefix => CachedStrings[4];
		internal static string TagOnConnector => CachedStrings[5];
		internal static string TagOnConnectorAfterIndicatorPrefix => CachedStrings[6];
		internal static string TagOnConnectorBeforeIndicatorPrefix => CachedStrings[7];
	}

	internal static class Properties
	{
		internal static string[] CachedStrings;

		internal static string Cx => CachedStrings[0];
		internal static string LineStyle => CachedStrings[1];
		internal static string Property => CachedStrings[2];
		internal static string PropertyName => CachedStrings[3];
		internal static string ST => CachedStrings[4];
		internal static string act_str => CachedStrings[5];
		internal static string anonydesc => CachedStrings[6];
		internal static string bct_str => CachedStrings[7];
		internal static string bo => CachedStrings[8];
	}

	internal static class PropertyTypes
	{
		internal static string[] CachedStrings;

		internal static string String => CachedStrings[0];
	}

	internal static class EaTemplates
	{
		internal static string[] CachedStrings;

		internal static string ShortDescriptionToLong => CachedStrings[0];
	}

	internal static class EaxTemplates
	{
		internal static string[] CachedStrings;

		internal static string t_xref_Notes_FormatSource => CachedStrings[0];
		internal static string t_xref_Notes_FormatTarget => CachedStrings[1];
	}

	internal static class MetaInfoTags
	{
		internal static string[] CachedStrings;

		internal static string Invariants => CachedStrings[0];
		internal static string Stereotypes => CachedStrings[1];
	}

	internal static class Stereotypes
	{
		internal static string[] CachedStrings;

		internal static string none => CachedStrings[0];
	}

	internal static class MyUmlSchema
	{
		internal static string[] CachedStrings;

		internal static string SwimLanePropertyLabel => CachedStrings[0];
		internal static string SwimLanePropertyName => CachedStrings[1];
		internal static string SwimLanePropertyPrefix => CachedStrings[2];
	}

	internal static class AknProfile
	{
		internal static string[] CachedStrings;

		internal static string Identifier => CachedStrings[0];
		internal static string Prefix => CachedStrings[1];
	}

	internal static class InteropTools
	{
		internal static string[] CachedStrings;

		internal static string DiagramTypeIsX => CachedStrings[0];
		internal static string PackageEaTypeTag => CachedStrings[1];
	}

	internal static class Tags
	{
		internal static string[] CachedStrings;

		internal static string Name => CachedStrings[0];
	}

	internal sealed class PropertyData
	{
		internal static readonly PropertyData Instance = new PropertyData();

		internal static string[] CachedStrings;

		internal string BaseElementEaTypePropertyName => CachedStrings[0];
		internal string BaseElementGuidPropertyName => CachedStrings[1];
		internal string ExpressionPropertyName => CachedStrings[2];
		internal string Guid => CachedStrings[3];
		internal string HasStereotype => CachedStrings[4];
		internal string IsAbstractPropertyName => CachedStrings[5];
		internal string IsAdhoc => CachedStrings[6];
		internal string NameAsProfileTaggedValueName => CachedStrings[7];
		internal string SourceEaTypeTaggedValue => CachedStrings[8];
		internal string StereotypeAbstractProfileTaggedValueName => CachedStrings[9];
		internal string UmlInformationFlowProperty => CachedStrings[10];
		internal string UmlSendReceivePairsTag => CachedStrings[11];
		internal string VisibilityPropertyName => CachedStrings[12];
	}

	internal sealed class TagData
	{
		internal static readonly TagData Instance = new TagData();

		internal static string[] CachedStrings;

		internal string AllInitialAssigneeFqNameIsElementSuffix => CachedStrings[0];
		internal string AllInitialAssigneeFqNamePrefix => CachedStrings[1];
		internal string AllInitialAssigneeFqNameSuffix => CachedStrings[2];
		internal string AssigneeReduction => CachedStrings[3];
		internal string AssigneeReductionTagTemplate => CachedStrings[4];
		internal string BaseStereotype => CachedStrings[5];
		internal string EmptyTag => CachedStrings[6];
		internal string False => CachedStrings[7];
		internal string FqPackageNameTag => CachedStrings[8];
		internal string MetaclassTagName => CachedStrings[9];
		internal string PackageVersionTag => CachedStrings[10];
		internal string RequiredProfilesTag => CachedStrings[11];
		internal string SyncedDiagramTypeTag => CachedStrings[12];
	}

	internal sealed class ValueTypeData
	{
		internal static readonly ValueTypeData Instance = new ValueTypeData();

		internal static string[] CachedStrings;

		internal string GuidValueType => CachedStrings[0];
		internal string VisibilityKindValueType => CachedStrings[1];
		internal string XmiType => CachedStrings[2];
	}

	internal sealed class InfoTagData
	{
		internal static readonly InfoTagData Instance = new InfoTagData();

		internal static string[] CachedStrings;

		internal string UmlBaseElementEaType => CachedStrings[0];
		internal string UmlBaseElementInitialEaType => CachedStrings[1];
		internal string UmlBaseElementType => CachedStrings[2];
		internal string UmlDiagramDisplayType => CachedStrings[3];
		internal string UmlReductionBaseElementEaType => CachedStrings[4];
	}

	internal static class StringValueType
	{
		internal static string[] CachedStrings;

		internal static string Instance => CachedStrings[0];
	}
}
