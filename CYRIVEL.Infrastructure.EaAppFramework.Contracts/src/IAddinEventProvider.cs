/*
 * Contract for the object that handles each EA add-in callback: one On method per callback, each
 * taking a typed event-args object with the repository, the callback's inputs and, often, a slot
 * for its answer. Return types follow what each callback hands back: bool for allow, handled or
 * valid answers; string for names, paths and templates; long for MDG status codes; object where
 * the result shape is open. The repository is stored through SetRepository and read back through
 * Repository, so all handlers share it. IAddinEvents extends this contract with a matching event
 * per handler.
 */
using System;
using EA;

namespace CYRIVEL.Infrastructure.EaAppFramework.Contracts
{
	public interface IAddinEventProvider
	{
		/// <summary>
		/// Read-only here; SetRepository is the only member of this contract that changes the
		/// stored repository.
		/// </summary>
		Repository Repository { get; }
		void SetRepository(Repository repository);
		void OnGenerateFromSchema(GenerateFromSchemaEventArgs e);
		void OnGetProfileInfo(GetProfileInfoEventArgs e);
		/// <summary>
		/// IsSchemaExporterEventArgs starts ProvidesSchema at false, so that flag reads false
		/// unless a handler sets it.
		/// </summary>
		bool OnIsSchemaExporter(IsSchemaExporterEventArgs e);
		bool OnAddInLicenseValidate(LicenseValidationEventArgs e);
		string OnAddInLicenseGetDescription(LicenseDescriptionEventArgs e);
		string OnGetSharedAddinName(SharedAddinNameEventArgs e);
		/// <summary>
		/// Returned as object, although AvailableCompartmentsEventArgs holds the compartments as
		/// one comma-joined string.
		/// </summary>
		object OnQueryAvailableCompartments(AvailableCompartmentsEventArgs e);
		object OnGetCompartmentData(GetCompartmentDataEventArgs e);  
		/// <summary>
		/// The three context-item handlers share ContextItemEventArgs, whose Handled flag starts
		/// false. Only the double-click handler returns bool.
		/// </summary>
		void OnContextItemChanged(ContextItemEventArgs e);
		bool OnContextItemDoubleClicked(ContextItemEventArgs e);
		void OnNotifyContextItemModified(ContextItemEventArgs e);
		string OnConnect(ConnectEventArgs e);
		/// <summary>
		/// Takes plain EventArgs, so unlike the other handlers it gets no repository through its
		/// argument; the stored Repository is the way to reach it here.
		/// </summary>
		void OnDisconnect(EventArgs e);
		/// <summary>
		/// MenuItemEventArgs collects entries in a List&lt;string&gt;, while this handler returns
		/// object, so the implementation decides what shape to hand back.
		/// </summary>
		object OnGetMenuItems(MenuItemEventArgs e);
		void OnGetMenuState(MenuStateEventArgs e);
		string OnGetRibbonCategory(RibbonCategoryEventArgs e);
		void OnMenuClick(MenuClickEventArgs e);
		void OnOutputItemClicked(OutputItemEventArgs e);
		void OnOutputItemDoubleClicked(OutputItemEventArgs e);
		void OnShowHelp(MenuClickEventArgs e);
		void OnFileClose(RepositoryEventArgs e);
		void OnFileNew(RepositoryEventArgs e);
		void OnFileOpen(RepositoryEventArgs e);
		void OnPostCloseDiagram(DiagramEventArgs e);
		void OnPostInitialized(RepositoryEventArgs e);
		void OnPostOpenDiagram(DiagramEventArgs e);
		bool OnPostTransform(CancelableEventPropertiesEventArgs e);
		void OnPreExitInstance(RepositoryEventArgs e);
		string OnRetrieveModelTemplate(RetrieveModelTemplateEventArgs e);
		void OnTabChanged(TabChangedEventArgs e);
		void OnInitializeUserRules(RepositoryEventArgs e);
		void OnStartValidation(ValidationEventArgs e);
		void OnEndValidation(ValidationEventArgs e);
		void OnRunElementRule(RunElementRuleEventArgs e);
		void OnRunPackageRule(RunRuleEventArgs e);
		void OnRunDiagramRule(RunRuleEventArgs e);
		void OnRunConnectorRule(RunRuleEventArgs e);
		void OnRunAttributeRule(RunAttributeRuleEventArgs e);
		void OnRunMethodRule(RunMethodRuleEventArgs e);
		void OnRunParameterRule(RunParameterRuleEventArgs e);
		/// <summary>
		/// Post-new handlers receive UpdateableEventPropertiesEventArgs, whose Updated flag starts
		/// false until a handler sets it.
		/// </summary>
		bool OnPostNewElement(UpdateableEventPropertiesEventArgs e);
		bool OnPostNewConnector(UpdateableEventPropertiesEventArgs e);
		bool OnPostNewDiagram(UpdateableEventPropertiesEventArgs e);
		bool OnPostNewDiagramObject(UpdateableEventPropertiesEventArgs e);
		bool OnPostNewAttribute(UpdateableEventPropertiesEventArgs e);
		bool OnPostNewMethod(UpdateableEventPropertiesEventArgs e);
		bool OnPostNewPackage(UpdateableEventPropertiesEventArgs e);
		bool OnPostNewGlossaryTerm(UpdateableEventPropertiesEventArgs e);
		/// <summary>
		/// Pre-delete and pre-new handlers receive CancelableEventPropertiesEventArgs, whose
		/// Allowed flag starts true, so an untouched args object still reports the action as
		/// allowed.
		/// </summary>
		bool OnPreDeleteElement(CancelableEventPropertiesEventArgs e);
		bool OnPreDeleteAttribute(CancelableEventPropertiesEventArgs e);
		bool OnPreDeleteMethod(CancelableEventPropertiesEventArgs e);
		bool OnPreDeleteConnector(CancelableEventPropertiesEventArgs e);
		bool OnPreDeleteDiagram(CancelableEventPropertiesEventArgs e);
		bool OnPreDeleteDiagramObject(CancelableEventPropertiesEventArgs e);
		bool OnPreDeletePackage(CancelableEventPropertiesEventArgs e);
		bool OnPreDeleteGlossaryTerm(CancelableEventPropertiesEventArgs e);
		bool OnPreNewElement(CancelableEventPropertiesEventArgs e);
		bool OnPreNewConnector(CancelableEventPropertiesEventArgs e);
		bool OnPreNewDiagram(CancelableEventPropertiesEventArgs e);
		bool OnPreNewDiagramObject(CancelableEventPropertiesEventArgs e);
		bool OnPreDropFromTree(CancelableEventPropertiesEventArgs e);
		bool OnPreNewAttribute(CancelableEventPropertiesEventArgs e);
		bool OnPreNewMethod(CancelableEventPropertiesEventArgs e);
		bool OnPreNewPackage(CancelableEventPropertiesEventArgs e);
		bool OnPreNewGlossaryTerm(CancelableEventPropertiesEventArgs e);
		/// <summary>
		/// Tag-edit handlers return void; TagEditEventArgs exposes settable Notes and Value, which
		/// is where edited text can be written back.
		/// </summary>
		void OnAttributeTagEdit(TagEditEventArgs e);
		void OnConnectorTagEdit(TagEditEventArgs e);
		void OnElementTagEdit(TagEditEventArgs e);
		void OnMethodTagEdit(TagEditEventArgs e);
		/// <summary>
		/// TechnologyEventArgs holds an MDGTechnology string that starts empty; the handler itself
		/// returns object.
		/// </summary>
		object OnInitializeTechnologies(TechnologyEventArgs e);
		bool OnPreActivateTechnology(CancelableEventPropertiesEventArgs e);
		/// <summary>
		/// Returns void even though its args carry a settable Updated flag.
		/// </summary>
		void OnPostActivateTechnology(UpdateableEventPropertiesEventArgs e);
		bool OnPreDeleteTechnology(CancelableEventPropertiesEventArgs e);
		void OnDeleteTechnology(EventPropertiesEventArgs e);
		void OnImportTechnology(EventPropertiesEventArgs e);
		void OnMDGBuildProject(MDGEventArgs e);
		/// <summary>
		/// MDG handlers return long codes, and their args map flags onto them. Success and Handled
		/// store 1 for true, while the cancelable MDG args store 0 when AbortOrFail is true.
		/// </summary>
		long OnMDGConnect(MDGConnectionEventArgs e);
		long OnMDGDisconnect(MDGConnectionEventArgs e);
		object OnMDGGetConnectedPackages(ConnectedPackagesEventArgs e);
		object OnMDGGetProperty(MDGPropertyEventArgs e);
		long OnMDGMerge(MDGMergeEventArgs e);
		/// <summary>
		/// Answers with a string, which MDGNewClassEventArgs keeps as FilePath.
		/// </summary>
		string OnMDGNewClass(MDGNewClassEventArgs e);
		long OnMDGPostGenerate(MDGPostGenerateEventArgs e);
		/// <summary>
		/// These three share CancelableMDGMergeEventArgs, whose AbortOrFail starts false, which
		/// stores 1.
		/// </summary>
		long OnMDGPostMerge(CancelableMDGMergeEventArgs e);
		long OnMDGPreGenerate(CancelableMDGMergeEventArgs e);
		long OnMDGPreMerge(CancelableMDGMergeEventArgs e);
		void OnMDGPreReverse(MDGPreReverseEventArgs e);
		void OnMDGRunExe(MDGEventArgs e);
		long OnMDGView(MDGViewEventArgs e);
	}
}
