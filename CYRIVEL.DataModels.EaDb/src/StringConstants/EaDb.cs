/*
 * Defines one class of public string constants and nothing else: there are no methods, no mutable
 * state and no required call order, so the only contract is the exact text of each value. Apart
 * from NOT_SUPPORTED, every value is spelled exactly like its identifier, so nameof on a member
 * yields the same string. Many entries differ from a neighbour only by letter case or an
 * underscore, so picking the wrong constant yields a different text rather than a compile error.
 * Because they are const, the values can also appear in switch case labels and attribute
 * arguments.
 */
namespace CYRIVEL.DataModels.EaDb.StringConstants
{
	/// <summary>
	/// Code in CYRIVEL.DataModels or any namespace below it finds the namespace EaDb before
	/// this class. There, EaDb.Name binds to the namespace and fails to compile, so reach the class
	/// through StringConstants.EaDb or a using alias. Inside
	/// CYRIVEL.DataModels.EaDb.StringConstants itself, EaDb binds to this class. Every member
	/// is a const, so each value is copied into the calling assembly at compile time; after
	/// changing a value, rebuild every project that uses it or it keeps the old text.
	/// </summary>
	public class EaDb
	{
		/// <summary>
		/// EADB stands ahead of the sorted block in all capitals. No other member has the same text
		/// in any casing, so even a case-insensitive comparison against the other members never
		/// matches it.
		/// </summary>
		public const string EADB = "EADB";

		/// <summary>
		/// NOT_SUPPORTED is the only member whose value is not its own identifier. It holds "Not
		/// Supported", with a space and mixed case, so nameof(NOT_SUPPORTED) gives "NOT_SUPPORTED",
		/// and a check against that identifier text would not match this value.
		/// </summary>
		public const string NOT_SUPPORTED = "Not Supported";
		/// <summary>
		/// From here to the end, members are in ordinal order by character code. Every uppercase
		/// letter sorts before every lowercase one, and the underscore falls between the two
		/// ranges. So DataType precedes Datatype, ConnectorID precedes Connector_ID, and cx, cy and
		/// ea_guid come after Weight. Inserting a new name at its ordinal place keeps such
		/// near-twins next to each other, where a reader can see that both exist.
		/// </summary>
		public const string Abstract = "Abstract";
		public const string AcceptanceCriteria = "AcceptanceCriteria";
		public const string ActionFlags = "ActionFlags";
		public const string ActualHours = "ActualHours";
		public const string ActualTime = "ActualTime";
		public const string Alias = "Alias";
		public const string AllowDuplicates = "AllowDuplicates";
		public const string AppliesTo = "AppliesTo";
		public const string AssignedTo = "AssignedTo";
		public const string Associations = "Associations";
		public const string AttName = "AttName";
		public const string AttPri = "AttPri";
		public const string AttPro = "AttPro";
		public const string AttPub = "AttPub";
		public const string Attributes = "Attributes";
		public const string Author = "Author";
		public const string AuthorName = "AuthorName";
		public const string Backcolor = "Backcolor";
		public const string BaseClass = "BaseClass";
		public const string BatchLoad = "BatchLoad";
		public const string BatchSave = "BatchSave";
		/// <summary>
		/// Behavior and Behaviour are two separate values that differ by one letter. No comparison,
		/// ordinal or case-insensitive, treats them as equal, so a lookup by one spelling never
		/// finds an entry keyed by the other.
		/// </summary>
		public const string Behavior = "Behavior";
		public const string Behaviour = "Behaviour";
		/// <summary>
		/// BinContent is a prefix of BinContent1 and BinContent2, so a StartsWith(BinContent) test
		/// accepts all three; only a whole-string comparison tells them apart.
		/// </summary>
		public const string BinContent = "BinContent";
		public const string BinContent1 = "BinContent1";
		public const string BinContent2 = "BinContent2";
		public const string BorderStyle = "BorderStyle";
		public const string BorderWidth = "BorderWidth";
		public const string Bordercolor = "Bordercolor";
		public const string Branch = "Branch";
		/// <summary>
		/// The Btm_ labels mirror the Top_ labels further down: each side has Start, Mid and End
		/// variants, three per side, with the same spelling after the prefix.
		/// </summary>
		public const string Btm_End_Label = "Btm_End_Label";
		public const string Btm_Mid_Label = "Btm_Mid_Label";
		public const string Btm_Start_Label = "Btm_Start_Label";
		public const string Cardinality = "Cardinality";
		public const string Category = "Category";
		public const string CategoryID = "CategoryID";
		public const string CheckBy = "CheckBy";
		public const string ChildDiagrams = "ChildDiagrams";
		public const string Classifier = "Classifier";
		public const string Classifier_guid = "Classifier_guid";
		public const string Client = "Client";
		public const string Code = "Code";
		public const string CodePath = "CodePath";
		public const string Complexity = "Complexity";
		public const string ComplexityWeight = "ComplexityWeight";
		public const string Concurrency = "Concurrency";
		public const string ConnectorEnd = "ConnectorEnd";
		/// <summary>
		/// ConnectorID and Connector_ID differ only by the underscore, so they stay distinct even
		/// under case-insensitive comparison. The same holds for DiagramID and Diagram_ID, ParentID
		/// and Parent_ID, and ObjectType and Object_Type, so each form has to be chosen explicitly.
		/// </summary>
		public const string ConnectorID = "ConnectorID";
		public const string Connector_ID = "Connector_ID";
		public const string Connector_Type = "Connector_Type";
		/// <summary>
		/// The identifier Const differs from the C# keyword const by its capital letter, so it
		/// needs no @ prefix; the same applies to Abstract, Default and Type.
		/// </summary>
		public const string Const = "Const";
		public const string ConstantName = "ConstantName";
		public const string ConstantValue = "ConstantValue";
		public const string Constraint = "Constraint";
		public const string ConstraintType = "ConstraintType";
		public const string Constraints = "Constraints";
		public const string Container = "Container";
		public const string Containment = "Containment";
		public const string CreatedDate = "CreatedDate";
		/// <summary>
		/// DataType and Datatype differ only in the case of one letter. Under
		/// StringComparer.OrdinalIgnoreCase they are equal, so adding both as keys to a dictionary
		/// built with that comparer throws ArgumentException on the second Add. FileName and
		/// Filename, Value and VALUE, and Notes and NOTES collide the same way.
		/// </summary>
		public const string DataType = "DataType";
		public const string Datatype = "Datatype";
		public const string DatatypeID = "DatatypeID";
		public const string DateEnd = "DateEnd";
		public const string DateReported = "DateReported";
		public const string DateResolved = "DateResolved";
		public const string DateRun = "DateRun";
		public const string DateStart = "DateStart";
		public const string Default = "Default";
		public const string DefaultLen = "DefaultLen";
		public const string DefaultPrec = "DefaultPrec";
		public const string DefaultScale = "DefaultScale";
		public const string Department = "Department";
		public const string Derived = "Derived";
		public const string Description = "Description";
		public const string DesignObject = "DesignObject";
		/// <summary>
		/// Each of the 16 Dest members has a Source member with the same suffix, from Access
		/// through TS. Adding a name to one side without the other breaks that one-to-one pairing.
		/// </summary>
		public const string DestAccess = "DestAccess";
		public const string DestCard = "DestCard";
		public const string DestChangeable = "DestChangeable";
		public const string DestConstraint = "DestConstraint";
		public const string DestContainment = "DestContainment";
		public const string DestElement = "DestElement";
		public const string DestIsAggregate = "DestIsAggregate";
		public const string DestIsNavigable = "DestIsNavigable";
		public const string DestIsOrdered = "DestIsOrdered";
		public const string DestQualifier = "DestQualifier";
		public const string DestRole = "DestRole";
		public const string DestRoleNote = "DestRoleNote";
		public const string DestRoleType = "DestRoleType";
		public const string DestStereotype = "DestStereotype";
		public const string DestStyle = "DestStyle";
		public const string DestTS = "DestTS";
		public const string Details = "Details";
		public const string DiagramID = "DiagramID";
		public const string Diagram_ID = "Diagram_ID";
		public const string Diagram_Type = "Diagram_Type";
		public const string Difficulty = "Difficulty";
		public const string Direction = "Direction";
		public const string DispatchAction = "DispatchAction";
		public const string DocDate = "DocDate";
		public const string DocID = "DocID";
		public const string DocName = "DocName";
		public const string DocType = "DocType";
		public const string ECFID = "ECFID";
		public const string EValue = "EValue";
		public const string Effort = "Effort";
		public const string EffortType = "EffortType";
		public const string ElementID = "ElementID";
		public const string ElementType = "ElementType";
		public const string ElementXML = "ElementXML";
		public const string Email = "Email";
		public const string EndDate = "EndDate";
		public const string End_Edge = "End_Edge";
		/// <summary>
		/// End_Object_ID pairs with Start_Object_ID, and End_Edge pairs with Start_Edge. Both pairs
		/// keep their underscores, unlike ObjectType.
		/// </summary>
		public const string End_Object_ID = "End_Object_ID";
		public const string EntityID = "EntityID";
		public const string EntityType = "EntityType";
		public const string ErrorMsg = "ErrorMsg";
		public const string EventFlags = "EventFlags";
		public const string ExpectedHours = "ExpectedHours";
		public const string ExternalFile = "ExternalFile";
		public const string Fax = "Fax";
		/// <summary>
		/// Inside this class the const File hides System.IO.File in expressions. Code added here
		/// that calls File.Exists binds File to this string and fails to compile, so it has to
		/// write System.IO.File instead. Path and Type below behave the same way.
		/// </summary>
		public const string File = "File";
		public const string FileDate = "FileDate";
		public const string FileID = "FileID";
		public const string FileName = "FileName";
		public const string FileSize = "FileSize";
		public const string Filename = "Filename";
		public const string FirstName = "FirstName";
		public const string Flags = "Flags";
		public const string Fontcolor = "Fontcolor";
		public const string GenFile = "GenFile";
		public const string GenLinks = "GenLinks";
		public const string GenOption = "GenOption";
		public const string GenType = "GenType";
		public const string GenericType = "GenericType";
		public const string Geometry = "Geometry";
		public const string GlossaryID = "GlossaryID";
		public const string GroupID = "GroupID";
		public const string GroupName = "GroupName";
		public const string HTMLPath = "HTMLPath";
		public const string HasLength = "HasLength";
		public const string HeadStyle = "HeadStyle";
		public const string Header1 = "Header1";
		public const string Header2 = "Header2";
		public const string Heading = "Heading";
		public const string Hidden = "Hidden";
		public const string History = "History";
		/// <summary>
		/// ID is a suffix of many other values, ElementID and Connector_ID among them, so an
		/// EndsWith(ID) test matches all of them and cannot single out this one.
		/// </summary>
		public const string ID = "ID";
		public const string Image = "Image";
		public const string ImageID = "ImageID";
		public const string ImageType = "ImageType";
		public const string InputData = "InputData";
		public const string Instance_ID = "Instance_ID";
		public const string Intro = "Intro";
		public const string IsActive = "IsActive";
		public const string IsBold = "IsBold";
		public const string IsCollection = "IsCollection";
		public const string IsControlled = "IsControlled";
		public const string IsLeaf = "IsLeaf";
		public const string IsOrdered = "IsOrdered";
		public const string IsQuery = "IsQuery";
		public const string IsRoot = "IsRoot";
		public const string IsSignal = "IsSignal";
		public const string IsSpec = "IsSpec";
		public const string IsStatic = "IsStatic";
		public const string IsStimulus = "IsStimulus";
		public const string Issue = "Issue";
		public const string IssueDate = "IssueDate";
		public const string IssueID = "IssueID";
		public const string IssueType = "IssueType";
		public const string ItemID = "ItemID";
		public const string Kind = "Kind";
		public const string LastLoadDate = "LastLoadDate";
		public const string LastSaveDate = "LastSaveDate";
		public const string LastUpdate = "LastUpdate";
		public const string Length = "Length";
		public const string LineColor = "LineColor";
		public const string LineStyle = "LineStyle";
		public const string Link = "Link";
		public const string LinkAccess = "LinkAccess";
		public const string ListID = "ListID";
		public const string LockType = "LockType";
		public const string Locked = "Locked";
		public const string LogXML = "LogXML";
		public const string LowerBound = "LowerBound";
		public const string MFEnabled = "MFEnabled";
		public const string MFPath = "MFPath";
		public const string MaintType = "MaintType";
		public const string MaxLen = "MaxLen";
		public const string MaxPrec = "MaxPrec";
		public const string MaxScale = "MaxScale";
		public const string Meaning = "Meaning";
		public const string Metafile = "Metafile";
		public const string Methods = "Methods";
		public const string Metric = "Metric";
		public const string MetricType = "MetricType";
		public const string Mobile = "Mobile";
		public const string ModifiedDate = "ModifiedDate";
		public const string Multiplicity = "Multiplicity";
		/// <summary>
		/// NOTES, Note and Notes are three distinct values. Notes and NOTES differ only in case,
		/// and Note is a prefix of Notes, so keeping all three apart takes an exact,
		/// case-sensitive, whole-string comparison.
		/// </summary>
		public const string NOTES = "NOTES";
		public const string NType = "NType";
		public const string NVal = "NVal";
		public const string Name = "Name";
		public const string Namespace = "Namespace";
		public const string Note = "Note";
		public const string Notes = "Notes";
		public const string NumericWeight = "NumericWeight";
		public const string ObjectStyle = "ObjectStyle";
		public const string ObjectType = "ObjectType";
		public const string Object_ID = "Object_ID";
		public const string Object_Type = "Object_Type";
		public const string OperationID = "OperationID";
		public const string Option = "Option";
		public const string Organisation = "Organisation";
		public const string Orientation = "Orientation";
		public const string Owner = "Owner";
		/// <summary>
		/// PDATA is a prefix of PDATA1 through PDATA5, six values in all. A StartsWith(PDATA) test
		/// matches every one of them, so telling them apart requires comparing the whole string.
		/// </summary>
		public const string PDATA = "PDATA";
		public const string PDATA1 = "PDATA1";
		public const string PDATA2 = "PDATA2";
		public const string PDATA3 = "PDATA3";
		public const string PDATA4 = "PDATA4";
		public const string PDATA5 = "PDATA5";
		public const string PackageFlags = "PackageFlags";
		public const string Package_ID = "Package_ID";
		public const string Paging = "Paging";
		public const string PaletteID = "PaletteID";
		public const string ParentID = "ParentID";
		public const string Parent_ID = "Parent_ID";
		public const string Partition = "Partition";
		public const string Password = "Password";
		/// <summary>
		/// As with File, the const Path hides System.IO.Path in expressions written inside this
		/// class, so Path.Combine there would bind to this string and fail to compile.
		/// </summary>
		public const string Path = "Path";
		public const string PatternCategory = "PatternCategory";
		public const string PatternID = "PatternID";
		public const string PatternName = "PatternName";
		public const string PatternXML = "PatternXML";
		public const string Percent = "Percent";
		public const string PercentComplete = "PercentComplete";
		public const string PermissionID = "PermissionID";
		public const string PermissionName = "PermissionName";
		public const string Persistence = "Persistence";
		public const string Phase = "Phase";
		public const string PhaseContent = "PhaseContent";
		public const string PhaseID = "PhaseID";
		public const string PhaseName = "PhaseName";
		public const string PhaseNotes = "PhaseNotes";
		public const string PhaseStyle = "PhaseStyle";
		public const string Phone1 = "Phone1";
		public const string Phone2 = "Phone2";
		public const string PkgOwner = "PkgOwner";
		public const string PlanID = "PlanID";
		public const string Pos = "Pos";
		public const string Position = "Position";
		public const string PostCondition = "PostCondition";
		public const string PreCondition = "PreCondition";
		public const string Precision = "Precision";
		public const string Priority = "Priority";
		public const string Problem = "Problem";
		public const string ProblemNotes = "ProblemNotes";
		public const string ProblemType = "ProblemType";
		public const string ProcessChildren = "ProcessChildren";
		public const string ProductName = "ProductName";
		public const string Property = "Property";
		public const string PropertyID = "PropertyID";
		public const string Protected = "Protected";
		/// <summary>
		/// The four Pt members combine Start and End with X and Y. The ordinal sort places the End
		/// pair before the Start pair.
		/// </summary>
		public const string PtEndX = "PtEndX";
		public const string PtEndY = "PtEndY";
		public const string PtStartX = "PtStartX";
		public const string PtStartY = "PtStartY";
		public const string Pure = "Pure";
		public const string RectBottom = "RectBottom";
		public const string RectLeft = "RectLeft";
		public const string RectRight = "RectRight";
		public const string RectTop = "RectTop";
		public const string ReportedBy = "ReportedBy";
		public const string ReqID = "ReqID";
		public const string ReqType = "ReqType";
		public const string Requirement = "Requirement";
		public const string Requirements = "Requirements";
		public const string Resolution = "Resolution";
		public const string ResolvedBy = "ResolvedBy";
		public const string Resolver = "Resolver";
		public const string ResolverNotes = "ResolverNotes";
		public const string Resource = "Resource";
		public const string Resources = "Resources";
		public const string Results = "Results";
		public const string ReturnArray = "ReturnArray";
		public const string Risk = "Risk";
		public const string RiskType = "RiskType";
		public const string Role = "Role";
		public const string Roles = "Roles";
		public const string RootPackage = "RootPackage";
		public const string RouteStyle = "RouteStyle";
		public const string RuleActive = "RuleActive";
		public const string RuleID = "RuleID";
		public const string RuleName = "RuleName";
		public const string RuleOCL = "RuleOCL";
		public const string RuleType = "RuleType";
		public const string RuleXML = "RuleXML";
		public const string RunBy = "RunBy";
		public const string RunState = "RunState";
		public const string Scale = "Scale";
		public const string Scenario = "Scenario";
		public const string ScenarioType = "ScenarioType";
		public const string Scenarios = "Scenarios";
		public const string Scope = "Scope";
		public const string Script = "Script";
		public const string ScriptAuthor = "ScriptAuthor";
		public const string ScriptCategory = "ScriptCategory";
		public const string ScriptID = "ScriptID";
		public const string ScriptName = "ScriptName";
		public const string SeqNo = "SeqNo";
		public const string Sequence = "Sequence";
		public const string SeriesID = "SeriesID";
		public const string Severity = "Severity";
		public const string ShowAlias = "ShowAlias";
		public const string ShowBorder = "ShowBorder";
		public const string ShowDetails = "ShowDetails";
		public const string ShowDiagrams = "ShowDiagrams";
		public const string ShowForeign = "ShowForeign";
		public const string ShowPackageContents = "ShowPackageContents";
		public const string ShowTag = "ShowTag";
		public const string Size = "Size";
		public const string SnapshotID = "SnapshotID";
		public const string SnapshotName = "SnapshotName";
		public const string SourceAccess = "SourceAccess";
		public const string SourceCard = "SourceCard";
		public const string SourceChangeable = "SourceChangeable";
		public const string SourceConstraint = "SourceConstraint";
		public const string SourceContainment = "SourceContainment";
		public const string SourceElement = "SourceElement";
		public const string SourceIsAggregate = "SourceIsAggregate";
		public const string SourceIsNavigable = "SourceIsNavigable";
		public const string SourceIsOrdered = "SourceIsOrdered";
		public const string SourceQualifier = "SourceQualifier";
		public const string SourceRole = "SourceRole";
		public const string SourceRoleNote = "SourceRoleNote";
		public const string SourceRoleType = "SourceRoleType";
		public const string SourceStereotype = "SourceStereotype";
		public const string SourceStyle = "SourceStyle";
		public const string SourceTS = "SourceTS";
		public const string Stability = "Stability";
		public const string StartDate = "StartDate";
		public const string Start_Edge = "Start_Edge";
		public const string Start_Object_ID = "Start_Object_ID";
		public const string StateFlags = "StateFlags";
		public const string Status = "Status";
		public const string Stereotype = "Stereotype";
		public const string StrContent = "StrContent";
		public const string Style = "Style";
		public const string StyleEx = "StyleEx";
		public const string SubType = "SubType";
		public const string Supplier = "Supplier";
		public const string Surname = "Surname";
		public const string Swimlanes = "Swimlanes";
		public const string Synchronized = "Synchronized";
		public const string TCFID = "TCFID";
		public const string TPos = "TPos";
		public const string TRX = "TRX";
		public const string TRXType = "TRXType";
		public const string TRX_ID = "TRX_ID";
		public const string TagValue = "TagValue";
		public const string Tagged = "Tagged";
		public const string Target2 = "Target2";
		public const string TaskID = "TaskID";
		public const string TaskType = "TaskType";
		public const string Template = "Template";
		public const string TemplateID = "TemplateID";
		public const string TemplateName = "TemplateName";
		public const string TemplateType = "TemplateType";
		public const string Term = "Term";
		public const string Test = "Test";
		public const string TestClass = "TestClass";
		public const string TestPlan = "TestPlan";
		public const string TestType = "TestType";
		public const string Throws = "Throws";
		public const string Time = "Time";
		public const string Timestamp = "Timestamp";
		public const string ToolID = "ToolID";
		/// <summary>
		/// Top_End_Label, Top_Mid_Label and Top_Start_Label follow the ordinal sort, so they are
		/// listed End, Mid, Start, matching the Btm_ group.
		/// </summary>
		public const string Top_End_Label = "Top_End_Label";
		public const string Top_Mid_Label = "Top_Mid_Label";
		public const string Top_Start_Label = "Top_Start_Label";
		public const string TotalTime = "TotalTime";
		/// <summary>
		/// Type hides System.Type only in expression contexts inside this class. A declaration such
		/// as Type t still names System.Type, because type-name lookup ignores constants, but
		/// Type.GetType(...) written here would bind to this string.
		/// </summary>
		public const string Type = "Type";
		public const string UMLVersion = "UMLVersion";
		public const string UpperBound = "UpperBound";
		public const string UseDTD = "UseDTD";
		public const string User = "User";
		public const string UserID = "UserID";
		public const string UserLogin = "UserLogin";
		/// <summary>
		/// VALUE and Value differ only in case: any case-insensitive comparison treats them as the
		/// same text, while an ordinal one keeps them apart.
		/// </summary>
		public const string VALUE = "VALUE";
		public const string Value = "Value";
		public const string Version = "Version";
		public const string VersionDate = "VersionDate";
		public const string VersionID = "VersionID";
		public const string VirtualInheritance = "VirtualInheritance";
		public const string Visibility = "Visibility";
		public const string VisualType = "VisualType";
		public const string Weight = "Weight";
		public const string XMLContent = "XMLContent";
		public const string XMLPath = "XMLPath";
		public const string XrefID = "XrefID";
		/// <summary>
		/// cx and cy are lowercase, so an ordinal comparison with CX or Cx fails. They sort last
		/// because every lowercase letter follows every uppercase one.
		/// </summary>
		public const string cx = "cx";
		public const string cy = "cy";
		/// <summary>
		/// ea_guid shares the suffix _guid with Classifier_guid, so an EndsWith(_guid) test accepts
		/// both; they differ only in the part before the suffix.
		/// </summary>
		public const string ea_guid = "ea_guid";
	}
}
