// The string tables below are named by the converter pieces (ToEaDbConverter.N.cs / ToUmlConverter.N.cs) and
// exist nowhere else. Like App.Resources.StringDecoder they hide the converter's own strings; their data is not in
// this repository, so each table keeps a cache that is never filled and every entry only reads its slot.
namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Strings
{
	internal static class StringTableMapping
	{
		internal static string[] CachedStrings;

		internal static string Access => CachedStrings[0];
		internal static string Behavior => CachedStrings[1];
		internal static string ClassidXref => CachedStrings[2];
		internal static string Client => CachedStrings[3];
		internal static string Description => CachedStrings[4];
		internal static string DescriptionXref => CachedStrings[5];
		internal static string DestClassXref => CachedStrings[6];
		internal static string DestClassifierGuid => CachedStrings[7];
		internal static string DestEndpointXref => CachedStrings[8];
		internal static string DestStyleGuid => CachedStrings[9];
		internal static string Element_Guid => CachedStrings[10];
		internal static string EndTag => CachedStrings[11];
		internal static string ExpressionClassifier => CachedStrings[12];
		internal static string ExpressionConst => CachedStrings[13];
		internal static string ExpressionDefault => CachedStrings[14];
		internal static string ExpressionKind => CachedStrings[15];
		internal static string ExpressionType => CachedStrings[16];
		internal static string Interpretation => CachedStrings[17];
		internal static string IsConstXref => CachedStrings[18];
		internal static string KindXref => CachedStrings[19];
		internal static string Link => CachedStrings[20];
		internal static string Name => CachedStrings[21];
		internal static string NameXref => CachedStrings[22];
		internal static string Namespace => CachedStrings[23];
		internal static string None => CachedStrings[24];
		internal static string OpSeq => CachedStrings[25];
		internal static string PosXref => CachedStrings[26];
		internal static string ProcOptionAllowDuplicates => CachedStrings[27];
		internal static string ProcOptionIsOrdered => CachedStrings[28];
		internal static string RendezvousConstrTargetGuid => CachedStrings[29];
		internal static string RendezvousGuid => CachedStrings[30];
		internal static string RendezvousTemplParamSubstGuid => CachedStrings[31];
		internal static string ScopeXref => CachedStrings[32];
		internal static string StyleXref => CachedStrings[33];
		internal static string Supplier => CachedStrings[34];
		internal static string TakesFromXrefType => CachedStrings[35];
		internal static string TypeXref => CachedStrings[36];
		internal static string Visibility => CachedStrings[37];
		internal static string VisibilityXref => CachedStrings[38];
		internal static string Wxtra => CachedStrings[39];
		internal static string X_EATable => CachedStrings[40];
		internal static string X_Notes => CachedStrings[41];
		internal static string XrefSupplier => CachedStrings[42];
		internal static string XrefTable => CachedStrings[43];
		internal static string XrefType_Metatype => CachedStrings[44];
		internal static string XrefType_Note => CachedStrings[45];
		internal static string Xref_PublicValue_Source => CachedStrings[46];
		internal static string _Type => CachedStrings[47];
		internal static string destMetaType => CachedStrings[48];
		internal static string sourceMetaType => CachedStrings[49];
	}

	internal static class StringTableMiscellaneous
	{
		internal static string[] CachedStrings;

		internal static string EaParameterType => CachedStrings[0];
		internal static string NoAccessValue => CachedStrings[1];
		internal static string NoDirection => CachedStrings[2];
		internal static string NoGuidReferenceBasedOn => CachedStrings[3];
		internal static string ParameterDirection => CachedStrings[4];
	}

	internal static class StringTableMyUmlSource
	{
		internal static string[] CachedStrings;

		internal static string AssocSourceTemplateParameterSubstitution => CachedStrings[0];
		internal static string AssocTargetTemplateParameterSubstitutionMetaTargetType => CachedStrings[1];
		internal static string CandidateToBePatternElement => CachedStrings[2];
		internal static string PropertyInterpretationAsNumeric => CachedStrings[3];
		internal static string PropertyInterpretationAsText => CachedStrings[4];
	}

	internal static class StringTablePatterns
	{
		internal static string[] CachedStrings;

		internal static string CollEntriesParamIsAllowDuplicatesSetInNotes => CachedStrings[0];
		internal static string CollEntriesParamIsOrderedInNotesSet => CachedStrings[1];
		internal static string EaTemplateCollectionItemInfo => CachedStrings[2];
		internal static string EaTemplateConstraintNote => CachedStrings[3];
		internal static string EaTemplateParameterTypeInNotes => CachedStrings[4];
	}

	internal static class StringTableTypes
	{
		internal static string[] CachedStrings;

		internal static string Unspecified => CachedStrings[0];
		internal static string bool_true => CachedStrings[1];
	}
}
