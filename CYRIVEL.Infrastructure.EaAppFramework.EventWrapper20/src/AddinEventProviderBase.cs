/*
 * Turns the host's add-in callbacks into .NET events: every On method except OnDisconnect first
 * stores the repository carried by its argument object, then raises the matching event with this
 * object as sender. Handlers give answers back by writing into the shared argument object, and the
 * On method returns its ReturnValue as the callback's result. The Repository property is shared
 * state that each call overwrites, so between callbacks it holds whatever repository came with the
 * most recent one. OnGetMenuItems is the one method that reshapes its result, sorting the entries
 * and stripping their ordering prefixes before returning them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CYRIVEL.Infrastructure.EaAppFramework.Contracts;

namespace CYRIVEL.Infrastructure.EaAppFramework.EventWrapper20
{
    /// <summary>
    /// Implements both the event-raising side (IAddinEvents) and the subscription side
    /// (IAddinEventProvider), so one instance is handed the host's callbacks and is also what
    /// subscribers attach to. Every On method is virtual, so a subclass can replace a dispatch, but
    /// an override that skips SetRepository leaves Repository pointing at the previous call's
    /// repository.
    /// </summary>
    public class AddinEventProviderBase : IAddinEvents, IAddinEventProvider
    {
        /// <summary>
        /// Removes an ordering prefix from each menu entry, meaning everything up to and including
        /// the first "|". The list is changed in place, so the caller's e.ReturnValue ends up
        /// holding the stripped strings too, and the returned array is a separate copy of that
        /// result. Examples: "01|Open" becomes "Open", "Open" with no pipe stays "Open", and "01|"
        /// stays "01|" because nothing follows the pipe.
        /// </summary>
        private string[] RemoveIndexing(List<string> items)
        {
            var i = 0;
            // A plain index loop is used because the body assigns back into items[i], which a
            // foreach over the same list cannot do.
            while (i < items.Count)
            {
                // Only strips when at least one character follows the first "|". With no pipe,
                // IndexOf returns -1, so the test is Length > 0 and Substring(0) returns the
                // string unchanged. For "01|", IndexOf is 2, and 3 > 3 is false, so the entry is
                // kept as is rather than cut to an empty string. An empty entry fails the test (0
                // > 0) and stays empty.
                if (items[i].Length > items[i].IndexOf("|") + 1)
                {
                    // Substring starts one past the first pipe, so only the first "|" counts as
                    // the separator. "01|File|Open" becomes "File|Open".
                    items[i] = items[i].Substring(items[i].IndexOf("|") + 1);
                }
                i++;
            }
            return items.ToArray();
        }

        /// <summary>
        /// Every event starts with an empty anonymous delegate. Nothing outside can hold a
        /// reference to that delegate, so it can never be unsubscribed, the invocation list is
        /// never null, and the On methods can raise the events without a null check even when no
        /// one has subscribed. Without subscribers, raising an event runs only this no-op, and the
        /// On method returns whatever ReturnValue the argument object already held.
        /// </summary>
        public event EventHandler<GenerateFromSchemaEventArgs> GenerateFromSchema = 
            delegate 
            { return; 
        };
        public event EventHandler<GetProfileInfoEventArgs> GetProfileInfo =
            delegate { return; };
        public event EventHandler<IsSchemaExporterEventArgs> IsSchemaExporter =
            delegate { return; };
        public event EventHandler<LicenseValidationEventArgs> AddInLicenseValidate =
            delegate { return; };
        public event EventHandler<LicenseDescriptionEventArgs> AddInLicenseGetDescription =
            delegate { return; };
        public event EventHandler<SharedAddinNameEventArgs> GetSharedAddinName =
            delegate { return; };
        public event EventHandler<AvailableCompartmentsEventArgs> QueryAvailableCompartments =
            delegate { return; };
        public event EventHandler<GetCompartmentDataEventArgs> GetCompartmentData =
            delegate { return; };
        public event EventHandler<ContextItemEventArgs> ContextItemChanged =
            delegate { return; };
        public event EventHandler<ContextItemEventArgs> ContextItemDoubleClicked =
            delegate { return; };
        public event EventHandler<ContextItemEventArgs> NotifyContextItemModified =
            delegate { return; };
        public event EventHandler<ConnectEventArgs> Connect =
            delegate { return; };
        /// <summary>
        /// Uses plain EventArgs, unlike every other event here, so subscribers get no repository
        /// from this event and must rely on the Repository property if they need one.
        /// </summary>
        public event EventHandler<EventArgs> Disconnect =
            delegate { return; };
        /// <summary>
        /// Subscribers add menu entries to e.ReturnValue, optionally prefixed with "key|" to
        /// control their order. OnGetMenuItems sorts the entries and then strips the prefixes
        /// before the host sees them.
        /// </summary>
        public event EventHandler<MenuItemEventArgs> GetMenuItems =
            delegate { return; };
        public event EventHandler<MenuStateEventArgs> GetMenuState =
            delegate { return; };
        public event EventHandler<RibbonCategoryEventArgs> GetRibbonCategory =
            delegate { return; };
        public event EventHandler<MenuClickEventArgs> MenuClick =
            delegate { return; };
        public event EventHandler<OutputItemEventArgs> OutputItemClicked =
            delegate { return; };
        public event EventHandler<OutputItemEventArgs> OutputItemDoubleClicked =
            delegate { return; };
        public event EventHandler<MenuClickEventArgs> ShowHelp =
            delegate { return; };
        public event EventHandler<RepositoryEventArgs> FileClose =
            delegate { return; };
        public event EventHandler<RepositoryEventArgs> FileNew =
            delegate { return; };
        public event EventHandler<RepositoryEventArgs> FileOpen =
            delegate { return; };
        public event EventHandler<DiagramEventArgs> PostCloseDiagram =
            delegate { return; };
        public event EventHandler<RepositoryEventArgs> PostInitialized =
            delegate { return; };
        public event EventHandler<DiagramEventArgs> PostOpenDiagram =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PostTransform =
            delegate { return; };
        public event EventHandler<RepositoryEventArgs> PreExitInstance =
            delegate { return; };
        public event EventHandler<RetrieveModelTemplateEventArgs> RetrieveModelTemplate =
            delegate { return; };
        public event EventHandler<TabChangedEventArgs> TabChanged =
            delegate { return; };
        public event EventHandler<RepositoryEventArgs> InitializeUserRules =
            delegate { return; };
        public event EventHandler<ValidationEventArgs> StartValidation =
            delegate { return; };
        public event EventHandler<ValidationEventArgs> EndValidation =
            delegate { return; };
        public event EventHandler<RunElementRuleEventArgs> RunElementRule =
            delegate { return; };
        public event EventHandler<RunRuleEventArgs> RunPackageRule =
            delegate { return; };
        public event EventHandler<RunRuleEventArgs> RunDiagramRule =
            delegate { return; };
        public event EventHandler<RunRuleEventArgs> RunConnectorRule =
            delegate { return; };
        public event EventHandler<RunAttributeRuleEventArgs> RunAttributeRule =
            delegate { return; };
        public event EventHandler<RunMethodRuleEventArgs> RunMethodRule =
            delegate { return; };
        public event EventHandler<RunParameterRuleEventArgs> RunParameterRule =
            delegate { return; };
        public event EventHandler<UpdateableEventPropertiesEventArgs> PostNewElement =
            delegate { return; };
        public event EventHandler<UpdateableEventPropertiesEventArgs> PostNewConnector =
            delegate { return; };
        public event EventHandler<UpdateableEventPropertiesEventArgs> PostNewDiagram =
            delegate { return; };
        public event EventHandler<UpdateableEventPropertiesEventArgs> PostNewDiagramObject =
            delegate { return; };
        public event EventHandler<UpdateableEventPropertiesEventArgs> PostNewAttribute =
            delegate { return; };
        public event EventHandler<UpdateableEventPropertiesEventArgs> PostNewMethod =
            delegate { return; };
        public event EventHandler<UpdateableEventPropertiesEventArgs> PostNewPackage =
            delegate { return; };
        public event EventHandler<UpdateableEventPropertiesEventArgs> PostNewGlossaryTerm =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreDeleteElement =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreDeleteAttribute =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreDeleteMethod =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreDeleteConnector =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreDeleteDiagram =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreDeleteDiagramObject =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreDeletePackage =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreDeleteGlossaryTerm =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreNewElement =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreNewConnector =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreNewDiagram =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreNewDiagramObject =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreDropFromTree =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreNewAttribute =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreNewMethod =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreNewPackage =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreNewGlossaryTerm =
            delegate { return; };
        public event EventHandler<TagEditEventArgs> AttributeTagEdit =
            delegate { return; };
        public event EventHandler<TagEditEventArgs> ConnectorTagEdit =
            delegate { return; };
        public event EventHandler<TagEditEventArgs> ElementTagEdit =
            delegate { return; };
        public event EventHandler<TagEditEventArgs> MethodTagEdit =
            delegate { return; };
        public event EventHandler<TechnologyEventArgs> InitializeTechnologies =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreActivateTechnology =
            delegate { return; };
        public event EventHandler<UpdateableEventPropertiesEventArgs> PostActivateTechnology =
            delegate { return; };
        public event EventHandler<CancelableEventPropertiesEventArgs> PreDeleteTechnology =
            delegate { return; };
        public event EventHandler<EventPropertiesEventArgs> DeleteTechnology =
            delegate { return; };
        public event EventHandler<EventPropertiesEventArgs> ImportTechnology =
            delegate { return; };
        public event EventHandler<MDGEventArgs> MDGBuildProject =
            delegate { return; };
        public event EventHandler<MDGConnectionEventArgs> MDGConnect =
            delegate { return; };
        public event EventHandler<MDGConnectionEventArgs> MDGDisconnect =
            delegate { return; };
        public event EventHandler<ConnectedPackagesEventArgs> MDGGetConnectedPackages =
            delegate { return; };
        public event EventHandler<MDGPropertyEventArgs> MDGGetProperty =
            delegate { return; };
        public event EventHandler<MDGMergeEventArgs> MDGMerge =
            delegate { return; };
        public event EventHandler<MDGNewClassEventArgs> MDGNewClass =
            delegate { return; };
        public event EventHandler<MDGPostGenerateEventArgs> MDGPostGenerate =
            delegate { return; };
        public event EventHandler<CancelableMDGMergeEventArgs> MDGPostMerge =
            delegate { return; };
        public event EventHandler<CancelableMDGMergeEventArgs> MDGPreGenerate =
            delegate { return; };
        public event EventHandler<CancelableMDGMergeEventArgs> MDGPreMerge =
            delegate { return; };
        public event EventHandler<MDGPreReverseEventArgs> MDGPreReverse =
            delegate { return; };
        public event EventHandler<MDGEventArgs> MDGRunExe =
            delegate { return; };
        public event EventHandler<MDGViewEventArgs> MDGView =
            delegate { return; };

        public ContextItem LastContextItem { get; }

        /// <summary>
        /// Updated only through SetRepository. Because each callback overwrites it, a handler that
        /// keeps a reference to this property instead of using its own argument object may see a
        /// different repository by the time it reads it.
        /// </summary>
        public EA.Repository Repository { get; private set; }

        /// <summary>
        /// Public, so a caller can also store a repository outside a callback. Whatever value is
        /// passed, including null, replaces the current one without any check.
        /// </summary>
        public void SetRepository(EA.Repository repository)
        {
            Repository = repository;
        }

        /// <summary>
        /// Sets the repository before raising the event, so handlers that read the sender's
        /// Repository property see the repository of this call rather than the previous one.
        /// Swapping the two lines would let handlers see a stale repository.
        /// </summary>
        public virtual void OnGenerateFromSchema(GenerateFromSchemaEventArgs e)
        {
            SetRepository(e.Repository);
            // Raising the event runs the subscribers one after another, in the order they
            // subscribed. If a subscriber throws, the exception leaves this method and later
            // subscribers do not run.
            GenerateFromSchema(this, e);
        }

        public virtual void OnGetProfileInfo(GetProfileInfoEventArgs e)
        {
            SetRepository(e.Repository);
            GetProfileInfo(this, e);
        }

        /// <summary>
        /// This is the pattern for every On method that has a result: raise the event, then return
        /// e.ReturnValue. When several subscribers set ReturnValue, the last one to write it wins,
        /// because they all share the same argument object.
        /// </summary>
        public virtual bool OnIsSchemaExporter(IsSchemaExporterEventArgs e)
        {
            SetRepository(e.Repository);
            IsSchemaExporter(this, e);
            return e.ReturnValue;
        }

        /// <summary>
        /// The host's answer to license validation comes from the ReturnValue that handlers leave
        /// in the argument object. With no subscribers, it is the value the argument object was
        /// created with.
        /// </summary>
        public virtual bool OnAddInLicenseValidate(LicenseValidationEventArgs e)
        {
            SetRepository(e.Repository);
            AddInLicenseValidate(this, e);
            return e.ReturnValue;
        }

        public virtual string OnAddInLicenseGetDescription(LicenseDescriptionEventArgs e)
        {
            SetRepository(e.Repository);
            AddInLicenseGetDescription(this, e);
            return e.ReturnValue;
        }

        public virtual string OnGetSharedAddinName(SharedAddinNameEventArgs e)
        {
            SetRepository(e.Repository);
            GetSharedAddinName(this, e);
            return e.ReturnValue;
        }

        /// <summary>
        /// The result is typed object, so a handler can put any value here and it is returned to
        /// the host unchanged, without any conversion or check.
        /// </summary>
        public virtual object OnQueryAvailableCompartments(AvailableCompartmentsEventArgs e)
        {
            SetRepository(e.Repository);
            QueryAvailableCompartments(this, e);
            return e.ReturnValue;
        }

        public virtual object OnGetCompartmentData(GetCompartmentDataEventArgs e)
        {
            SetRepository(e.Repository);
            GetCompartmentData(this, e);
            return e.ReturnValue;
        }

        /// <summary>
        /// No result: handlers that need to keep the new context item must copy it from the
        /// argument object, because this class does not store it.
        /// </summary>
        public virtual void OnContextItemChanged(ContextItemEventArgs e)
        {
            SetRepository(e.Repository);
            ContextItemChanged(this, e);
        }

        /// <summary>
        /// Returns a bool that handlers set through e.ReturnValue. Notification of the same kind
        /// (OnContextItemChanged, OnNotifyContextItemModified) returns nothing.
        /// </summary>
        public virtual bool OnContextItemDoubleClicked (ContextItemEventArgs e)
        {
            SetRepository(e.Repository);
            ContextItemDoubleClicked(this, e);
            return e.ReturnValue;
        }

        public virtual void OnNotifyContextItemModified(ContextItemEventArgs e)
        {
            SetRepository(e.Repository);
            NotifyContextItemModified(this, e);
        }

        /// <summary>
        /// The string returned to the host is whatever the handlers put in e.ReturnValue during
        /// Connect. This is also the first point at which Repository can be set in a session,
        /// through the argument's repository.
        /// </summary>
        public virtual string OnConnect(ConnectEventArgs e)
        {
            SetRepository(e.Repository);
            Connect(this, e);
            return e.ReturnValue;
        }

        /// <summary>
        /// Does not call SetRepository, because the plain EventArgs carries no repository. After a
        /// disconnect, Repository still holds the repository from the last callback that came
        /// before it.
        /// </summary>
        public virtual void OnDisconnect(EventArgs e)
        {
            Disconnect(this, e);
        }

        /// <summary>
        /// Returns either one string or an array of strings, depending on MenuName. Both
        /// e.ReturnValue and e.MenuName must be non-null, because Sort and Length are called on
        /// them directly.
        /// </summary>
        public virtual object OnGetMenuItems(MenuItemEventArgs e)
        {
            SetRepository(e.Repository);
            GetMenuItems(this, e);
            // Sorting happens before the prefixes are stripped, so the "key|" prefixes decide the
            // order. Keys compare as text, not as numbers: "10|A" sorts before "2|B". Entries
            // "02|Save", "01|Open" and "03|Close" come out in the order Open, Save, Close.
            e.ReturnValue.Sort();
            // RemoveIndexing rewrites e.ReturnValue in place, so after this line the argument
            // object holds the stripped names as well as the returned array.
            var items = this.RemoveIndexing(e.ReturnValue);
            // An empty MenuName means the host is asking for the top-level entry, so only one
            // string is returned. That string is the first entry after sorting, or null if no
            // handler added anything. For any other menu name, the whole array is returned,
            // possibly empty.
            if (e.MenuName.Length.Equals(0))
            {
                return items.FirstOrDefault();
            }
            return items;
        }

        /// <summary>
        /// No result: handlers report the menu's state by changing fields on the shared argument
        /// object, and the host reads them from there.
        /// </summary>
        public virtual void OnGetMenuState(MenuStateEventArgs e)
        {
            SetRepository(e.Repository);
            GetMenuState(this, e);
        }

        /// <summary>
        /// Returns the ribbon category that handlers set in e.ReturnValue, passed through
        /// unchanged.
        /// </summary>
        public virtual string OnGetRibbonCategory(RibbonCategoryEventArgs e)
        {
            SetRepository(e.Repository);
            GetRibbonCategory(this, e);
            return e.ReturnValue;
        }

        /// <summary>
        /// The same argument type is used for both MenuClick and ShowHelp. Which event fires
        /// depends only on which On method the host calls, not on the content of the argument.
        /// </summary>
        public virtual void OnMenuClick(MenuClickEventArgs e)
        {
            SetRepository(e.Repository);
            MenuClick(this, e);
        }

        public virtual void OnOutputItemClicked(OutputItemEventArgs e)
        {
            SetRepository(e.Repository);
            OutputItemClicked(this, e);
        }

        public virtual void OnOutputItemDoubleClicked(OutputItemEventArgs e)
        {
            SetRepository(e.Repository);
            OutputItemDoubleClicked(this, e);
        }

        public virtual void OnShowHelp(MenuClickEventArgs e)
        {
            SetRepository(e.Repository);
            ShowHelp(this, e);
        }

        public virtual void OnFileClose(RepositoryEventArgs e)
        {
            SetRepository(e.Repository);
            FileClose(this, e);
        }

        public virtual void OnFileNew(RepositoryEventArgs e)
        {
            SetRepository(e.Repository);
            FileNew(this, e);
        }

        public virtual void OnFileOpen(RepositoryEventArgs e)
        {
            SetRepository(e.Repository);
            FileOpen(this, e);
        }

        public virtual void OnPostCloseDiagram(DiagramEventArgs e)
        {
            SetRepository(e.Repository);
            PostCloseDiagram(this, e);
        }

        public virtual void OnPostInitialized(RepositoryEventArgs e)
        {
            SetRepository(e.Repository);
            PostInitialized(this, e);
        }

        public virtual void OnPostOpenDiagram(DiagramEventArgs e)
        {
            SetRepository(e.Repository);
            PostOpenDiagram(this, e);
        }

        /// <summary>
        /// Uses the cancelable argument type, so the bool returned tells the host whether the
        /// transform may go ahead, as decided by the subscribers through ReturnValue.
        /// </summary>
        public virtual bool OnPostTransform(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PostTransform(this, e);
            return e.ReturnValue;
        }

        public virtual void OnPreExitInstance(RepositoryEventArgs e)
        {
            SetRepository(e.Repository);
            PreExitInstance(this, e);
        }

        /// <summary>
        /// Returns the template string that the last subscriber to write it left in e.ReturnValue.
        /// </summary>
        public virtual string OnRetrieveModelTemplate(RetrieveModelTemplateEventArgs e)
        {
            SetRepository(e.Repository);
            RetrieveModelTemplate(this, e);
            return e.ReturnValue;
        }

        public virtual void OnTabChanged(TabChangedEventArgs e)
        {
            SetRepository(e.Repository);
            TabChanged(this, e);
        }

        /// <summary>
        /// Together with the events from OnStartValidation to OnRunParameterRule, forms the
        /// model-validation callbacks. None of them returns a value, so rule results have to travel
        /// through the argument objects.
        /// </summary>
        public virtual void OnInitializeUserRules(RepositoryEventArgs e)
        {
            SetRepository(e.Repository);
            InitializeUserRules(this, e);
        }

        public virtual void OnStartValidation(ValidationEventArgs e)
        {
            SetRepository(e.Repository);
            StartValidation(this, e);
        }

        public virtual void OnEndValidation(ValidationEventArgs e)
        {
            SetRepository(e.Repository);
            EndValidation(this, e);
        }

        /// <summary>
        /// Element rules use their own argument type, while package, diagram and connector rules
        /// share RunRuleEventArgs, so one handler type can serve all three of them.
        /// </summary>
        public virtual void OnRunElementRule(RunElementRuleEventArgs e)
        {
            SetRepository(e.Repository);
            RunElementRule(this, e);
        }

        public virtual void OnRunPackageRule(RunRuleEventArgs e)
        {
            SetRepository(e.Repository);
            RunPackageRule(this, e);
        }

        public virtual void OnRunDiagramRule(RunRuleEventArgs e)
        {
            SetRepository(e.Repository);
            RunDiagramRule(this, e);
        }

        public virtual void OnRunConnectorRule(RunRuleEventArgs e)
        {
            SetRepository(e.Repository);
            RunConnectorRule(this, e);
        }

        public virtual void OnRunAttributeRule(RunAttributeRuleEventArgs e)
        {
            SetRepository(e.Repository);
            RunAttributeRule(this, e);
        }

        public virtual void OnRunMethodRule(RunMethodRuleEventArgs e)
        {
            SetRepository(e.Repository);
            RunMethodRule(this, e);
        }

        public virtual void OnRunParameterRule(RunParameterRuleEventArgs e)
        {
            SetRepository(e.Repository);
            RunParameterRule(this, e);
        }

        /// <summary>
        /// Each PostNew callback returns the bool that handlers set in e.ReturnValue, and it stays
        /// false only if no handler sets it to true.
        /// </summary>
        public virtual bool OnPostNewElement(UpdateableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PostNewElement(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPostNewConnector(UpdateableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PostNewConnector(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPostNewDiagram(UpdateableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PostNewDiagram(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPostNewDiagramObject(UpdateableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PostNewDiagramObject(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPostNewAttribute(UpdateableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PostNewAttribute(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPostNewMethod(UpdateableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PostNewMethod(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPostNewPackage(UpdateableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PostNewPackage(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPostNewGlossaryTerm(UpdateableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PostNewGlossaryTerm(this, e);
            return e.ReturnValue;
        }

        /// <summary>
        /// Each PreDelete callback returns the bool left in e.ReturnValue. A single subscriber
        /// writing last decides the outcome, even if earlier subscribers chose differently.
        /// </summary>
        public virtual bool OnPreDeleteElement(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreDeleteElement(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPreDeleteAttribute(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreDeleteAttribute(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPreDeleteMethod(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreDeleteMethod(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPreDeleteConnector(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreDeleteConnector(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPreDeleteDiagram(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreDeleteDiagram(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPreDeleteDiagramObject(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreDeleteDiagramObject(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPreDeletePackage(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreDeletePackage(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPreDeleteGlossaryTerm(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreDeleteGlossaryTerm(this, e);
            return e.ReturnValue;
        }

        /// <summary>
        /// The PreNew callbacks follow the same cancelable pattern: whatever value is in
        /// ReturnValue after all subscribers have run is handed back to the host.
        /// </summary>
        public virtual bool OnPreNewElement(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreNewElement(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPreNewConnector(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreNewConnector(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPreNewDiagram(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreNewDiagram(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPreNewDiagramObject(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreNewDiagramObject(this, e);
            return e.ReturnValue;
        }

        /// <summary>
        /// PreDropFromTree sits among the PreNew callbacks and uses the same cancelable argument
        /// type and the same return rule.
        /// </summary>
        public virtual bool OnPreDropFromTree(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreDropFromTree(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPreNewAttribute(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreNewAttribute(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPreNewMethod(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreNewMethod(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPreNewPackage(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreNewPackage(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPreNewGlossaryTerm(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreNewGlossaryTerm(this, e);
            return e.ReturnValue;
        }

        /// <summary>
        /// The tag-edit callbacks return nothing, so any edited tag data must be written back
        /// through fields of the TagEditEventArgs object, which the host then reads.
        /// </summary>
        public virtual void OnAttributeTagEdit(TagEditEventArgs e)
        {
            SetRepository(e.Repository);
            AttributeTagEdit(this, e);
        }

        public virtual void OnConnectorTagEdit(TagEditEventArgs e)
        {
            SetRepository(e.Repository);
            ConnectorTagEdit(this, e);
        }

        public virtual void OnElementTagEdit(TagEditEventArgs e)
        {
            SetRepository(e.Repository);
            ElementTagEdit(this, e);
        }

        public virtual void OnMethodTagEdit(TagEditEventArgs e)
        {
            SetRepository(e.Repository);
            MethodTagEdit(this, e);
        }

        /// <summary>
        /// Returns the technology data as an untyped object straight from e.ReturnValue. Its format
        /// depends on what the handlers put there.
        /// </summary>
        public virtual object OnInitializeTechnologies(TechnologyEventArgs e)
        {
            SetRepository(e.Repository);
            InitializeTechnologies(this, e);
            return e.ReturnValue;
        }

        public virtual bool OnPreActivateTechnology(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreActivateTechnology(this, e);
            return e.ReturnValue;
        }

        /// <summary>
        /// Returns nothing, although its argument type has an updatable ReturnValue. Whatever a
        /// handler writes to ReturnValue is not handed back by this method.
        /// </summary>
        public virtual void OnPostActivateTechnology(UpdateableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PostActivateTechnology(this, e);
        }

        public virtual bool OnPreDeleteTechnology(CancelableEventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            PreDeleteTechnology(this, e);
            return e.ReturnValue;
        }

        /// <summary>
        /// Delete and import notifications use the basic argument type and have no result.
        /// </summary>
        public virtual void OnDeleteTechnology(EventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            DeleteTechnology(this, e);
        }

        public virtual void OnImportTechnology(EventPropertiesEventArgs e)
        {
            SetRepository(e.Repository);
            ImportTechnology(this, e);
        }

        /// <summary>
        /// Like OnMDGRunExe, this is a notification with no result, while most of the other MDG
        /// callbacks return a long taken from e.ReturnValue.
        /// </summary>
        public virtual void OnMDGBuildProject(MDGEventArgs e)
        {
            SetRepository(e.Repository);
            MDGBuildProject(this, e);
        }

        /// <summary>
        /// Returns the long that handlers set in e.ReturnValue. The same argument type serves both
        /// connect and disconnect, and only the event raised differs.
        /// </summary>
        public virtual long OnMDGConnect(MDGConnectionEventArgs e)
        {
            SetRepository(e.Repository);
            MDGConnect(this, e);
            return e.ReturnValue;
        }

        public virtual long OnMDGDisconnect(MDGConnectionEventArgs e)
        {
            SetRepository(e.Repository);
            MDGDisconnect(this, e);
            return e.ReturnValue;
        }

        /// <summary>
        /// The package list is returned as an untyped object. Handlers have to put into
        /// e.ReturnValue a value in the form the host expects.
        /// </summary>
        public virtual object OnMDGGetConnectedPackages(ConnectedPackagesEventArgs e)
        {
            SetRepository(e.Repository);
            MDGGetConnectedPackages(this, e);
            return e.ReturnValue;
        }

        public virtual object OnMDGGetProperty(MDGPropertyEventArgs e)
        {
            SetRepository(e.Repository);
            MDGGetProperty(this, e);
            return e.ReturnValue;
        }

        /// <summary>
        /// Returns the long from e.ReturnValue. Merge details reach subscribers only through the
        /// MDGMergeEventArgs object.
        /// </summary>
        public virtual long OnMDGMerge(MDGMergeEventArgs e)
        {
            SetRepository(e.Repository);
            MDGMerge(this, e);
            return e.ReturnValue;
        }

        public virtual string OnMDGNewClass(MDGNewClassEventArgs e)
        {
            SetRepository(e.Repository);
            MDGNewClass(this, e);
            return e.ReturnValue;
        }

        /// <summary>
        /// The post-generate result is the long that handlers set in e.ReturnValue, with no
        /// checking or conversion here.
        /// </summary>
        public virtual long OnMDGPostGenerate(MDGPostGenerateEventArgs e)
        {
            SetRepository(e.Repository);
            MDGPostGenerate(this, e);
            return e.ReturnValue;
        }

        /// <summary>
        /// The post-merge, pre-generate and pre-merge callbacks share CancelableMDGMergeEventArgs,
        /// so their long result also comes from ReturnValue after all subscribers have run.
        /// </summary>
        public virtual long OnMDGPostMerge(CancelableMDGMergeEventArgs e)
        {
            SetRepository(e.Repository);
            MDGPostMerge(this, e);
            return e.ReturnValue;
        }

        public virtual long OnMDGPreGenerate(CancelableMDGMergeEventArgs e)
        {
            SetRepository(e.Repository);
            MDGPreGenerate(this, e);
            return e.ReturnValue;
        }

        public virtual long OnMDGPreMerge(CancelableMDGMergeEventArgs e)
        {
            SetRepository(e.Repository);
            MDGPreMerge(this, e);
            return e.ReturnValue;
        }

        /// <summary>
        /// Returns nothing. Handlers that want to change the reverse-engineering step must do it
        /// through the argument object.
        /// </summary>
        public virtual void OnMDGPreReverse(MDGPreReverseEventArgs e)
        {
            SetRepository(e.Repository);
            MDGPreReverse(this, e);
        }

        public virtual void OnMDGRunExe(MDGEventArgs e)
        {
            SetRepository(e.Repository);
            MDGRunExe(this, e);
        }

        /// <summary>
        /// Last MDG callback, following the same pattern: store the repository, raise the event,
        /// and return e.ReturnValue as the long result.
        /// </summary>
        public virtual long OnMDGView(MDGViewEventArgs e)
        {
            SetRepository(e.Repository);
            MDGView(this, e);
            return e.ReturnValue;
        }
    }
}
