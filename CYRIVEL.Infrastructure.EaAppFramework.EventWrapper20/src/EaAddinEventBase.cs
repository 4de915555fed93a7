/*
 * Turns the add-in callbacks inherited from EaAddinBase into calls on a replaceable IAddinEvents
 * provider. Each override packs its raw parameters into an event-arguments object and hands it to
 * the matching provider method. When Events holds a provider, most overrides return the provider's
 * result and never consult the base class. When Events is null, they fall back to the base
 * implementation instead. A smaller group always runs the base method after notifying the
 * provider, and ref parameters are copied into the arguments before the call and back out
 * afterwards, so the provider's changes reach the caller.
 */
using CYRIVEL.Infrastructure.EaAppFramework.Contracts;
using CYRIVEL.Infrastructure.EaAppFramework.Core20;

using System;

namespace CYRIVEL.Infrastructure.EaAppFramework.EventWrapper20
{
    /// <summary>
    /// EaAddin Base class implemeting an EventProvider
    /// Handles conversation from native EA values into arguments classes
    /// </summary>
    public abstract class EaAddinEventBase : EaAddinBase
    {
        /// <summary>
        /// default constructor that initializes its events
        /// </summary>
        public EaAddinEventBase()
        {
            // A default provider is installed at construction, so the overrides forward without
            // any setup. Assigning null to Events later makes each override skip the provider and
            // use its base fallback, where it has one.
            Events = new AddinEventProviderBase();
        }

        /// <summary>
        /// Event Provider to fire events to
        /// </summary>
        public IAddinEvents Events { get; set; }

        /// <summary>
        /// forwards event call to event provider
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <returns></returns>
        public override string EA_Connect(EA.Repository repository)
        {
            // With a provider, its return value becomes the connect result, and the base
            // implementation is not called at all.
            if (Events != null)
                return Events.OnConnect(new ConnectEventArgs(repository));

            // Reached only when Events is null, so the callback still gets an answer from the base
            // class.
            return base.EA_Connect(repository);
        }

        /// <summary>
        /// forwards event call to event provider
        /// </summary>
        public override void EA_Disconnect()
        {
            // Only the provider is notified. The base disconnect handling is never called from
            // here, whether Events is set or not.
            if (Events != null)
                Events.OnDisconnect(new EventArgs());
        }

        /// <summary>
        /// forwards event call to event provider
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="location">The location.</param>
        /// <param name="menuName">Name of the menu.</param>
        /// <returns></returns>
        public override object EA_GetMenuItems(EA.Repository repository, string location, string menuName)
        {
            // The try covers both the null check and the provider call, so an exception thrown
            // while building the menu does not propagate out of this callback.
            try
            {
                if (Events != null)
                    return Events.OnGetMenuItems(new MenuItemEventArgs(repository, location, menuName));
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so execution continues to the base call below.
                ex.ToString();
            }
            // Reached when Events is null or when the provider threw, and in both cases the base
            // class supplies the menu items. If the provider returns normally, even with null,
            // this line is skipped.
            return base.EA_GetMenuItems(repository, location, menuName);
        }

        /// <summary>
        /// forwards event call to event provider
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="location">The location.</param>
        /// <param name="menuName">Name of the menu.</param>
        /// <param name="itemName">Name of the item.</param>
        /// <param name="isEnabled">if set to <c>true</c> [is enabled].</param>
        /// <param name="isChecked">if set to <c>true</c> [is checked].</param>
        public override void EA_GetMenuState(EA.Repository repository, string location, string menuName, string itemName, ref bool isEnabled, ref bool isChecked)
        {
            // With no provider, the ref flags are left exactly as passed and the base
            // implementation is not consulted.
            if (Events != null)
            {
                // The current ref values seed the arguments, so the provider sees what the caller
                // passed and can change either flag.
                var arguments = new MenuStateEventArgs(repository, location, menuName, itemName, isEnabled, isChecked);

                // Any return value from the provider is not used; the answer travels back only
                // through the arguments object.
                Events.OnGetMenuState(arguments);

                if (arguments != null)
                {
                    // Both flags are written back through the ref parameters. If the provider
                    // leaves them alone, the caller gets its own values back, for example
                    // isEnabled true in and true out.
                    isChecked = arguments.IsChecked;
                    isEnabled = arguments.IsEnabled;
                }
            }
        }

        /// <summary>
        /// forwards event call to event provider
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="location">The location.</param>
        /// <param name="menuName">Name of the menu.</param>
        /// <param name="itemName">Name of the item.</param>
        public override void EA_MenuClick(EA.Repository repository, string location, string menuName, string itemName)
        {
            // A click returns nothing and has no base fallback here, so with Events null the click
            // goes unhandled.
            if (Events != null)
                Events.OnMenuClick(new MenuClickEventArgs(repository, location, menuName, itemName));
        }

        /// <summary>
        /// forwards event call to event provider
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <returns></returns>
        public override string EA_GetRibbonCategory(EA.Repository repository)
        {
            // The provider chooses the ribbon category; the base value is used only when there is
            // no provider.
            if (Events != null)
                return Events.OnGetRibbonCategory(new RibbonCategoryEventArgs(repository));

            return base.EA_GetRibbonCategory(repository);
        }

        /// <inheritdoc />
        public override void EA_OnOutputItemClicked(EA.Repository repository, string tabName, string lineText, long id)
        {
            // Single clicks and double clicks on output lines share OutputItemEventArgs, carrying
            // tab name, line text and the id exactly as received.
            if (Events != null)
                Events.OnOutputItemClicked(new OutputItemEventArgs(repository, tabName, lineText, id));
        }

        /// <inheritdoc />
        public override void EA_OnOutputItemDoubleClicked(EA.Repository repository, string tabName, string lineText, long id)
        {
            // Same packing as the single click; only the provider method that receives it differs.
            if (Events != null)
                Events.OnOutputItemDoubleClicked(new OutputItemEventArgs(repository, tabName, lineText, id));
        }

        /// <summary>
        /// forwards event call to event provider
        /// </summary>
        /// <param name="repository">The repository.</param>
        /// <param name="location">The location.</param>
        /// <param name="menuName">Name of the menu.</param>
        /// <param name="itemName">Name of the item.</param>
        public override void EA_ShowHelp(EA.Repository repository, string location, string menuName, string itemName)
        {
            // Help requests reuse the menu-click arguments type, since they carry the same
            // location, menu and item names.
            if (Events != null)
                Events.OnShowHelp(new MenuClickEventArgs(repository, location, menuName, itemName));
        }

        /// <inheritdoc />
        public override string EA_OnRetrieveModelTemplate(EA.Repository repository, string location)
        {
            // The provider's string is returned as the template result; without a provider the
            // base class answers.
            if (Events != null)
                return Events.OnRetrieveModelTemplate(new RetrieveModelTemplateEventArgs(repository, location));

            return base.EA_OnRetrieveModelTemplate(repository, location);
        }

        /// <inheritdoc />
        public override void EA_OnTabChanged(EA.Repository repository, string tabName, int Diagramid)
        {
            // Unlike most overrides here, the provider is notified first and then the base method
            // runs as well, so both handle every tab change.
            if (Events != null)
                Events.OnTabChanged(new TabChangedEventArgs(repository, tabName, Diagramid));

            // Runs whether or not Events is null.
            base.EA_OnTabChanged(repository, tabName, Diagramid);
        }

        /// <inheritdoc />
        public override object EA_OnInitializeTechnologies(EA.Repository repository)
        {
            // The provider's object is returned unchanged; the base result is used only when there
            // is no provider.
            if (Events != null)
                return Events.OnInitializeTechnologies(new TechnologyEventArgs(repository));

            return base.EA_OnInitializeTechnologies(repository);
        }

        /// <inheritdoc />
        public override void EA_FileOpen(EA.Repository repository)
        {
            // Open, close and new share RepositoryEventArgs, so the provider tells them apart only
            // by which of its methods is called. None of the three calls the base class.
            if (Events != null)
                Events.OnFileOpen(new RepositoryEventArgs(repository));
        }

        /// <inheritdoc />
        public override void EA_FileClose(EA.Repository repository) 
        {
            // With Events null, the close notification is dropped.
            if (Events != null)
                Events.OnFileClose(new RepositoryEventArgs(repository));
        }

        /// <inheritdoc />
        public override void EA_FileNew(EA.Repository repository)
        {
            if (Events != null)
                Events.OnFileNew(new RepositoryEventArgs(repository));
        }

        /// <inheritdoc />
        public override void EA_OnPostCloseDiagram(EA.Repository repository, int diagramId)
        {
            // Diagram close and open events carry only the diagram id alongside the repository.
            if (Events != null)
                Events.OnPostCloseDiagram(new DiagramEventArgs(repository, diagramId));
        }

        /// <inheritdoc />
        public override void EA_OnPostOpenDiagram(EA.Repository repository, int diagramId)
        {
            // Same arguments shape as the close notification above.
            if (Events != null)
                Events.OnPostOpenDiagram(new DiagramEventArgs(repository, diagramId));
        }

        /// <inheritdoc />
        public override void EA_OnPreExitInstance(EA.Repository repository)
        {
            // Pre-exit and post-initialized notifications both pass just the repository and return
            // nothing.
            if (Events != null)
                Events.OnPreExitInstance(new RepositoryEventArgs(repository));
        }

        /// <inheritdoc />
        public override void EA_OnPostInitialized(EA.Repository repository)
        {
            if (Events != null)
                Events.OnPostInitialized(new RepositoryEventArgs(repository));
        }

        /// <inheritdoc />
        public override bool EA_OnPostTransform(EA.Repository repository, EA.EventProperties info)
        {
            // The info properties are wrapped in cancelable arguments, and the provider's bool
            // becomes this callback's result directly.
            if (Events != null)
                return Events.OnPostTransform(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPostTransform(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreActivateTechnology(EA.Repository repository, EA.EventProperties info)
        {
            // Same cancelable pattern as the transform callback: the provider's bool is returned,
            // and base is used only without a provider.
            if (Events != null)
                return Events.OnPreActivateTechnology(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPreActivateTechnology(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPostActivateTechnology(EA.Repository repository, EA.EventProperties info)
        {
            // Here the provider's result is not returned. The event fires with updateable
            // arguments, and control always moves on to the base call below.
            if (Events != null)
                Events.OnPostActivateTechnology(new UpdateableEventPropertiesEventArgs(repository, info));

            // Runs whether or not a provider exists, so the base class alone decides this method's
            // return value.
            return base.EA_OnPostActivateTechnology(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreDeleteAttribute(EA.Repository repository, EA.EventProperties info)
        {
            // Each pre-delete override in this group builds CancelableEventPropertiesEventArgs
            // from the same two inputs and returns the provider's bool. They differ only in which
            // provider method is called.
            if (Events != null)
                return Events.OnPreDeleteAttribute(new CancelableEventPropertiesEventArgs(repository, info));

            // Fallback used only when Events is null.
            return base.EA_OnPreDeleteAttribute(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreDeleteMethod(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPreDeleteMethod(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPreDeleteMethod(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreDeleteDiagramObject(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPreDeleteDiagramObject(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPreDeleteDiagramObject(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreDeleteElement(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPreDeleteElement(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPreDeleteElement(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreDeleteConnector(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPreDeleteConnector(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPreDeleteConnector(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreDeleteDiagram(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPreDeleteDiagram(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPreDeleteDiagram(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreDeletePackage(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPreDeletePackage(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPreDeletePackage(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreDeleteGlossaryTerm(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPreDeleteGlossaryTerm(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPreDeleteGlossaryTerm(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreNewElement(EA.Repository repository, EA.EventProperties info)
        {
            // Each pre-new override follows the pre-delete pattern: cancelable arguments,
            // provider's bool returned, base only without a provider.
            if (Events != null)
                return Events.OnPreNewElement(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPreNewElement(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreNewConnector(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPreNewConnector(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPreNewConnector(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreNewDiagram(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPreNewDiagram(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPreNewDiagram(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreNewDiagramObject(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPreNewDiagramObject(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPreNewDiagramObject(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreNewAttribute(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPreNewAttribute(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPreNewAttribute(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreNewMethod(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPreNewMethod(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPreNewMethod(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreNewPackage(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPreNewPackage(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPreNewPackage(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreNewGlossaryTerm(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPreNewGlossaryTerm(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPreNewGlossaryTerm(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPostNewElement(EA.Repository repository, EA.EventProperties info)
        {
            // Post-creation events use updateable rather than cancelable arguments. Unlike the
            // post-activate-technology override, the provider's bool is returned here.
            if (Events != null)
                return Events.OnPostNewElement(new UpdateableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPostNewElement(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPostNewConnector(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPostNewConnector(new UpdateableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPostNewConnector(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPostNewDiagram(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPostNewDiagram(new UpdateableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPostNewDiagram(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPostNewDiagramObject(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPostNewDiagramObject(new UpdateableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPostNewDiagramObject(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPostNewAttribute(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPostNewAttribute(new UpdateableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPostNewAttribute(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPostNewMethod(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPostNewMethod(new UpdateableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPostNewMethod(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPostNewPackage(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPostNewPackage(new UpdateableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPostNewPackage(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPostNewGlossaryTerm(EA.Repository repository, EA.EventProperties info)
        {
            if (Events != null)
                return Events.OnPostNewGlossaryTerm(new UpdateableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPostNewGlossaryTerm(repository, info);
        }

        /// <inheritdoc />
        public override bool EA_OnPreDropFromTree(EA.Repository repository, EA.EventProperties info)
        {
            // Dropping from the tree is treated like the other pre-events and wrapped in
            // cancelable arguments.
            if (Events != null)
                return Events.OnPreDropFromTree(new CancelableEventPropertiesEventArgs(repository, info));

            return base.EA_OnPreDropFromTree(repository, info);
        }

        /// <inheritdoc />
        public override void EA_OnContextItemChanged(EA.Repository repository, string guid, EA.ObjectType objectType)
        {
            // Selection changes, double-clicks and modification notices share ContextItemEventArgs
            // built from the guid and object type.
            if (Events != null)
                Events.OnContextItemChanged(new ContextItemEventArgs(repository, guid, objectType));
        }

        /// <inheritdoc />
        public override bool EA_OnContextItemDoubleClicked(EA.Repository repository, string guid, EA.ObjectType objectType)
        {
            // Only the double-click variant returns the provider's answer; the other two return
            // nothing and have no fallback here.
            if (Events != null)
                return Events.OnContextItemDoubleClicked(new ContextItemEventArgs(repository, guid, objectType));

            return base.EA_OnContextItemDoubleClicked(repository, guid, objectType);
        }

        /// <inheritdoc />
        public override void EA_OnNotifyContextItemModified(EA.Repository repository, string guid, EA.ObjectType objectType)
        {
            if (Events != null)
                Events.OnNotifyContextItemModified(new ContextItemEventArgs(repository, guid, objectType));
        }

        /// <inheritdoc />
        public override object EA_QueryAvailableCompartments(EA.Repository repository)
        {
            // The provider supplies the compartment list as an object; base only without a
            // provider.
            if (Events != null)
                return Events.OnQueryAvailableCompartments(new AvailableCompartmentsEventArgs(repository));

            return base.EA_QueryAvailableCompartments(repository);
        }

        /// <inheritdoc />
        public override object EA_GetCompartmentData(EA.Repository repository, string compartment, string guid, EA.ObjectType objectType)
        {
            // Compartment name, guid and object type are passed through unchanged for the provider
            // to look up data.
            if (Events != null)
                return Events.OnGetCompartmentData(new GetCompartmentDataEventArgs(repository, compartment, guid, objectType));

            return base.EA_GetCompartmentData(repository, compartment, guid, objectType);
        }

        /// <inheritdoc />
        public override void EA_OnInitializeUserRules(EA.Repository repository)
        {
            // Only the repository is passed; no base call follows.
            if (Events != null)
                Events.OnInitializeUserRules(new RepositoryEventArgs(repository));
        }

        /// <inheritdoc />
        public override void EA_OnRunElementRule(EA.Repository repository, string ruleId, EA.Element element)
        {
            // The element is passed before the rule id in this constructor call, the reverse of
            // the method's own parameter order, so keep it matching the arguments constructor when
            // editing.
            if (Events != null)
                Events.OnRunElementRule(new RunElementRuleEventArgs(repository, element, ruleId));
        }

        /// <inheritdoc />
        public override void EA_OnRunPackageRule(EA.Repository repository, string ruleId, long packageId)
        {
            // Package, diagram and connector rules share RunRuleEventArgs. The long id is a
            // package, diagram or connector id depending on which provider method receives it.
            if (Events != null)
                Events.OnRunPackageRule(new RunRuleEventArgs(repository, ruleId, packageId));
        }

        /// <inheritdoc />
        public override void EA_OnRunDiagramRule(EA.Repository repository, string ruleId, long diagramId)
        {
            if (Events != null)
                Events.OnRunDiagramRule(new RunRuleEventArgs(repository, ruleId, diagramId));
        }

        /// <inheritdoc />
        public override void EA_OnRunConnectorRule(EA.Repository repository, string ruleId, long connectorId)
        {
            if (Events != null)
                Events.OnRunConnectorRule(new RunRuleEventArgs(repository, ruleId, connectorId));
        }

        /// <inheritdoc />
        public override void EA_OnRunAttributeRule(EA.Repository repository, string ruleId, string attributeguid, long objectId)
        {
            // The attribute guid comes before the rule id in this constructor call, as in the
            // method and parameter rule overrides below.
            if (Events != null)
                Events.OnRunAttributeRule(new RunAttributeRuleEventArgs(repository, attributeguid, ruleId, objectId));
        }

        /// <inheritdoc />
        public override void EA_OnRunMethodRule(EA.Repository repository, string ruleId, string methodguid, long objectId)
        {
            // The method guid precedes the rule id; objectId is passed through as received.
            if (Events != null)
                Events.OnRunMethodRule(new RunMethodRuleEventArgs(repository, methodguid, ruleId, objectId));
        }

        /// <inheritdoc />
        public override void EA_OnRunParameterRule(EA.Repository repository, string ruleId, string parameterguid,
            string methodguid, long objectId)
        {
            // Parameter guid, then method guid, then rule id, then objectId: this order differs
            // from the method signature and must match the arguments constructor.
            if (Events != null)
                Events.OnRunParameterRule(new RunParameterRuleEventArgs(repository, parameterguid, methodguid, ruleId, objectId));
        }

        /// <inheritdoc />
        public override string EA_GetSharedAddinName(EA.Repository repository)
        {
            // The provider's string is returned as the shared add-in name; base only without a
            // provider.
            if (Events != null)
                return Events.OnGetSharedAddinName(new SharedAddinNameEventArgs(repository));

            return base.EA_GetSharedAddinName(repository);
        }

        /// <inheritdoc />
        public override bool EA_AddInLicenseValidate(EA.Repository repository, string addinKey)
        {
            // License validation returns the provider's bool; the add-in key is passed through as
            // received.
            if (Events != null)
                return Events.OnAddInLicenseValidate(new LicenseValidationEventArgs(repository, addinKey));

            return base.EA_AddInLicenseValidate(repository, addinKey);
        }

        /// <inheritdoc />
        public override string EA_AddinLicenseGetDescription(EA.Repository repository, string addinKey)
        {
            // The description string comes from the provider when one is set.
            if (Events != null)
                return Events.OnAddInLicenseGetDescription(new LicenseDescriptionEventArgs(repository, addinKey));

            return base.EA_AddinLicenseGetDescription(repository, addinKey);
        }

        /// <inheritdoc />
        public override void EA_OnAttributeTagEdit(EA.Repository repository, int objecId, ref string tagName,
            ref string tagValue, ref string tagNotes)
        {
            // With no provider, the ref tag values stay untouched and the base class is not
            // called.
            if (Events != null)
            {
                // Notes are passed before the value in this constructor call, the reverse of the
                // method's parameter order.
                var arguments = new TagEditEventArgs(repository, objecId, tagName, tagNotes, tagValue);

                Events.OnAttributeTagEdit(arguments);

                // Only value and notes are copied back. tagName is passed by ref but never
                // reassigned here, so the caller keeps its name whatever the provider does.
                tagValue = arguments.Value;
                tagNotes = arguments.Notes;
            }
        }

        /// <inheritdoc />
        public override void EA_OnConnectorTagEdit(EA.Repository repository, int objecId, ref string tagName,
            ref string tagValue, ref string tagNotes)
        {
            if (Events != null)
            {
                // Same pattern as the attribute tag edit, with notes passed before the value.
                var arguments = new TagEditEventArgs(repository, objecId, tagName, tagNotes, tagValue);

                Events.OnConnectorTagEdit(arguments);

                // Value and notes flow back to the caller; the tag name is not written.
                tagValue = arguments.Value;
                tagNotes = arguments.Notes;
            }
        }

        /// <inheritdoc />
        public override void EA_OnElementTagEdit(EA.Repository repository, int objecId, ref string tagName,
            ref string tagValue, ref string tagNotes)
        {
            if (Events != null)
            {
                // Element tag edits copy in and out exactly like the attribute and connector
                // versions.
                var arguments = new TagEditEventArgs(repository, objecId, tagName, tagNotes, tagValue);

                Events.OnElementTagEdit(arguments);

                tagValue = arguments.Value;
                tagNotes = arguments.Notes;
            }
        }

        /// <inheritdoc />
        public override void EA_OnMethodTagEdit(EA.Repository repository, int objecId, ref string tagName,
            ref string tagValue, ref string tagNotes)
        {
            if (Events != null)
            {
                // Method tag edits use the same TagEditEventArgs layout with notes before the
                // value.
                var arguments = new TagEditEventArgs(repository, objecId, tagName, tagNotes, tagValue);

                Events.OnMethodTagEdit(arguments);

                tagValue = arguments.Value;
                tagNotes = arguments.Notes;
            }
        }

        /// <inheritdoc />
        public override void MDG_BuildProject(EA.Repository repository, string packageGuid)
        {
            // Build requests notify the provider and then always run the base method too.
            if (Events != null)
                Events.OnMDGBuildProject(new MDGEventArgs(repository, packageGuid));

            // Runs whether or not Events is null.
            base.MDG_BuildProject(repository, packageGuid);
        }

        /// <inheritdoc />
        public override long MDG_Connect(EA.Repository repository, long packageId, string packageGuid)
        {
            // The provider's long is returned as the connect result; base only when Events is
            // null.
            if (Events != null)
                return Events.OnMDGConnect(new MDGConnectionEventArgs(repository, packageId, packageGuid));

            return base.MDG_Connect(repository, packageId, packageGuid);
        }

        /// <inheritdoc />
        public override long MDG_Disconnect(EA.Repository repository, string packageGuid)
        {
            // Disconnect reuses the connection arguments type but is built without a package id.
            if (Events != null)
                return Events.OnMDGDisconnect(new MDGConnectionEventArgs(repository, packageGuid));

            return base.MDG_Disconnect(repository, packageGuid);
        }

        /// <inheritdoc />
        public override object MDG_GetConnectedPackages(EA.Repository repository)
        {
            // The provider's object is returned as the connected-packages result.
            if (Events != null)
                return Events.OnMDGGetConnectedPackages(new ConnectedPackagesEventArgs(repository));

            return base.MDG_GetConnectedPackages(repository);
        }

        /// <inheritdoc />
        public override object MDG_GetProperty(EA.Repository repository, string packageGuid, string propertyName)
        {
            // Package guid and property name are passed through; the provider's object is
            // returned.
            if (Events != null)
                return Events.OnMDGGetProperty(new MDGPropertyEventArgs(repository, packageGuid, propertyName));

            return base.MDG_GetProperty(repository, packageGuid, propertyName);
        }

        /// <inheritdoc />
        public override long MDG_Merge(EA.Repository repository, string packageGuid, ref object synchObjects,
            ref string synchType, ref object exportObjects, ref object exportFiles, ref object importFiles,
            ref string ignoreLocked, ref string language)
        {
            if (Events != null)
            {
                // All seven ref values are copied in, so the provider can read and replace any of
                // them.
                var arguments = new MDGMergeEventArgs(repository, packageGuid, synchObjects, synchType, exportObjects,
                                                      exportFiles, importFiles, ignoreLocked, language);
                // The result is held so the ref parameters can be written back before returning.
                var retVal = Events.OnMDGMerge(arguments);

                // Each ref parameter is overwritten with whatever the arguments object holds after
                // the provider returns.
                synchObjects = arguments.SynchObjects;
                synchType = arguments.SynchType;
                exportObjects = arguments.ExportObjects;
                exportFiles = arguments.ExportFiles;
                importFiles = arguments.ImportFiles;
                ignoreLocked = arguments.IgnoreLocked;
                language = arguments.Language;

                return retVal;
            }

            // Without a provider, the ref parameters go straight to the base method by ref.
            return base.MDG_Merge(repository, packageGuid, ref synchObjects, ref synchType, ref exportObjects,
                                  ref exportFiles, ref importFiles, ref ignoreLocked, ref language);
        }

        /// <inheritdoc />
        public override string MDG_NewClass(EA.Repository repository, string packageGuid, string codeId,
            ref string language)
        {
            if (Events != null)
            {
                // Only language is a ref input; package guid and code id travel one way.
                var arguments = new MDGNewClassEventArgs(repository, packageGuid, codeId, language);
                var retVal = Events.OnMDGNewClass(arguments);

                // The language written back is the arguments value after the provider call.
                language = arguments.Language;

                return retVal;
            }

            return base.MDG_NewClass(repository, packageGuid, codeId, ref language);
        }

        /// <inheritdoc />
        public override long MDG_PostGenerate(EA.Repository repository, string packageGuid, string filePath,
            string fileContents)
        {
            // The generated file path and contents are passed through unchanged; the provider's
            // long is returned.
            if (Events != null)
                return Events.OnMDGPostGenerate(new MDGPostGenerateEventArgs(repository, packageGuid, filePath,
                                                                             fileContents));

            return base.MDG_PostGenerate(repository, packageGuid, filePath, fileContents);
        }

        /// <inheritdoc />
        public override long MDG_PostMerge(EA.Repository repository, string packageGuid)
        {
            // Post-merge, pre-generate and pre-merge all share CancelableMDGMergeEventArgs built
            // from the package guid alone, and each returns the provider's long.
            if (Events != null)
                return Events.OnMDGPostMerge(new CancelableMDGMergeEventArgs(repository, packageGuid));

            return base.MDG_PostMerge(repository, packageGuid);
        }

        /// <inheritdoc />
        public override long MDG_PreGenerate(EA.Repository repository, string packageGuid)
        {
            if (Events != null)
                return Events.OnMDGPreGenerate(new CancelableMDGMergeEventArgs(repository, packageGuid));

            return base.MDG_PreGenerate(repository, packageGuid);
        }

        /// <inheritdoc />
        public override long MDG_PreMerge(EA.Repository repository, string packageGuid)
        {
            if (Events != null)
                return Events.OnMDGPreMerge(new CancelableMDGMergeEventArgs(repository, packageGuid));

            return base.MDG_PreMerge(repository, packageGuid);
        }

        /// <inheritdoc />
        public override void MDG_PreReverse(EA.Repository repository, string packageGuid, object filePath)
        {
            // Pre-reverse notifies the provider and then always runs the base method too; filePath
            // stays an object.
            if (Events != null)
                Events.OnMDGPreReverse(new MDGPreReverseEventArgs(repository, packageGuid, filePath));

            base.MDG_PreReverse(repository, packageGuid, filePath);
        }

        /// <inheritdoc />
        public override void MDG_RunExe(EA.Repository repository, string packageGuid)
        {
            // Run requests follow the build pattern: provider first, base always afterwards.
            if (Events != null)
                Events.OnMDGRunExe(new MDGEventArgs(repository, packageGuid));

            base.MDG_RunExe(repository, packageGuid);
        }

        /// <inheritdoc />
        public override long MDG_View(EA.Repository repository, string packageGuid, string codeId)
        {
            // The provider's long is returned as the view result; base only without a provider.
            if (Events != null)
                return Events.OnMDGView(new MDGViewEventArgs(repository, packageGuid, codeId));

            return base.MDG_View(repository, packageGuid, codeId);
        }

        /// <inheritdoc />
        public override void EA_GenerateFromSchema(EA.Repository repository, EA.SchemaComposer composer, string exports)
        {
            // The composer and exports string are wrapped for the provider, and then the base
            // method always runs.
            if (Events != null)
                Events.OnGenerateFromSchema(new GenerateFromSchemaEventArgs(repository, composer, exports));

            base.EA_GenerateFromSchema(repository, composer, exports);
        }

        /// <inheritdoc />
        public override void EA_GetProfileInfo(EA.Repository repository, EA.SchemaProfile profile)
        {
            // Profile info notifies the provider and then always runs the base method as well.
            if (Events != null)
                Events.OnGetProfileInfo(new GetProfileInfoEventArgs(repository, profile));

            base.EA_GetProfileInfo(repository, profile);
        }

        /// <inheritdoc />
        public override bool EA_IsSchemaExporter(EA.Repository repository, ref string displayName)
        {
            if (Events != null)
            {
                // The display name is copied in so the provider can read it and set a new one.
                var arguments = new IsSchemaExporterEventArgs(repository, displayName);
                var retVal = Events.OnIsSchemaExporter(arguments);

                // The arguments value after the provider call is written back through the ref
                // parameter.
                displayName = arguments.DisplayName;

                return retVal;
            }
            // Without a provider, the display name goes to the base method by ref.
            return base.EA_IsSchemaExporter(repository, ref displayName);
        }

        /// <inheritdoc />
        public override void EA_OnStartValidation(EA.Repository repository, object paramArray)
        {
            // Start and end of validation share ValidationEventArgs, which wraps paramArray as
            // received, and both run the base method afterwards.
            if (Events != null)
                Events.OnStartValidation(new ValidationEventArgs(repository, paramArray));

            base.EA_OnStartValidation(repository, paramArray);
        }

        /// <inheritdoc />
        public override void EA_OnEndValidation(EA.Repository repository, object paramArray)
        {
            // Same pattern as the start of validation: provider first, then base regardless of
            // Events.
            if (Events != null)
                Events.OnEndValidation(new ValidationEventArgs(repository, paramArray));

            base.EA_OnEndValidation(repository, paramArray);
        }
    }
}
