/*
 * Subscriber-facing side of the add-in contract. For each handler in IAddinEventProvider it adds
 * an event of the same name without the On prefix, typed with the same event-args class.
 * Subscribers read the callback's inputs from the args and write answers into properties that are
 * views of the args' ReturnValue. LastContextItem exposes the GUID and object type pair kept in a
 * ContextItem.
 */
using System;
using EA;

namespace CYRIVEL.Infrastructure.EaAppFramework.Contracts
{
    /// <summary>
    /// Interface for event subscription (i.e. for some class that is to serve as a subscriber)
    /// </summary>
	public interface IAddinEvents: IAddinEventProvider
    {
		/// <summary>
		/// Read-only here; the context-item events carry the same GUID and object type pair that
		/// ContextItem stores.
		/// </summary>
		ContextItem LastContextItem { get; }
		// Events this interface needs to provide
		event EventHandler<GenerateFromSchemaEventArgs>GenerateFromSchema;
		event EventHandler<GetProfileInfoEventArgs>GetProfileInfo;
		event EventHandler<IsSchemaExporterEventArgs>IsSchemaExporter;
		event EventHandler<LicenseValidationEventArgs>AddInLicenseValidate;
		event EventHandler<LicenseDescriptionEventArgs>AddInLicenseGetDescription;
		event EventHandler<SharedAddinNameEventArgs>GetSharedAddinName;
		event EventHandler<AvailableCompartmentsEventArgs>QueryAvailableCompartments;
		event EventHandler<GetCompartmentDataEventArgs>GetCompartmentData;
		/// <summary>
		/// The three context-item events share ContextItemEventArgs, whose Handled flag starts
		/// false.
		/// </summary>
		event EventHandler<ContextItemEventArgs>ContextItemChanged;
		event EventHandler<ContextItemEventArgs>ContextItemDoubleClicked;
		event EventHandler<ContextItemEventArgs>NotifyContextItemModified;
		/// <summary>
		/// Subscribers choose the specialization through ConnectEventArgs.Specialization. It stores
		/// an empty string for None and the enum name otherwise.
		/// </summary>
		event EventHandler<ConnectEventArgs>Connect;
		/// <summary>
		/// Raised with plain EventArgs, so subscribers get no repository from the argument.
		/// </summary>
		event EventHandler<EventArgs>Disconnect;
		/// <summary>
		/// Subscribers add to MenuEntries, which starts as an empty list rather than null.
		/// </summary>
		event EventHandler<MenuItemEventArgs>GetMenuItems;
		event EventHandler<MenuStateEventArgs>GetMenuState;
		event EventHandler<RibbonCategoryEventArgs>GetRibbonCategory;
		/// <summary>
		/// MenuClick and ShowHelp both use MenuClickEventArgs, so both carry the same location,
		/// menu name and item name.
		/// </summary>
		event EventHandler<MenuClickEventArgs>MenuClick;
		event EventHandler<OutputItemEventArgs>OutputItemClicked;
		event EventHandler<OutputItemEventArgs>OutputItemDoubleClicked;
		event EventHandler<MenuClickEventArgs>ShowHelp;
		event EventHandler<RepositoryEventArgs>FileClose;
		event EventHandler<RepositoryEventArgs>FileNew;
		event EventHandler<RepositoryEventArgs>FileOpen;
		event EventHandler<DiagramEventArgs>PostCloseDiagram;
		event EventHandler<RepositoryEventArgs>PostInitialized;
		event EventHandler<DiagramEventArgs>PostOpenDiagram;
		/// <summary>
		/// PostTransform uses the same cancelable args as the Pre events, with Allowed starting
		/// true.
		/// </summary>
		event EventHandler<CancelableEventPropertiesEventArgs>PostTransform;
		event EventHandler<RepositoryEventArgs>PreExitInstance;
		event EventHandler<RetrieveModelTemplateEventArgs>RetrieveModelTemplate;
		event EventHandler<TabChangedEventArgs>TabChanged;
		event EventHandler<RepositoryEventArgs>InitializeUserRules;
		/// <summary>
		/// Both validation events hand over the host's parameters as an object array, cast in the
		/// args constructor.
		/// </summary>
		event EventHandler<ValidationEventArgs>StartValidation;
		event EventHandler<ValidationEventArgs>EndValidation;
		/// <summary>
		/// RunElementRule carries the element object and an ObjectID of -1. The package, diagram
		/// and connector rule events use plain RunRuleEventArgs, where ObjectID is -1 only when no
		/// id was given.
		/// </summary>
		event EventHandler<RunElementRuleEventArgs>RunElementRule;
		event EventHandler<RunRuleEventArgs>RunPackageRule;
		event EventHandler<RunRuleEventArgs>RunDiagramRule;
		event EventHandler<RunRuleEventArgs>RunConnectorRule;
		event EventHandler<RunAttributeRuleEventArgs>RunAttributeRule;
		event EventHandler<RunMethodRuleEventArgs>RunMethodRule;
		event EventHandler<RunParameterRuleEventArgs>RunParameterRule;
		/// <summary>
		/// Post-new events start with Updated false; a subscriber sets it true to report a change.
		/// </summary>
		event EventHandler<UpdateableEventPropertiesEventArgs>PostNewElement;
		event EventHandler<UpdateableEventPropertiesEventArgs>PostNewConnector;
		event EventHandler<UpdateableEventPropertiesEventArgs>PostNewDiagram;
		event EventHandler<UpdateableEventPropertiesEventArgs>PostNewDiagramObject;
		event EventHandler<UpdateableEventPropertiesEventArgs>PostNewAttribute;
		event EventHandler<UpdateableEventPropertiesEventArgs>PostNewMethod;
		event EventHandler<UpdateableEventPropertiesEventArgs>PostNewPackage;
		event EventHandler<UpdateableEventPropertiesEventArgs>PostNewGlossaryTerm;
		/// <summary>
		/// Pre events start with Allowed true. Any subscriber can set it false, and a later
		/// subscriber on the same args can set it back.
		/// </summary>
		event EventHandler<CancelableEventPropertiesEventArgs>PreDeleteElement;
		event EventHandler<CancelableEventPropertiesEventArgs>PreDeleteAttribute;
		event EventHandler<CancelableEventPropertiesEventArgs>PreDeleteMethod;
		event EventHandler<CancelableEventPropertiesEventArgs>PreDeleteConnector;
		event EventHandler<CancelableEventPropertiesEventArgs>PreDeleteDiagram;
		event EventHandler<CancelableEventPropertiesEventArgs>PreDeleteDiagramObject;
		event EventHandler<CancelableEventPropertiesEventArgs>PreDeletePackage;
		event EventHandler<CancelableEventPropertiesEventArgs>PreDeleteGlossaryTerm;
		event EventHandler<CancelableEventPropertiesEventArgs>PreNewElement;
		event EventHandler<CancelableEventPropertiesEventArgs>PreNewConnector;
		event EventHandler<CancelableEventPropertiesEventArgs>PreNewDiagram;
		event EventHandler<CancelableEventPropertiesEventArgs>PreNewDiagramObject;
		event EventHandler<CancelableEventPropertiesEventArgs>PreDropFromTree;
		event EventHandler<CancelableEventPropertiesEventArgs>PreNewAttribute;
		event EventHandler<CancelableEventPropertiesEventArgs>PreNewMethod;
		event EventHandler<CancelableEventPropertiesEventArgs>PreNewPackage;
		event EventHandler<CancelableEventPropertiesEventArgs>PreNewGlossaryTerm;
		/// <summary>
		/// Tag-edit subscribers can overwrite Notes and Value; ObjectId and Name stay fixed.
		/// </summary>
		event EventHandler<TagEditEventArgs>AttributeTagEdit;
		event EventHandler<TagEditEventArgs>ConnectorTagEdit;
		event EventHandler<TagEditEventArgs>ElementTagEdit;
		event EventHandler<TagEditEventArgs>MethodTagEdit;
		/// <summary>
		/// MDGTechnology starts as an empty string.
		/// </summary>
		event EventHandler<TechnologyEventArgs>InitializeTechnologies;
		event EventHandler<CancelableEventPropertiesEventArgs>PreActivateTechnology;
		event EventHandler<UpdateableEventPropertiesEventArgs>PostActivateTechnology;
		event EventHandler<CancelableEventPropertiesEventArgs>PreDeleteTechnology;
		event EventHandler<EventPropertiesEventArgs>DeleteTechnology;
		event EventHandler<EventPropertiesEventArgs>ImportTechnology;
		event EventHandler<MDGEventArgs>MDGBuildProject;
		/// <summary>
		/// Connect and disconnect args start with Success true, stored as 1.
		/// </summary>
		event EventHandler<MDGConnectionEventArgs>MDGConnect;
		event EventHandler<MDGConnectionEventArgs>MDGDisconnect;
		event EventHandler<ConnectedPackagesEventArgs>MDGGetConnectedPackages;
		event EventHandler<MDGPropertyEventArgs>MDGGetProperty;
		event EventHandler<MDGMergeEventArgs>MDGMerge;
		event EventHandler<MDGNewClassEventArgs>MDGNewClass;
		event EventHandler<MDGPostGenerateEventArgs>MDGPostGenerate;
		/// <summary>
		/// These three start with AbortOrFail false, stored as 1; setting it true stores 0.
		/// </summary>
		event EventHandler<CancelableMDGMergeEventArgs>MDGPostMerge;
		event EventHandler<CancelableMDGMergeEventArgs>MDGPreGenerate;
		event EventHandler<CancelableMDGMergeEventArgs>MDGPreMerge;
		event EventHandler<MDGPreReverseEventArgs>MDGPreReverse;
		event EventHandler<MDGEventArgs>MDGRunExe;
		/// <summary>
		/// Handled starts false, stored as 0.
		/// </summary>
		event EventHandler<MDGViewEventArgs>MDGView;
    }
}
