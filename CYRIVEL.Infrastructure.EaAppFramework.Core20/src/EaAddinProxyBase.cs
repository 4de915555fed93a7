/*
 * Forwards each EA add-in callback it overrides to a wrapped EaAddinBase held in RealAddin, so
 * this COM-visible class can stand in front of an add-in instance created elsewhere, such as one
 * returned by AppDomainEaAddinLoader.Load. The overrides follow two patterns. Value-returning
 * callbacks return the wrapped add-in's answer and skip base entirely. Void callbacks call the
 * wrapped add-in first and then base in every case, so both run, in that order. While RealAddin is
 * null every override falls through to base alone, so a subclass has to assign RealAddin before
 * callbacks arrive for any forwarding to happen.
 */
using System;
using System.Runtime.InteropServices;

using EA;

namespace CYRIVEL.Infrastructure.EaAppFramework.Core20
{
    /// <summary>
    /// Proxy Class for EA Add-Ins
    /// </summary>
    [ComVisible(true)]
    public abstract class EaAddinProxyBase : EaAddinBase
    {
        /// <summary>
        /// The wrapped add-in that receives callbacks. The setter is protected, so only this class
        /// or a subclass can assign it. While it is null, each override below behaves like the
        /// EaAddinBase method it overrides, because each one falls through to the base call.
        /// </summary>
        protected EaAddinBase RealAddin { get; set; }

        /// <summary>
        /// Void callbacks such as this one use the two-step pattern: the wrapped add-in runs first,
        /// if there is one, and then base. Both calls receive the same repository and composer
        /// references, so anything the wrapped add-in changes through them is already in place when
        /// base runs.
        /// </summary>
        public override void EA_GenerateFromSchema(Repository repository, SchemaComposer composer, string exports)
        {
            if (RealAddin != null)
                RealAddin.EA_GenerateFromSchema(repository, composer, exports);
            // This runs unconditionally, unlike the base calls in the value-returning overrides.
            // Removing it would stop base behaviour for every proxy that has a wrapped add-in.
            base.EA_GenerateFromSchema(repository, composer, exports);
        }

        /// <summary>
        /// Profile info follows the same forward-then-base order, with the same profile reference
        /// handed to both calls.
        /// </summary>
        public override void EA_GetProfileInfo(Repository repository, SchemaProfile profile)
        {
            if (RealAddin != null)
                RealAddin.EA_GetProfileInfo(repository, profile);
            base.EA_GetProfileInfo(repository, profile);
        }

        /// <summary>
        /// Value-returning callbacks use the short-circuit pattern. When a wrapped add-in exists,
        /// its answer is returned and base is never consulted, so base supplies the answer only for
        /// an unwrapped proxy.
        /// </summary>
        public override bool EA_IsSchemaExporter(Repository repository, ref string displayName)
        {
            // displayName passes by ref straight through, so whatever the wrapped add-in writes
            // reaches the caller unchanged. For example, if it sets displayName to its own label
            // and returns true, the caller receives true and that label, and base is never called.
            if (RealAddin != null)
                return RealAddin.EA_IsSchemaExporter(repository, ref displayName);
            return base.EA_IsSchemaExporter(repository, ref displayName);
        }

        /// <summary>
        /// License checks follow the short-circuit rule too. A wrapped add-in's verdict fully
        /// replaces base, so base can neither approve nor reject a key the wrapped add-in has
        /// already answered for.
        /// </summary>
        public override bool EA_AddInLicenseValidate(Repository repository, string addinKey)
        {
            if (RealAddin != null)
                return RealAddin.EA_AddInLicenseValidate(repository, addinKey);
            return base.EA_AddInLicenseValidate(repository, addinKey);
        }

        public override string EA_AddinLicenseGetDescription(Repository repository, string addinKey)
        {
            if (RealAddin != null)
                return RealAddin.EA_AddinLicenseGetDescription(repository, addinKey);
            return base.EA_AddinLicenseGetDescription(repository, addinKey);
        }

        /// <summary>
        /// The shared add-in name comes from the wrapped add-in alone when one is set. A null or
        /// empty string it returns is passed on as is; base does not fill it in.
        /// </summary>
        public override string EA_GetSharedAddinName(Repository repository)
        {
            if (RealAddin != null)
                return RealAddin.EA_GetSharedAddinName(repository);
            return base.EA_GetSharedAddinName(repository);
        }

        public override Object EA_QueryAvailableCompartments(Repository repository)
        {
            if (RealAddin != null)
                return RealAddin.EA_QueryAvailableCompartments(repository);
            return base.EA_QueryAvailableCompartments(repository);
        }

        /// <summary>
        /// Returns whatever object the wrapped add-in builds for the compartment, without
        /// inspecting it. A null from the wrapped add-in goes back to the caller as null rather
        /// than being replaced by base's value.
        /// </summary>
        public override Object EA_GetCompartmentData(Repository repository, string compartment, string guid, ObjectType objectType)
        {
            if (RealAddin != null)
                return
                    RealAddin.EA_GetCompartmentData(repository, compartment, guid, objectType);
            return base.EA_GetCompartmentData(repository, compartment, guid, objectType);
        }

        /// <summary>
        /// Context change notifications reach both the wrapped add-in and base, with the same guid
        /// and object type, in that order.
        /// </summary>
        public override void EA_OnContextItemChanged(Repository repository, string guid, ObjectType objectType)
        {
            if (RealAddin != null)
                RealAddin.EA_OnContextItemChanged(repository, guid, objectType);
            base.EA_OnContextItemChanged(repository, guid, objectType);
        }

        /// <summary>
        /// Unlike the change notification above, the double-click handler returns bool. Only the
        /// wrapped add-in handles it when one is set, and base's result is never computed.
        /// </summary>
        public override bool EA_OnContextItemDoubleClicked(Repository repository, string guid, ObjectType objectType)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnContextItemDoubleClicked(repository, guid, objectType);
            return base.EA_OnContextItemDoubleClicked(repository, guid, objectType);
        }

        public override void EA_OnNotifyContextItemModified(Repository repository, string guid, ObjectType objectType)
        {
            if (RealAddin != null)
                RealAddin.EA_OnNotifyContextItemModified(repository, guid, objectType);
            base.EA_OnNotifyContextItemModified(repository, guid, objectType);
        }

        /// <summary>
        /// The string the wrapped add-in returns from connect is exactly what the caller gets.
        /// Base's EA_Connect does not run in that case, so its handling happens only when no add-in
        /// is wrapped.
        /// </summary>
        public override string EA_Connect(Repository repository)
        {
            if (RealAddin != null)
                return RealAddin.EA_Connect(repository);
            return base.EA_Connect(repository);
        }

        /// <summary>
        /// Disconnect is void, so the wrapped add-in is told first and base second. This order
        /// means base's handling runs after the wrapped add-in has finished its own.
        /// </summary>
        public override void EA_Disconnect()
        {
            if (RealAddin != null)
                RealAddin.EA_Disconnect();
            base.EA_Disconnect();
        }

        /// <summary>
        /// Menu definitions come only from the wrapped add-in when one is set. Base's menu items
        /// are not merged in; the object returned is passed through untouched.
        /// </summary>
        public override Object EA_GetMenuItems(Repository repository, string location, string menuName)
        {
            if (RealAddin != null)
                return RealAddin.EA_GetMenuItems(repository, location, menuName);
            return base.EA_GetMenuItems(repository, location, menuName);
        }

        /// <summary>
        /// isEnabled and isChecked are passed by ref to both calls in turn, so base sees what the
        /// wrapped add-in wrote and has the last word. For example, if the wrapped add-in sets
        /// isEnabled to true and base then assigns false, the caller sees false. If base leaves
        /// them alone, the wrapped add-in's values survive.
        /// </summary>
        public override void EA_GetMenuState(Repository repository, string location, string menuName, string itemName, ref bool isEnabled, ref bool isChecked)
        {
            if (RealAddin != null)
                RealAddin.EA_GetMenuState(repository, location, menuName, itemName, ref isEnabled, ref isChecked);
            base.EA_GetMenuState(repository, location, menuName, itemName, ref isEnabled, ref isChecked);
        }

        /// <summary>
        /// A click reaches both handlers: the wrapped add-in reacts first, then base. One click can
        /// therefore cause two actions if both handle the same item name.
        /// </summary>
        public override void EA_MenuClick(Repository repository, string location, string menuName, string itemName)
        {
            if (RealAddin != null)
                RealAddin.EA_MenuClick(repository, location, menuName, itemName);
            base.EA_MenuClick(repository, location, menuName, itemName);
        }

        /// <summary>
        /// The ribbon category is taken from the wrapped add-in alone when set, so base's category
        /// is ignored even if the wrapped add-in returns null.
        /// </summary>
        public override string EA_GetRibbonCategory(Repository repository)
        {
            if (RealAddin != null)
                return RealAddin.EA_GetRibbonCategory(repository);
            return base.EA_GetRibbonCategory(repository);
        }

        /// <summary>
        /// tabName, lineText and the long id go unchanged to both handlers. Single and double
        /// clicks on output items use the same wrapped-first, then-base order as the menu click.
        /// </summary>
        public override void EA_OnOutputItemClicked(Repository repository, string tabName, string lineText, long id)
        {
            if (RealAddin != null)
                RealAddin.EA_OnOutputItemClicked(repository, tabName, lineText, id);
            base.EA_OnOutputItemClicked(repository, tabName, lineText, id);
        }

        public override void EA_OnOutputItemDoubleClicked(Repository repository, string tabName, string lineText, long id)
        {
            if (RealAddin != null)
                RealAddin.EA_OnOutputItemDoubleClicked(repository, tabName, lineText, id);
            base.EA_OnOutputItemDoubleClicked(repository, tabName, lineText, id);
        }

        public override void EA_ShowHelp(Repository repository, string location, string menuName, string itemName)
        {
            if (RealAddin != null)
                RealAddin.EA_ShowHelp(repository, location, menuName, itemName);
            base.EA_ShowHelp(repository, location, menuName, itemName);
        }

        /// <summary>
        /// The file close, new and open notifications are void and reach both handlers, wrapped
        /// add-in first. Base therefore always runs after the wrapped add-in for each repository
        /// event.
        /// </summary>
        public override void EA_FileClose(Repository repository)
        {
            if (RealAddin != null)
                RealAddin.EA_FileClose(repository);
            base.EA_FileClose(repository);
        }

        public override void EA_FileNew(Repository repository)
        {
            if (RealAddin != null)
                RealAddin.EA_FileNew(repository);
            base.EA_FileNew(repository);
        }

        public override void EA_FileOpen(Repository repository)
        {
            if (RealAddin != null)
                RealAddin.EA_FileOpen(repository);
            base.EA_FileOpen(repository);
        }

        public override void EA_OnPostCloseDiagram(Repository repository, int diagramID)
        {
            if (RealAddin != null)
                RealAddin.EA_OnPostCloseDiagram(repository, diagramID);
            base.EA_OnPostCloseDiagram(repository, diagramID);
        }

        /// <summary>
        /// Post-initialisation reaches the wrapped add-in before base, so base's initialisation
        /// cannot be assumed to have run when the wrapped add-in handles this event.
        /// </summary>
        public override void EA_OnPostInitialized(Repository repository)
        {
            if (RealAddin != null)
                RealAddin.EA_OnPostInitialized(repository);
            base.EA_OnPostInitialized(repository);
        }

        public override void EA_OnPostOpenDiagram(Repository repository, int diagramID)
        {
            if (RealAddin != null)
                RealAddin.EA_OnPostOpenDiagram(repository, diagramID);
            base.EA_OnPostOpenDiagram(repository, diagramID);
        }

        /// <summary>
        /// Bool-returning post-event hooks such as this one hand back the wrapped add-in's result
        /// alone. Base's result is not computed whenever RealAddin is set.
        /// </summary>
        public override bool EA_OnPostTransform(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPostTransform(repository, info);
            return base.EA_OnPostTransform(repository, info);
        }

        public override void EA_OnPreExitInstance(Repository repository)
        {
            if (RealAddin != null)
                RealAddin.EA_OnPreExitInstance(repository);
            base.EA_OnPreExitInstance(repository);
        }

        /// <summary>
        /// Returns the wrapped add-in's template string even when it is null. Base's template is
        /// used only for an unwrapped proxy.
        /// </summary>
        public override String EA_OnRetrieveModelTemplate(Repository repository, string location)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnRetrieveModelTemplate(repository, location);
            return base.EA_OnRetrieveModelTemplate(repository, location);
        }

        public override void EA_OnTabChanged(Repository repository, string tabName, int diagramID)
        {
            if (RealAddin != null)
                RealAddin.EA_OnTabChanged(repository, tabName, diagramID);
            base.EA_OnTabChanged(repository, tabName, diagramID);
        }

        /// <summary>
        /// The validation callbacks from here through the rule runners are all void. Each request
        /// goes to the wrapped add-in first and then to base, and both receive the same repository
        /// and rule arguments.
        /// </summary>
        public override void EA_OnInitializeUserRules(Repository repository)
        {
            if (RealAddin != null)
                RealAddin.EA_OnInitializeUserRules(repository);
            base.EA_OnInitializeUserRules(repository);
        }

        /// <summary>
        /// paramArray is typed object and forwarded as is; neither call here converts or checks it.
        /// </summary>
        public override void EA_OnStartValidation(Repository repository, object paramArray)
        {
            if (RealAddin != null)
                RealAddin.EA_OnStartValidation(repository, paramArray);
            base.EA_OnStartValidation(repository, paramArray);
        }

        public override void EA_OnEndValidation(Repository repository, object paramArray)
        {
            if (RealAddin != null)
                RealAddin.EA_OnEndValidation(repository, paramArray);
            base.EA_OnEndValidation(repository, paramArray);
        }

        /// <summary>
        /// The element, package, diagram, connector, attribute, method and parameter rule handlers
        /// share one shape. Identifiers are forwarded unchanged, the wrapped add-in runs first and
        /// base runs second.
        /// </summary>
        public override void EA_OnRunElementRule(Repository repository, string ruleId, Element element)
        {
            if (RealAddin != null)
                RealAddin.EA_OnRunElementRule(repository, ruleId, element);
            base.EA_OnRunElementRule(repository, ruleId, element);
        }

        public override void EA_OnRunPackageRule(Repository repository, string ruleId, long packageId)
        {
            if (RealAddin != null)
                RealAddin.EA_OnRunPackageRule(repository, ruleId, packageId);
            base.EA_OnRunPackageRule(repository, ruleId, packageId);
        }

        public override void EA_OnRunDiagramRule(Repository repository, string ruleId, long diagramID)
        {
            if (RealAddin != null)
                RealAddin.EA_OnRunDiagramRule(repository, ruleId, diagramID);
            base.EA_OnRunDiagramRule(repository, ruleId, diagramID);
        }

        public override void EA_OnRunConnectorRule(Repository repository, string ruleId, long connectorId)
        {
            if (RealAddin != null)
                RealAddin.EA_OnRunConnectorRule(repository, ruleId, connectorId);
            base.EA_OnRunConnectorRule(repository, ruleId, connectorId);
        }

        public override void EA_OnRunAttributeRule(Repository repository, string ruleId, string attributeguid, long objectId)
        {
            if (RealAddin != null)
                RealAddin.EA_OnRunAttributeRule(repository, ruleId, attributeguid, objectId);
            base.EA_OnRunAttributeRule(repository, ruleId, attributeguid, objectId);
        }

        public override void EA_OnRunMethodRule(Repository repository, string ruleId, string methodguid, long objectId)
        {
            if (RealAddin != null)
                RealAddin.EA_OnRunMethodRule(repository, ruleId, methodguid, objectId);
            base.EA_OnRunMethodRule(repository, ruleId, methodguid, objectId);
        }

        public override void EA_OnRunParameterRule(Repository repository, string ruleId, string parameterguid, string methodguid, long objectId)
        {
            if (RealAddin != null)
                RealAddin.EA_OnRunParameterRule(repository, ruleId, parameterguid, methodguid, objectId);
            base.EA_OnRunParameterRule(repository, ruleId, parameterguid, methodguid, objectId);
        }

        /// <summary>
        /// The pre-new, post-new and pre-delete handlers all return bool and follow the
        /// short-circuit rule. With a wrapped add-in, its answer alone is what the caller receives;
        /// base is consulted only when RealAddin is null.
        /// </summary>
        public override bool EA_OnPostNewElement(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPostNewElement(repository, info);
            return base.EA_OnPostNewElement(repository, info);
        }

        public override bool EA_OnPostNewConnector(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPostNewConnector(repository, info);
            return base.EA_OnPostNewConnector(repository, info);
        }

        /// <summary>
        /// The diagram result comes from the wrapped add-in alone when set, in the same way as the
        /// element and connector handlers above.
        /// </summary>
        public override bool EA_OnPostNewDiagram(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPostNewDiagram(repository, info);
            return base.EA_OnPostNewDiagram(repository, info);
        }

        public override bool EA_OnPostNewDiagramObject(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPostNewDiagramObject(repository, info);
            return base.EA_OnPostNewDiagramObject(repository, info);
        }

        public override bool EA_OnPostNewAttribute(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPostNewAttribute(repository, info);
            return base.EA_OnPostNewAttribute(repository, info);
        }

        public override bool EA_OnPostNewMethod(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPostNewMethod(repository, info);
            return base.EA_OnPostNewMethod(repository, info);
        }

        public override bool EA_OnPostNewPackage(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPostNewPackage(repository, info);
            return base.EA_OnPostNewPackage(repository, info);
        }

        public override bool EA_OnPostNewGlossaryTerm(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPostNewGlossaryTerm(repository, info);
            return base.EA_OnPostNewGlossaryTerm(repository, info);
        }

        /// <summary>
        /// A false from the wrapped add-in is returned directly; base is not called to confirm or
        /// reverse it.
        /// </summary>
        public override bool EA_OnPreDeleteElement(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPreDeleteElement(repository, info);
            return base.EA_OnPreDeleteElement(repository, info);
        }

        public override bool EA_OnPreDeleteAttribute(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPreDeleteAttribute(repository, info);
            return base.EA_OnPreDeleteAttribute(repository, info);
        }

        public override bool EA_OnPreDeleteMethod(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPreDeleteMethod(repository, info);
            return base.EA_OnPreDeleteMethod(repository, info);
        }

        public override bool EA_OnPreDeleteConnector(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPreDeleteConnector(repository, info);
            return base.EA_OnPreDeleteConnector(repository, info);
        }

        public override bool EA_OnPreDeleteDiagram(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPreDeleteDiagram(repository, info);
            return base.EA_OnPreDeleteDiagram(repository, info);
        }

        public override bool EA_OnPreDeleteDiagramObject(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPreDeleteDiagramObject(repository, info);
            return base.EA_OnPreDeleteDiagramObject(repository, info);
        }

        public override bool EA_OnPreDeletePackage(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPreDeletePackage(repository, info);
            return base.EA_OnPreDeletePackage(repository, info);
        }

        public override bool EA_OnPreDeleteGlossaryTerm(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPreDeleteGlossaryTerm(repository, info);
            return base.EA_OnPreDeleteGlossaryTerm(repository, info);
        }

        /// <summary>
        /// The pre-new handlers below mirror the pre-delete ones. The wrapped add-in's bool
        /// replaces base's whenever RealAddin is set.
        /// </summary>
        public override bool EA_OnPreNewElement(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPreNewElement(repository, info);
            return base.EA_OnPreNewElement(repository, info);
        }

        public override bool EA_OnPreNewConnector(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPreNewConnector(repository, info);
            return base.EA_OnPreNewConnector(repository, info);
        }

        public override bool EA_OnPreNewDiagram(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPreNewDiagram(repository, info);
            return base.EA_OnPreNewDiagram(repository, info);
        }

        public override bool EA_OnPreNewDiagramObject(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPreNewDiagramObject(repository, info);
            return base.EA_OnPreNewDiagramObject(repository, info);
        }

        public override bool EA_OnPreDropFromTree(Repository repository, EventProperties info)
        {
            // Drops from the tree follow the same short-circuit rule, passing the same info object
            // through untouched.
            if (RealAddin != null)
                return RealAddin.EA_OnPreDropFromTree(repository, info);
            return base.EA_OnPreDropFromTree(repository, info);
        }

        public override bool EA_OnPreNewAttribute(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPreNewAttribute(repository, info);
            return base.EA_OnPreNewAttribute(repository, info);
        }

        public override bool EA_OnPreNewMethod(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPreNewMethod(repository, info);
            return base.EA_OnPreNewMethod(repository, info);
        }

        public override bool EA_OnPreNewPackage(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPreNewPackage(repository, info);
            return base.EA_OnPreNewPackage(repository, info);
        }

        public override bool EA_OnPreNewGlossaryTerm(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPreNewGlossaryTerm(repository, info);
            return base.EA_OnPreNewGlossaryTerm(repository, info);
        }

        /// <summary>
        /// tagName, tagValue and tagNotes go by ref through the wrapped add-in and then through
        /// base. Base sees, and can replace, the wrapped add-in's edits, and the caller receives
        /// whatever base leaves. The attribute, connector, element and method tag handlers all work
        /// this way.
        /// </summary>
        public override void EA_OnAttributeTagEdit(Repository repository, int objecId, ref string tagName, ref string tagValue, ref string tagNotes)
        {
            if (RealAddin != null)
                RealAddin.EA_OnAttributeTagEdit(repository, objecId, ref tagName, ref tagValue, ref tagNotes);
            base.EA_OnAttributeTagEdit(repository, objecId, ref tagName, ref tagValue, ref tagNotes);
        }

        public override void EA_OnConnectorTagEdit(Repository repository, int objecId, ref string tagName, ref string tagValue, ref string tagNotes)
        {
            if (RealAddin != null)
                RealAddin.EA_OnConnectorTagEdit(repository, objecId, ref tagName, ref tagValue, ref tagNotes);
            base.EA_OnConnectorTagEdit(repository, objecId, ref tagName, ref tagValue, ref tagNotes);
        }

        public override void EA_OnElementTagEdit(Repository repository, int objecId, ref string tagName, ref string tagValue, ref string tagNotes)
        {
            if (RealAddin != null)
                RealAddin.EA_OnElementTagEdit(repository, objecId, ref tagName, ref tagValue, ref tagNotes);
            base.EA_OnElementTagEdit(repository, objecId, ref tagName, ref tagValue, ref tagNotes);
        }

        public override void EA_OnMethodTagEdit(Repository repository, int objecId, ref string tagName, ref string tagValue, ref string tagNotes)
        {
            if (RealAddin != null)
                RealAddin.EA_OnMethodTagEdit(repository, objecId, ref tagName, ref tagValue, ref tagNotes);
            base.EA_OnMethodTagEdit(repository, objecId, ref tagName, ref tagValue, ref tagNotes);
        }

        /// <summary>
        /// Technology definitions returned by the wrapped add-in replace base's entirely; nothing
        /// is combined.
        /// </summary>
        public override Object EA_OnInitializeTechnologies(Repository repository)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnInitializeTechnologies(repository);
            return base.EA_OnInitializeTechnologies(repository);
        }

        /// <summary>
        /// Both the pre-activation and post-activation results come from the wrapped add-in alone
        /// when set, with the info object handed through unchanged.
        /// </summary>
        public override bool EA_OnPreActivateTechnology(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPreActivateTechnology(repository, info);
            return base.EA_OnPreActivateTechnology(repository, info);
        }

        public override bool EA_OnPostActivateTechnology(Repository repository, EventProperties info)
        {
            if (RealAddin != null)
                return RealAddin.EA_OnPostActivateTechnology(repository, info);
            return base.EA_OnPostActivateTechnology(repository, info);
        }

        /// <summary>
        /// MDG_BuildProject is void, so it follows the forward-then-base order. The MDG methods
        /// that return long or object follow the short-circuit rule instead.
        /// </summary>
        public override void MDG_BuildProject(Repository repository, string packageGuid)
        {
            if (RealAddin != null)
                RealAddin.MDG_BuildProject(repository, packageGuid);
            base.MDG_BuildProject(repository, packageGuid);
        }

        /// <summary>
        /// The long returned by the wrapped add-in is handed back untouched; the proxy does no
        /// status mapping.
        /// </summary>
        public override long MDG_Connect(Repository repository, long packageId, string packageGuid)
        {
            if (RealAddin != null)
                return RealAddin.MDG_Connect(repository, packageId, packageGuid);
            return base.MDG_Connect(repository, packageId, packageGuid);
        }

        public override long MDG_Disconnect(Repository repository, string packageGuid)
        {
            if (RealAddin != null)
                return RealAddin.MDG_Disconnect(repository, packageGuid);
            return base.MDG_Disconnect(repository, packageGuid);
        }

        public override Object MDG_GetConnectedPackages(Repository repository)
        {
            if (RealAddin != null)
                return RealAddin.MDG_GetConnectedPackages(repository);
            return base.MDG_GetConnectedPackages(repository);
        }

        public override Object MDG_GetProperty(Repository repository, string packageGuid, string propertyName)
        {
            if (RealAddin != null)
                return RealAddin.MDG_GetProperty(repository, packageGuid, propertyName);
            return base.MDG_GetProperty(repository, packageGuid, propertyName);
        }

        /// <summary>
        /// All seven ref arguments are passed by ref to the wrapped add-in only, so its writes
        /// reach the caller directly. Base sees none of them in that case, because it is not
        /// called.
        /// </summary>
        public override long MDG_Merge(Repository repository, string packageGuid, ref Object synchObjects, ref string synchType, ref Object exportObjects, ref Object exportFiles, ref Object importFiles, ref string ignoreLocked, ref string language)
        {
            if (RealAddin != null)
                return RealAddin.MDG_Merge(repository, packageGuid, ref synchObjects, ref synchType, ref exportObjects, ref exportFiles, ref importFiles, ref ignoreLocked, ref language);
            return base.MDG_Merge(repository, packageGuid, ref synchObjects, ref synchType, ref exportObjects, ref exportFiles, ref importFiles, ref ignoreLocked, ref language);
        }

        /// <summary>
        /// language is passed by ref here as well. With a wrapped add-in present, only that add-in
        /// can change it before the caller reads it.
        /// </summary>
        public override string MDG_NewClass(Repository repository, string packageGuid, string codeId, ref string language)
        {
            if (RealAddin != null)
                return RealAddin.MDG_NewClass(repository, packageGuid, codeId, ref language);
            return base.MDG_NewClass(repository, packageGuid, codeId, ref language);
        }

        public override long MDG_PostGenerate(Repository repository, string packageGuid, string filePath, string fileContents)
        {
            if (RealAddin != null)
                return RealAddin.MDG_PostGenerate(repository, packageGuid, filePath, fileContents);
            return base.MDG_PostGenerate(repository, packageGuid, filePath, fileContents);
        }


        /// <summary>
        /// MDG_PostMerge, and MDG_PreGenerate and MDG_PreMerge below, return the wrapped add-in's
        /// long directly without calling base.
        /// </summary>
        public override long MDG_PostMerge(Repository repository, string packageGuid)
        {
            if (RealAddin != null)
                return RealAddin.MDG_PostMerge(repository, packageGuid);
            return base.MDG_PostMerge(repository, packageGuid);
        }


        public override long MDG_PreGenerate(Repository repository, string packageGuid)
        {
            if (RealAddin != null)
                return RealAddin.MDG_PreGenerate(repository, packageGuid);
            return base.MDG_PreGenerate(repository, packageGuid);
        }

        public override long MDG_PreMerge(Repository repository, string packageGuid)
        {
            if (RealAddin != null)
                return RealAddin.MDG_PreMerge(repository, packageGuid);
            return base.MDG_PreMerge(repository, packageGuid);
        }

        /// <summary>
        /// filePath is typed object and forwarded without conversion to both calls, wrapped add-in
        /// first.
        /// </summary>
        public override void MDG_PreReverse(Repository repository, string packageGuid, object filePath)
        {
            if (RealAddin != null)
                RealAddin.MDG_PreReverse(repository, packageGuid, filePath);
            base.MDG_PreReverse(repository, packageGuid, filePath);
        }

        public override void MDG_RunExe(Repository repository, string packageGuid)
        {
            if (RealAddin != null)
                RealAddin.MDG_RunExe(repository, packageGuid);
            base.MDG_RunExe(repository, packageGuid);
        }

        /// <summary>
        /// Like the other long-returning MDG methods, the view request returns the wrapped add-in's
        /// value and calls base only when RealAddin is null.
        /// </summary>
        public override long MDG_View(Repository repository, string packageGuid, string codeId)
        {
            if (RealAddin != null)
                return RealAddin.MDG_View(repository, packageGuid, codeId);
            return base.MDG_View(repository, packageGuid, codeId);
        }
    }
}
