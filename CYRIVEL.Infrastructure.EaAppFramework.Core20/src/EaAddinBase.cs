using System.Runtime.InteropServices;
using EA;
using System;
using System.Security.Permissions;

namespace CYRIVEL.Infrastructure.EaAppFramework.Core20
{
	/// <summary>
	/// Base class for EA Add-In management
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public abstract class EaAddinBase : MarshalByRefObject
	{

            /// <summary>
            /// This method prevents lifetime management issues by forcing the infinite lifetime of this service
            /// </summary>
            [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.Infrastructure)]
            public override object InitializeLifetimeService()
            {
                // This prevents lifetime management issues by forcing the infinite lifetime of this service
                return null;
            }

            /// <summary>
            /// This method is called from within the schema based import and export feature (available in EA 10 & later
            /// through the Import > Import from Schema and Export > Export to Schema menu selections).
            /// The method gets called during an Export and allows to add additional information to the exported schema.
            /// If your Add-In does not provide support for export to a custom schema, you don't need to override this method.
            /// </summary>
            public virtual void EA_GenerateFromSchema(Repository repository, SchemaComposer composer, string exports)
            {
            }

            /// <summary>
            /// This method is called from within the schema based import and export feature (available in EA 10 & later
            /// through the Import > Import from Schema and Export > Export to Schema menu selections).
            /// The method gets called when retrieving schema profiles from the profile file for the Add-In.
            /// If your Add-In does not provide support for export to a custom schema, you don't need to override this method.
            /// </summary>
            public virtual void EA_GetProfileInfo(Repository repository, SchemaProfile profile)
            {
            }

            /// <summary>
            /// This method is called from within the schema based import and export feature (available in EA 10 & later
            /// through the Import > Import from Schema and Export > Export to Schema menu selections).
            /// The method gets called to determine whether the Add-In supports the export to a custom schema.
            /// If your Add-In does not provide support for export to a custom schema, you don't need to override this method.
            /// </summary>
            public virtual bool EA_IsSchemaExporter(Repository repository, ref string displayName)
            {
                // False declares that the add-in does not export to a custom schema. displayName
                // is left as passed in, and EA_GenerateFromSchema and EA_GetProfileInfo need no
                // override while this stays false.
                return false;
            }

            /// <summary>
            /// Called to check if a license key is valid for the Add-In
            /// </summary>
            public virtual bool EA_AddInLicenseValidate(Repository repository, string addinKey)
            {
                // False treats every key as invalid. An override that accepts keys must also
                // supply EA_AddinLicenseGetDescription.
                return false;
            }

            /// <summary>
            /// Provides a markup string to provide details on a license key
            /// </summary>
            public virtual string EA_AddinLicenseGetDescription(Repository repository, string addinKey)
            {
                // An empty markup string gives no description of the key.
                return string.Empty;
            }

            /// <summary>
            /// Called to get the name of shared add-in this add-in belongs to, if any
            /// </summary>
            public virtual string EA_GetSharedAddinName(Repository repository)
            {
                // An empty string means the add-in belongs to no shared add-in.
                return string.Empty;
            }

            /// <summary>
            /// PUBS: Get the list of compartments that this add-in wants displayed for a specified element.
            /// </summary>
            public virtual object EA_QueryAvailableCompartments(Repository repository)
            {
                // An empty string offers no compartments. The result is typed object, so an
                // override may return a different shape.
                return string.Empty;
            }

            /// <summary>
            /// PUBS: Get the HTML contents to display in the pubs compartment for a specified element.
            /// </summary>
            public virtual object EA_GetCompartmentData(Repository repository, string compartment, string guid, ObjectType objectType)
            {
                // An empty string gives no HTML content for the requested compartment, whatever
                // element or object type is asked about.
                return string.Empty;
            }

            /// <summary>
            /// PUBS: Triggered by the Publishing window when the context item changes.
            /// </summary>
            public virtual void EA_OnContextItemChanged(Repository repository, string guid, ObjectType objectType)
            {
            }

            /// <summary>
            /// Deprecated. Do not use.
            /// </summary>
            public virtual bool EA_OnContextItemDoubleClicked(Repository repository, string guid, ObjectType objectType)
            {
                // The summary marks this callback deprecated. False is the inert default.
                return false;
            }

            /// <summary>
            /// PUBS: Triggered by the X Button on the HTML Toolbar in the publishing window.
            /// </summary>
            public virtual void EA_OnNotifyContextItemModified(Repository repository, string guid, ObjectType objectType)
            {
            }

            /// <summary>
            /// Called for the Add-In to provide its name.
            /// The Proper name is used on any menus, or in any dialogs, EA shows on behalf of your Add-In.
            /// </summary>
            public virtual string EA_Connect(Repository repository)
            {
                // Per the summary, the value returned here is the name shown on menus and dialogs
                // for the add-in. With this empty default the add-in has no name, so a concrete
                // add-in should override it.
                return string.Empty;
            }

            /// <summary>
            /// Called once when an Add-In is unloaded (disconnected) from EA.
            /// </summary>
            public virtual void EA_Disconnect()
            {
            }

            /// <summary>
            /// Called to define the hierarchy of menus your Add-In wants to display.
            /// 
            /// The object should be a list of strings.
            /// Return null for no Add-In menus.
            /// </summary>
            public virtual object EA_GetMenuItems(Repository repository, string location, string menuName)
            {
                // Null means the add-in contributes no menus at this location. An override returns
                // a list of strings, or null for locations it does not handle.
                return null;
            }

            /// <summary>
            /// Called right before menu is displayed to set menu options
            /// </summary>
            public virtual void EA_GetMenuState(Repository repository, string location, string menuName, string itemName, ref bool isEnabled, ref bool isChecked)
            {
            }

            /// <summary>
            /// Return an explicit Ribbon Category to include your Add-In menu
            /// </summary>
            public virtual string EA_GetRibbonCategory(Repository repository)
            {
                // An empty string requests no explicit ribbon category.
                return string.Empty;
            }

            /// <summary>
            /// Called when an Add-In menu item is clicked by the user; sets the item name.
            /// </summary>
            public virtual void EA_MenuClick(Repository repository, string location, string menuName, string itemName)
            {
            }

            /// <summary>
            /// Called when a user clicks on an Add-In extended output item
            /// </summary>
            public virtual void EA_OnOutputItemClicked(Repository repository, string tabName, string lineText, Int64 id)
            {
            }

            /// <summary>
            /// Called when a user double clicks on an Add-In extended output item
            /// </summary>
            public virtual void EA_OnOutputItemDoubleClicked(Repository repository, string tabName, string lineText, Int64 id)
            {
            }

            /// <summary>
            /// Called when a user requests help; shows the help for the selected menu option.
            /// </summary>
            public virtual void EA_ShowHelp(Repository repository, string location, string menuName, string itemName)
            {
            }

            /// <summary>
            /// Called when a user selects any top-level Main menu option.
            /// </summary>
            public virtual void EA_FileClose(Repository repository)
            {
            }

            /// <summary>
            /// Called when a user selects any top-level Main menu option.
            /// </summary>
            public virtual void EA_FileNew(Repository repository)
            {
            }

            /// <summary>
            /// Called when a user selects any top-level Main menu option.
            /// </summary>
            public virtual void EA_FileOpen(Repository repository)
            {
            }

            /// <summary>
            /// Called after diagram is closed
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="diagramId">Identifier of the closed diagram</param>
            /// <remarks>Not supported in Prolaborate</remarks>
            public virtual void EA_OnPostCloseDiagram(Repository repository, int diagramId)
            {
            }

            /// <summary>
            /// Called post Enterprise Architect UI initialisation, and on re-initialisation after loading a project
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            public virtual void EA_OnPostInitialized(Repository repository)
            {
            }

            /// <summary>
            /// Called after a diagram is opened.
            /// </summary>
            /// <param name="repository">EA Repository</param>
            /// <param name="diagramId">The ID of the diagram that is opened. 0 if it was an unsaved diagram.</param>
            public virtual void EA_OnPostOpenDiagram(Repository repository, int diagramId)
            {
            }

            /// <summary>
            /// Called when an Enterprise Architect diagram is transformed to another diagram type.
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: supplied only if Add-In registered for notification on the OnInteractionEvent message type</param>
            /// <returns>True if the transform is allowed; has no effect on In-Place Transformations</returns>
            public virtual bool EA_OnPostTransform(Repository repository, EventProperties info)
            {
                // True allows the transform. Per the summary, the result has no effect on in-place
                // transformations.
                return true;
            }

            /// <summary>
            /// Called immediately prior to Enterprise Architect closing.
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            public virtual void EA_OnPreExitInstance(Repository repository)
            {
            }

            /// <summary>
            /// Called when user selects a new file from the MRU list, before loading the new project
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="location">Location string of model to open</param>
            /// <returns>Alternative location string for the file or repository to open, return empty string to cancel opening</returns>
            public virtual string EA_OnRetrieveModelTemplate(Repository repository, string location)
            {
                // Per the summary, an empty string cancels opening the project, so this default
                // returns the location it was given and lets the open go ahead.
                return location;
            }

            /// <summary>
            /// Called when the user clicks between main UI tabs
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="tabName">The new tab the user clicked on; blank if user clicked on a toolbox page</param>
            /// <param name="diagramId">If Diagram view, the ID of the selected Diagram; zero otherwise</param>
            public virtual void EA_OnTabChanged(Repository repository, string tabName, int diagramId)
            {
            }

            #region Model Validation
            /// <summary>
            /// Called when the Model Validation window is opened
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            public virtual void EA_OnInitializeUserRules(Repository repository)
            {
            }

            /// <summary>
            /// Called when the user first executes 'Run' on the validation window
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="paramArray">Array of parameter values. Values: "Open" - Opening the MV window; "Scripts" - Running all scripted rules</param>
            public virtual void EA_OnStartValidation(Repository repository, object paramArray)
            {
            }

            /// <summary>
            /// Called when all validation processing has completed
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="paramArray">Array of parameter values. Values: "Open" - Opening the MV window; "Scripts" - Running all scripted rules</param>
            public virtual void EA_OnEndValidation(Repository repository, object paramArray)
            {
            }

            /// <summary>
            /// Called to perform validation on a selected element
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="ruleId">The identifier of the rule selected by the user</param>
            /// <param name="element">Current element being processed</param>
            public virtual void EA_OnRunElementRule(Repository repository, string ruleId, Element element)
            {
            }

            /// <summary>
            /// Called to perform validation on a selected package
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="ruleId">The identifier of the rule selected by the user</param>
            /// <param name="packageId">Current package being processed</param>
            public virtual void EA_OnRunPackageRule(Repository repository, string ruleId, Int64 packageId)
            {
            }

            /// <summary>
            /// Called to perform validation on a selected diagram
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="ruleId">The identifier of the rule selected by the user</param>
            /// <param name="diagramId">Current diagram being processed</param>
            public virtual void EA_OnRunDiagramRule(Repository repository, string ruleId, Int64 diagramId)
            {
            }

            /// <summary>
            /// Called to perform validation on a selected connector
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="ruleId">The identifier of the rule selected by the user</param>
            /// <param name="connectorId">Current connector being processed</param>
            public virtual void EA_OnRunConnectorRule(Repository repository, string ruleId, Int64 connectorId)
            {
            }

            /// <summary>
            /// Called to perform validation on a selected attribute
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="ruleId">The identifier of the rule selected by the user</param>
            /// <param name="attributeGuid">Current attribute being processed</param>
            /// <param name="objectId">The owning element of the attribute</param>
            public virtual void EA_OnRunAttributeRule(Repository repository, string ruleId, string attributeGuid, Int64 objectId)
            {
            }

            /// <summary>
            /// Called to perform validation on a selected method
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="ruleId">The identifier of the rule selected by the user</param>
            /// <param name="methodGuid">Current method being processed</param>
            /// <param name="objectId">The owning element of the method</param>
            public virtual void EA_OnRunMethodRule(Repository repository, string ruleId, string methodGuid, Int64 objectId)
            {
            }

            /// <summary>
            /// Called to perform validation on a selected method parameter
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="ruleId">The identifier of the rule selected by the user</param>
            /// <param name="parameterGuid">Current parameter being processed</param>
            /// <param name="methodGuid">The owning method of the parameter</param>
            /// <param name="objectId">The owning element of the method on which the parameter belongs</param>
            public virtual void EA_OnRunParameterRule(Repository repository, string ruleId, string parameterGuid, string methodGuid, Int64 objectId)
            {
            }
            #endregion Model Validation

            #region Model Events
            /// <summary>
            /// Called after a new element is created in the repository
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True if event was cancelled, false otherwise</returns>
            /// <remarks>Can only return a value in Prolaborate; disregarded in Enterprise Architect</remarks>
            public virtual bool EA_OnPostNewElement(Repository repository, EventProperties info)
            {
                // False reports the event as not cancelled. The summary says only Prolaborate
                // reads this value, so in Enterprise Architect an override can return anything
                // here without changing what happens.
                return false;
            }

            /// <summary>
            /// Called after a new connector is created in the repository
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True if event was cancelled, false otherwise</returns>
            /// <remarks>Can only return a value in Prolaborate; disregarded in Enterprise Architect</remarks>
            public virtual bool EA_OnPostNewConnector(Repository repository, EventProperties info)
            {
                return false;
            }

            /// <summary>
            /// Called after a new diagram is created in the repository
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True if event was cancelled, false otherwise</returns>
            /// <remarks>Can only return a value in Prolaborate; disregarded in Enterprise Architect</remarks>
            public virtual bool EA_OnPostNewDiagram(Repository repository, EventProperties info)
            {
                return false;
            }

            /// <summary>
            /// Called after a new diagram object is added to a diagram
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True if event was cancelled, false otherwise</returns>
            /// <remarks>Can only return a value in Prolaborate; disregarded in Enterprise Architect</remarks>
            public virtual bool EA_OnPostNewDiagramObject(Repository repository, EventProperties info)
            {
                return false;
            }

            /// <summary>
            /// Called after a new attribute is created on an element
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True if event was cancelled, false otherwise</returns>
            /// <remarks>Can only return a value in Prolaborate; disregarded in Enterprise Architect</remarks>
            public virtual bool EA_OnPostNewAttribute(Repository repository, EventProperties info)
            {
                return false;
            }

            /// <summary>
            /// Called after a new method is created on an element
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True if event was cancelled, false otherwise</returns>
            /// <remarks>Can only return a value in Prolaborate; disregarded in Enterprise Architect</remarks>
            public virtual bool EA_OnPostNewMethod(Repository repository, EventProperties info)
            {
                return false;
            }

            /// <summary>
            /// Called after a new package is created in the repository
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True if event was cancelled, false otherwise</returns>
            /// <remarks>Can only return a value in Prolaborate; disregarded in Enterprise Architect</remarks>
            public virtual bool EA_OnPostNewPackage(Repository repository, EventProperties info)
            {
                return false;
            }

            /// <summary>
            /// Called after a new glossary term is added in to the repository
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True if event was cancelled, false otherwise</returns>
            /// <remarks>Can only return a value in Prolaborate; disregarded in Enterprise Architect</remarks>
            public virtual bool EA_OnPostNewGlossaryTerm(Repository repository, EventProperties info)
            {
                return false;
            }

            /// <summary>
            /// Called when an element is being deleted
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True to prevent the event, false otherwise; disregarded in Enterprise Architect</returns>
            public virtual bool EA_OnPreDeleteElement(Repository repository, EventProperties info)
            {
                // Same rule as the other pre-event handlers: true is the summary's "prevent" value
                // and it is disregarded in Enterprise Architect. An override that changes one
                // delete handler should keep the others consistent.
                return true;
            }

            /// <summary>
            /// Called when an element attribute is being deleted
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True to prevent the event, false otherwise; disregarded in Enterprise Architect</returns>
            public virtual bool EA_OnPreDeleteAttribute(Repository repository, EventProperties info)
            {
                return true;
            }

            /// <summary>
            /// Called when an element method is being deleted
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True to prevent the event, false otherwise; disregarded in Enterprise Architect</returns>
            public virtual bool EA_OnPreDeleteMethod(Repository repository, EventProperties info)
            {
                return true;
            }

            /// <summary>
            /// Called when a connector is being deleted
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True to prevent the event, false otherwise; disregarded in Enterprise Architect</returns>
            public virtual bool EA_OnPreDeleteConnector(Repository repository, EventProperties info)
            {
                return true;
            }

            /// <summary>
            /// Called when a diagram is being deleted
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True to prevent the event, false otherwise; disregarded in Enterprise Architect</returns>
            public virtual bool EA_OnPreDeleteDiagram(Repository repository, EventProperties info)
            {
                return true;
            }

            /// <summary>
            /// Called when a diagram object is being deleted
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True to prevent the event, false otherwise; disregarded in Enterprise Architect</returns>
            public virtual bool EA_OnPreDeleteDiagramObject(Repository repository, EventProperties info)
            {
                return true;
            }

            /// <summary>
            /// Called when a package is being deleted
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True to prevent the event, false otherwise; disregarded in Enterprise Architect</returns>
            public virtual bool EA_OnPreDeletePackage(Repository repository, EventProperties info)
            {
                return true;
            }

            /// <summary>
            /// Called when a glossary term is being deleted
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True to prevent the event, false otherwise; disregarded in Enterprise Architect</returns>
            public virtual bool EA_OnPreDeleteGlossaryTerm(Repository repository, EventProperties info)
            {
                return true;
            }

            /// <summary>
            /// Called before a new element is created in the repository
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True to prevent the event, false otherwise; disregarded in Enterprise Architect</returns>
            public virtual bool EA_OnPreNewElement(Repository repository, EventProperties info)
            {
                // Every pre-creation, pre-delete and pre-drop handler in this class returns true,
                // the value the summaries call "prevent", and they note that Enterprise Architect
                // disregards it. An override that returns a result must pick it deliberately
                // rather than copy this default.
                return true;
            }

            /// <summary>
            /// Called before a new connector is created in the repository 
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True to prevent the event, false otherwise; disregarded in Enterprise Architect</returns>
            public virtual bool EA_OnPreNewConnector(Repository repository, EventProperties info)
            {
                return true;
            }

            /// <summary>
            /// Called before a new diagram is created in the repository
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True to prevent the event, false otherwise; disregarded in Enterprise Architect</returns>
            public virtual bool EA_OnPreNewDiagram(Repository repository, EventProperties info)
            {
                return true;
            }

            /// <summary>
            /// Called before a new diagram object is added to a diagram
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True to prevent the event, false otherwise; disregarded in Enterprise Architect</returns>
            public virtual bool EA_OnPreNewDiagramObject(Repository repository, EventProperties info)
            {
                return true;
            }

            /// <summary>
            /// Called before an element is moved or copied to a package
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True to prevent the event, false otherwise; disregarded in Enterprise Architect</returns>
            public virtual bool EA_OnPreDropFromTree(Repository repository, EventProperties info)
            {
                return true;
            }

            /// <summary>
            /// Called before a new attribute is created on an element
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True to prevent the event, false otherwise; disregarded in Enterprise Architect</returns>
            public virtual bool EA_OnPreNewAttribute(Repository repository, EventProperties info)
            {
                return true;
            }

            /// <summary>
            /// Called before a new method is created on an element
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True to prevent the event, false otherwise; disregarded in Enterprise Architect</returns>
            public virtual bool EA_OnPreNewMethod(Repository repository, EventProperties info)
            {
                return true;
            }
            /// <summary>
            /// Called when a package is being created
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True to prevent the event, false otherwise; disregarded in Enterprise Architect</returns>
            public virtual bool EA_OnPreNewPackage(Repository repository, EventProperties info)
            {
                return true;
            }
            /// <summary>
            /// Called before a new glossary term is added to the repository
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Event is undetectable</param>
            /// <returns>True to prevent the event, false otherwise; disregarded in Enterprise Architect</returns>
            public virtual bool EA_OnPreNewGlossaryTerm(Repository repository, EventProperties info)
            {
                return true;
            }
            #endregion Model Events

            /// <summary>
            /// Called when an attribute tag is being edited
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="objecId">The attribute ID on which the tagged value belongs</param>
            /// <param name="tagName">Tagged value's name that is being edited</param>
            /// <param name="tagValue">Tagged value's value that is being edited</param>
            /// <param name="tagNotes">Tagged value's notes that is being edited</param>
            public virtual void EA_OnAttributeTagEdit(Repository repository, int objecId, ref string tagName, ref string tagValue, ref string tagNotes)
            {
            }

            /// <summary>
            /// Called when a connector tag is being edited
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="objecId">The connector ID on which the tagged value belongs</param>
            /// <param name="tagName">Tagged value's name that is being edited</param>
            /// <param name="tagValue">Tagged value's value that is being edited</param>
            /// <param name="tagNotes">Tagged value's notes that is being edited</param>
            public virtual void EA_OnConnectorTagEdit(Repository repository, int objecId, ref string tagName, ref string tagValue, ref string tagNotes)
            {
            }

            /// <summary>
            /// Called when an element tag is being edited
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="objecId">The element ID on which the tagged value belongs</param>
            /// <param name="tagName">Tagged value's name that is being edited</param>
            /// <param name="tagValue">Tagged value's value that is being edited</param>
            /// <param name="tagNotes">Tagged value's notes that is being edited</param>
            public virtual void EA_OnElementTagEdit(Repository repository, int objecId, ref string tagName, ref string tagValue, ref string tagNotes)
            {
            }

            /// <summary>
            /// Called when a method tag is being edited
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="objecId">The method ID on which the tagged value belongs</param>
            /// <param name="tagName">Tagged value's name that is being edited</param>
            /// <param name="tagValue">Tagged value's value that is being edited</param>
            /// <param name="tagNotes">Tagged value's notes that is being edited</param>
            public virtual void EA_OnMethodTagEdit(Repository repository, int objecId, ref string tagName, ref string tagValue, ref string tagNotes)
            {
            }

            #region MDG Technology

            /// <summary>
            /// Called on MDG Load to pick up the currently defined list of packages
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <returns></returns>
            public virtual object EA_OnInitializeTechnologies(Repository repository)
            {
                // An empty string is returned here rather than null, so the caller receives a
                // string-typed object even when no technologies are defined.
                return string.Empty;
            }

            /// <summary>
            /// Called before the user activates the Technology (e.g. double-clicks on the MDGTechnologies folder)
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Supplied only if Add-In registered for notification on the OnInteractionEvent message type</param>
            /// <returns>Return true to allow the activate to complete; false to prevent it</returns>
            public virtual bool EA_OnPreActivateTechnology(Repository repository, EventProperties info)
            {
                // True lets the technology activation go ahead. Returning false blocks it.
                return true;
            }

            /// <summary>
            /// Called after user activates the Technology (e.g. double-clicks on the MDGTechnologies folder)
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="info">INT: Supplied only if Add-In registered for notification on the OnInteractionEvent message type</param>
            /// <returns>Return true if you show a "custom" UI (and therefore don't want the EA one); false otherwise</returns>
            public virtual bool EA_OnPostActivateTechnology(Repository repository, EventProperties info)
            {
                // False keeps the built-in UI. Return true only when the add-in has shown its own
                // UI in its place.
                return false;
            }

            /// <summary>
            /// Called when user chooses "Build Project" from UI. It runs the model inspection process.
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="packageGuid">GUID of the selected package</param>
            public virtual void MDG_BuildProject(Repository repository, string packageGuid)
            {
            }

            /// <summary>
            /// Called when user elects to connect this package from the UI.
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="packageId">ID of the selected package</param>
            /// <param name="packageGuid">GUID of the selected package</param>
            /// <remarks>
            /// NOTE: This method cannot be called as none of the calls which require it are currently used 
            /// within the framework and no database connectivity is available to support it.
            /// </remarks>
            public virtual long MDG_Connect(Repository repository, Int64 packageId, string packageGuid)
            {
                // 0 is returned because, per the remarks, nothing in the framework calls this
                // method.
                return 0;
            }

            /// <summary>
            /// Called when user elects to disconnect this package from the UI.
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="packageGuid">GUID of the selected package</param>
            /// <remarks>
            /// NOTE: This method cannot be called as none of the calls which require it are currently used 
            /// within the framework and no database connectivity is available to support it.
            /// </remarks>
            public virtual long MDG_Disconnect(Repository repository, string packageGuid)
            {
                // Same as MDG_Connect: 0, and by the remarks this is never called.
                return 0;
            }

            /// <summary>
            /// Used to transfer a complex list with details of which packages have been synchronised.
            /// This is either:
            ///    ?    a complex item provider gets the list created as an XML string when EA first loads Technology (e.g. <symbol infoString="collection"/>); 
            ///    ?    a complex provider returns a bitset-encoded Dispatch object via the OnGetComplexProperty call; the Technology Class reads the collection directly
            ///         via the OnGetProperty.
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            public virtual object MDG_GetConnectedPackages(Repository repository)
            {
                // Null means no connected packages are reported.
                return null;
            }

            /// <summary>
            /// Add-In can provide same-named property to that returned by Technology Class; Add-In takes precedence over Technology Class.
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="packageGuid">GUID of the selected package</param>
            public virtual object MDG_GetProperty(Repository repository, string packageGuid, string propertyName)
            {
                // Null means this add-in supplies no value. Per the summary, a non-null result
                // takes precedence over the Technology Class property of the same name.
                return null;
            }

            /// <summary>
            /// Called when EA sends information back to the Add-In to say whether synchronisation has been needed;
            /// note that the Add-In can compare this with what the Technology Class reports.
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="packageGuid">The runState package GUID of the Technology Package containing the Add-In definition</param>
            /// <param name="synchObjects">Dispatch Object from Technology with synchronisation details</param>
            /// <param name="synchType">String to indicate sync type in Package Model Pane</param>
            /// <param name="exportObjects">Dispatch object of packages to export</param>
            /// <param name="exportFiles">Dispatch object of files to export</param>
            /// <param name="importFiles">Dispatch object for files to merge into model</param>
            /// <param name="ignoreLocked">Disregarded in EA</param>
            /// <param name="language">Language name</param>
            /// <returns>0 if the merge is okay, else 1</returns>
            public virtual long MDG_Merge(Repository repository, string packageGuid, ref object synchObjects, ref string synchType, ref object exportObjects, ref object exportFiles, ref object importFiles, ref string ignoreLocked, ref string language)
            {
                // 0 reports the merge as okay, so without an override the merge is never flagged
                // as failed. The ref arguments are passed back unchanged.
                return 0;
            }

            /// <summary>
            /// Called when user chooses the "New Class" from UI. Returns codeId of the language.
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="packageGuid">GUID of the selected package</param>
            /// <param name="codeId">Code ID</param>
            /// <param name="language">Language name</param>
            /// <returns>Result string</returns>
            public virtual string MDG_NewClass(Repository repository, string packageGuid, string codeId, ref string language)
            {
                return string.Empty;
            }

            /// <summary>
            /// Called after code generation to indentify if an additional build step is required. This method receives the language, generated file name and generated text.
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="packageGuid">The runstate package GUID of the Technology Package containing the Add-In definition</param>
            /// <param name="filePath">File path to generated file name</param>
            /// <param name="fileContents">Generated file content</param>
            /// <returns>0 if the indentification is successful, else 1. </returns>
            public virtual long MDG_PostGenerate(Repository repository, string packageGuid, string filePath, string fileContents)
            {
                // 0 reports that the build-step check succeeded. Per the summary, any other result
                // should be 1.
                return 0;
            }

            /// <summary>
            /// Called after the merge and synchronise operation has finished.
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="packageGuid">The runState GUID of the Technology Package containing the Add-In</param>
            /// <returns>0 if the merge and synchronization is successful, else 1.</returns>
            public virtual long MDG_PostMerge(Repository repository, string packageGuid)
            {
                // Per the summary, 0 reports a successful merge and synchronise, and 1 one that
                // did not succeed.
                return 0;
            }

            /// <summary>
            /// Called before the code generation confirmation dialog box is displayed. 
            /// This method allows user to override the code generation confirmation settings in the dialog box.
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="packageGuid">The runState GUID of the Technology Package containing the Add-In</param>
            /// <returns>0 to override the generation options in the dialog box that is displayed before code is generated; return 1 to maintain the options specified in the dialog box</returns>
            public virtual long MDG_PreGenerate(Repository repository, string packageGuid)
            {
                // 1 keeps the options the user chose in the code generation dialog. Returning 0
                // makes the add-in's settings replace them.
                return 1;
            }

            /// <summary>
            /// Called before the merge and synchronise operation begins.
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="packageGuid">The runState GUID of the Technology Package containing the Add-In</param>
            /// <returns>0 to override the import and synchronisation options in the dialog box that is displayed before the merge and synchronisation is done; return 1 to maintain the options specified in the dialog box.</returns>
            public virtual long MDG_PreMerge(Repository repository, string packageGuid)
            {
                // 1 keeps the import and synchronisation options from the dialog. Returning 0
                // overrides them.
                return 1;
            }

            /// <summary>
            /// Called before the model inspection process. This method populates the information that EA needs to integrate the model to the source file including the source file type, the element, and include/exclude files to inspect.
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="packageGuid">The packageGUID of the currently selected Reverse Engineering package</param>            
            /// <param name="filePath">This is the file, or collection of files, EA will attempt to match to your packages during the code import. The return value for this function is a Dispatch object, the expected contents depend upon the Expect files parameter set on the Scripted Engineering Language object</param>
            public virtual void MDG_PreReverse(Repository repository, string packageGuid, object filePath)
            {
            }

            /// <summary>
            /// Called when user chooses the "Run EXE" from UI.
            /// It launches external application.
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="packageGuid">GUID of the selected package</param>
            public virtual void MDG_RunExe(Repository repository, string packageGuid)
            {
            }

            /// <summary>
            /// Called when user chooses the "New Class" from UI. Returns codeId of the view technology.
            /// </summary>
            /// <param name="repository">The instance of the currently open Enterprise Architect project</param>
            /// <param name="packageGuid">GUID of the selected package</param>
            /// <param name="codeId">Code ID</param>
            /// <returns></returns>
            public virtual long MDG_View(Repository repository, string packageGuid, string codeId)
            {
                // Unlike the other long-returning MDG handlers here, whose defaults are 0, this
                // one returns 1.
                return 1;
            }

            #endregion MDG Technology
        }
    }
