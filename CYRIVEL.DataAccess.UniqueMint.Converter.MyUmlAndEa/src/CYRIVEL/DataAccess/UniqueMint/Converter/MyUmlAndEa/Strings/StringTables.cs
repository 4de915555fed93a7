// Names, values and formats of the cross-reference (t_xref) records that ToEaDbConverter.5.cs builds for template
// parameter substitutions and operation parameters. They are the converter's own constants, declared nowhere else.
// Record fields are ';'-terminated like the converter's other records; EA column names come from the EaDb names.
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using EAField = CYRIVEL.DataModels.EaDb.StringConstants.EaDb;
using MyUml = CYRIVEL.DataModels.MyUml.StringConstants.MyUml;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Strings
{
	// Values the callers do not determine are the member's own name.
	internal static class StringTableMapping
	{
		/// <summary>Columns of the t_xref row (CreateEaElements), in the EA column namespace.</summary>
		internal const string Name = EAField.Name;
		internal const string Client = EAField.Client;
		internal const string _Type = EAField.Type;
		internal const string Behavior = EAField.Behavior;
		internal const string Supplier = EAField.Supplier;
		internal const string Link = EAField.Link;
		internal const string Namespace = EAField.Namespace;
		internal const string Visibility = EAField.Visibility;
		internal const string Description = EAField.Description;
		internal const string Access = "Access";
		internal const string Wxtra = "Wxtra";
		internal const string Interpretation = EAField.EADB;

		/// <summary>Meta info tags of the row: its EA table, and the notes carried over from the source object.</summary>
		internal const string X_EATable = Keywords.MapEaTableTag;
		internal const string Element_Guid = "Element_Guid";
		internal const string X_Notes = "X_Notes";

		/// <summary>EA's t_xref visibility of a public record.</summary>
		internal const string Xref_PublicValue_Source = "Public";
		/// <summary>Supplier of a record without one.</summary>
		internal const string XrefSupplier = Stereotypes.none;

		/// <summary>Seed of the row's guid.</summary>
		internal const string XrefTable = "XrefTable";

		/// <summary>The two references from the row back to its object, as the t_xref reader links a row to its client.</summary>
		internal const string DestClassifierGuid = ReferenceConstant.OWNER;
		internal const string DestStyleGuid = ReferenceConstant.XREF_OWNER;

		/// <summary>Names and behaviors of the records.</summary>
		internal const string XrefType_Note = "XrefType_Note";
		internal const string XrefType_Metatype = "XrefType_Metatype";
		internal const string TakesFromXrefType = "TakesFromXrefType";
		internal const string destMetaType = "destMetaType";
		internal const string sourceMetaType = "sourceMetaType";

		/// <summary>Tags of a template parameter substitution or parameter.</summary>
		internal const string RendezvousGuid = "RendezvousGuid";
		internal const string RendezvousConstrTargetGuid = "RendezvousConstrTargetGuid";
		internal const string RendezvousTemplParamSubstGuid = "RendezvousTemplParamSubstGuid";
		internal const string ProcOptionAllowDuplicates = "ProcOptionAllowDuplicates";
		internal const string ProcOptionIsOrdered = "ProcOptionIsOrdered";

		/// <summary>Properties of a parameter.</summary>
		internal const string ExpressionClassifier = "ExpressionClassifier";
		internal const string ExpressionConst = "ExpressionConst";
		internal const string ExpressionDefault = "ExpressionDefault";
		internal const string ExpressionKind = "ExpressionKind";
		internal const string ExpressionType = "ExpressionType";
		internal const string OpSeq = "OpSeq";

		/// <summary>Fields of a parameter's note: each is the field's prefix, its value and EndTag.</summary>
		internal const string EndTag = ";";
		internal const string None = "None";
		internal const string ClassidXref = "ClassidXref";
		internal const string NameXref = "NameXref";
		internal const string TypeXref = "TypeXref";
		internal const string DestClassXref = "DestClassXref";
		internal const string DestEndpointXref = "DestEndpointXref";
		internal const string DescriptionXref = "DescriptionXref";
		internal const string VisibilityXref = "VisibilityXref";
		internal const string ScopeXref = "ScopeXref";
		internal const string PosXref = "PosXref";
		internal const string KindXref = "KindXref";
		internal const string StyleXref = "StyleXref";
		internal const string IsConstXref = "IsConstXref";
	}

	// Values the callers do not determine are the member's own name.
	internal static class StringTableMiscellaneous
	{
		/// <summary>
		/// The empty value: the default of absent values, the separator of the joined note fields and the start of
		/// the notes, which make a takes-from record only when something was added to them.
		/// </summary>
		internal const string EaParameterType = "";
		internal const string NoAccessValue = "NoAccessValue";
		internal const string NoDirection = "NoDirection";
		internal const string NoGuidReferenceBasedOn = "NoGuidReferenceBasedOn";
		internal const string ParameterDirection = "ParameterDirection";
	}

	// Values the callers do not determine are the member's own name.
	internal static class StringTableMyUmlSource
	{
		internal const string AssocSourceTemplateParameterSubstitution = "AssocSourceTemplateParameterSubstitution";
		internal const string AssocTargetTemplateParameterSubstitutionMetaTargetType = "AssocTargetTemplateParameterSubstitutionMetaTargetType";
		internal const string CandidateToBePatternElement = "CandidateToBePatternElement";
		/// <summary>Namespace of the UML properties read from the source objects.</summary>
		internal const string PropertyInterpretationAsNumeric = MyUml.MYUML;
		internal const string PropertyInterpretationAsText = MyUml.MYUML;
	}

	internal static class StringTablePatterns
	{
		/// <summary>Added to a parameter's notes for each set collection flag.</summary>
		internal const string CollEntriesParamIsAllowDuplicatesSetInNotes = EAField.AllowDuplicates + "=1;";
		internal const string CollEntriesParamIsOrderedInNotesSet = EAField.IsOrdered + "=1;";
		/// <summary>{0}: the joined note fields.</summary>
		internal const string EaTemplateCollectionItemInfo = "{0}";
		/// <summary>{0}: substitution id, {1}: constraint target, {2}: constraint link, {3}: source.</summary>
		internal const string EaTemplateConstraintNote = "{0};{1};{2};{3};";
		/// <summary>{0}: classifier, {1}: type.</summary>
		internal const string EaTemplateParameterTypeInNotes = "{0};{1};";
	}

	internal static class StringTableTypes
	{
		/// <summary>Endpoint field of a parameter without a type.</summary>
		internal const string Unspecified = "Unspecified";
		/// <summary>A flag tag counts as set only with this value (as "false" is written for unset flags).</summary>
		internal const string bool_true = "true";
	}
}
