/*
 * Event-data classes for the non-MDG add-in callbacks. Most derive from
 * RepositoryReturnEventArgs<T> and wrap the single ReturnValue in a property named for the
 * expected answer, such as Allowed, Updated, Handled or MenuEntries. Reading or writing that
 * property is the same as reading or writing ReturnValue. Inputs are read-only properties set once
 * in the constructor, which also fixes the default answer that stands when no handler changes it.
 * A few classes translate between a list or enum and the string form kept in ReturnValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EA;

namespace CYRIVEL.Infrastructure.EaAppFramework.Contracts
{
    /// <summary>
    /// Used by the post-new callbacks. Updated starts false, so the answer stays false unless a
    /// handler reports a change.
    /// </summary>
    public class UpdateableEventPropertiesEventArgs : RepositoryReturnEventArgs<bool>
    {
        public UpdateableEventPropertiesEventArgs(Repository repositroy, EventProperties properties) : base(repositroy) {
            Updated = false;
            Properties = properties;
        }

		
        /// <summary>
        /// The host's EventProperties, kept as received.
        /// </summary>
        public EventProperties Properties { get; private set; }
        
        public bool Updated {
            get {
                return ReturnValue;
            }
            set {
                ReturnValue = value;
            }
        }
    }

    /// <summary>
    /// Carries the same EventProperties as the updateable and cancelable args, but has no return
    /// slot, so handlers can only read it.
    /// </summary>
    public class EventPropertiesEventArgs : RepositoryEventArgs
    {
        public EventPropertiesEventArgs(Repository repositroy, EventProperties properties) : base(repositroy) {
            Properties = properties;
        }

        public EventProperties Properties { get; private set; }
    }
    
    /// <summary>
    /// Used by the pre-delete and pre-new callbacks and a few others.
    /// </summary>
    public class CancelableEventPropertiesEventArgs : RepositoryReturnEventArgs<bool>
    {
        public CancelableEventPropertiesEventArgs(Repository repositroy, EventProperties properties) : base(repositroy) {
			
            // Set explicitly, because bool's default is false; without this line every action
            // would read as refused unless a handler allowed it.
            Allowed = true;
            Properties = properties;
        }

        public EventProperties Properties { get; private set; }
        
        public bool Allowed {
            get {
                return ReturnValue;
            }
            set {
                ReturnValue = value;
            }
        }

    }
    
    /// <summary>
    /// Identifies the diagram only by its integer id.
    /// </summary>
    public class DiagramEventArgs : RepositoryEventArgs
    {
        public int DiagramId { get; private set; }

        public DiagramEventArgs(Repository repository, int diagramId): base(repository) {
            DiagramId = diagramId;
        }

    }
    
    /// <summary>
    /// ModelTemplate starts null, because the constructor does not set it.
    /// </summary>
    public class RetrieveModelTemplateEventArgs : RepositoryReturnEventArgs<string>
    {
        public string Location { get; private set; }

        public RetrieveModelTemplateEventArgs(Repository repository, string location) : base(repository)
        {
            Location = location;
        }

        public string ModelTemplate {
            get {
                return ReturnValue;
            }
            set {
                ReturnValue = value;
            }
        }
    }
				
    /// <summary>
    /// MenuEntries starts as an empty list, so handlers can call Add without a null check.
    /// Assigning the property replaces the whole list, including with null.
    /// </summary>
    public class MenuItemEventArgs : RepositoryReturnEventArgs<List<string>>
    {
        public string Location { get; private set; }
        public string MenuName { get; private set; }

        public MenuItemEventArgs(Repository repository, string location, string menuName) : base(repository)
        {
            MenuEntries = new List<string>();
            Location = location;
            MenuName = menuName;
        }

        public List<string> MenuEntries {
            get {
                return ReturnValue;
            }
            set {
                ReturnValue = value;
            }
        }

    }
    
     /// <summary>
     /// Inherits the location, menu name and a fresh empty MenuEntries list, and adds the clicked
     /// item's name.
     /// </summary>
     public class MenuClickEventArgs : MenuItemEventArgs
    {
        public string ItemName { get; private set; }

        public MenuClickEventArgs(
			Repository repository, 
			string location, string menuName, string itemName) : base(repository, location, menuName) {
            ItemName = itemName;
        }
    }
 
	/// <summary>
	/// IsEnabled and IsChecked are seeded from the constructor arguments and stay settable, so
	/// handlers can change them in place.
	/// </summary>
	public class MenuStateEventArgs : MenuClickEventArgs
    {
        public bool IsEnabled { get; set; }
        public bool IsChecked { get; set; }

        public MenuStateEventArgs(Repository repository, string menuLocation, string menuName, 
            string itemName, bool isEnabled, bool isChecked) : 
            base(repository, menuLocation, menuName, itemName)
        {
            IsChecked = isChecked;
            IsEnabled = isEnabled;
        }
    }
    
    /// <summary>
    /// Read-only data for a line in an output tab: the tab name, the line text and an id.
    /// </summary>
    public class OutputItemEventArgs : RepositoryEventArgs
    {
        public OutputItemEventArgs(Repository repository, string tabName, string lineText, long id) : base(repository)
        {
            TabName = tabName;
            Text = lineText;
            Id = id;
        }
		
        public string TabName { get; private set; }
        public string Text { get; private set; }
        public long Id { get; private set; }
    }
    
    /// <summary>
    /// Read-only tab name and diagram id.
    /// </summary>
    public class TabChangedEventArgs : RepositoryEventArgs
    {
        public TabChangedEventArgs(Repository repository, string tabName, int diagramId) : base(repository) {
            TabName = tabName;
            DiagramId = diagramId;
        }

        public string TabName { get; private set; }
        public int DiagramId { get; private set; }
    }
    
    /// <summary>
    /// Handled is never set in the constructor, so it starts at bool's default, false.
    /// </summary>
    public class ContextItemEventArgs : RepositoryReturnEventArgs<bool>
    {
        public ContextItemEventArgs(Repository repository, string guid, EA.ObjectType ot) : base(repository) {
            this.Guid = guid;
            this.ObjType = ot;
        }

        public string Guid { get; private set; }
        public EA.ObjectType ObjType { get; private set; }

        public bool Handled {
            get {
                return ReturnValue;
            }
            set {
                ReturnValue = value;
            }
        }
    }
    
    /// <summary>
    /// FormatedData starts as an empty string, not null, so callers can append to it without a null
    /// check.
    /// </summary>
    public class GetCompartmentDataEventArgs : RepositoryReturnEventArgs<string>
    {
        public GetCompartmentDataEventArgs( Repository repository, string compartment, string guid, EA.ObjectType oType) : 
            base(repository)
        {
            this.Guid = guid;
            this.ObjType = oType;
            this.FormatedData = String.Empty;
            this.Compartment = compartment;
        }

        public string Guid { get; private set; }
        public EA.ObjectType ObjType { get; private set; }
        public string Compartment { get; private set; }

        public string FormatedData {
            get {
                return ReturnValue;
            }
            set {
                ReturnValue = value;
            }
        }
    }
    
    public class ValidationEventArgs : RepositoryEventArgs
    {
        public ValidationEventArgs(Repository repository, object paramArray) : base(repository) {
            // The cast throws InvalidCastException when paramArray is not an object array; null
            // passes through as null.
            ParamArray = (Object[]) paramArray;
        }

        public Object[] ParamArray { get; private set; }
    }

    /// <summary>
    /// Rule data keyed by a rule id string.
    /// </summary>
    public class RunRuleEventArgs : RepositoryEventArgs
    {
        public RunRuleEventArgs(Repository repository, string ruleID) : base(repository) {
            // -1 marks that no object id was supplied. For example, RunElementRuleEventArgs uses
            // this constructor, so its ObjectID is always -1.
            ObjectID = -1;
            RuleID = ruleID;
        }
		
        public RunRuleEventArgs(Repository repository, string ruleID, long objectID) : base(repository)
        {
            ObjectID = objectID;
            RuleID = ruleID;
        }
		
        public string RuleID { get; private set; }
        public long ObjectID { get; private set; }
    }

    /// <summary>
    /// Carries the element object itself instead of an object id.
    /// </summary>
    public class RunElementRuleEventArgs : RunRuleEventArgs
    {
        public RunElementRuleEventArgs(Repository repository, Element element, string ruleID) : base(repository, ruleID)
        {
            Element = element;
        }
		
        public Element Element { get; private set; }
    }

    public class RunAttributeRuleEventArgs : RunRuleEventArgs
    {
        /// <summary>
        /// Adds the attribute GUID to the rule id and object id.
        /// </summary>
        public RunAttributeRuleEventArgs(Repository repository, string attributeGUID, string ruleID, long objectID) :
            base(repository, ruleID, objectID)
        {
        	AttributeGUID = attributeGUID;
        }
        public string AttributeGUID { get; private set; }
    }

    public class RunMethodRuleEventArgs : RunRuleEventArgs
    {
        public RunMethodRuleEventArgs(Repository repository, string methodGUID, string ruleID, long objectID) :
            base(repository, ruleID, objectID)
        {
           MethodGUID = methodGUID;
        }
        public string MethodGUID { get; private set; }
    }

    /// <summary>
    /// Extends the method rule, so it carries MethodGUID, RuleID and ObjectID as well as the
    /// parameter GUID.
    /// </summary>
    public class RunParameterRuleEventArgs : RunMethodRuleEventArgs
    {
        public RunParameterRuleEventArgs(Repository repository, string paramGUID,  string methodGUID, string ruleID, long objectID) : base (repository, methodGUID, ruleID, objectID) {
            ParamterGUID = paramGUID;
        }
		
        public string ParamterGUID { get; private set; }
    }

    public class LicenseValidationEventArgs : RepositoryReturnEventArgs<bool>
    {
        public LicenseValidationEventArgs(Repository repository, string addinKey) :
            base(repository)
        {
            // Starts false, so a license counts as invalid until a handler sets LicenseValid true.
            LicenseValid = false;
            AddinKey = addinKey;
        }

        public string AddinKey { get; private set; }

        public bool LicenseValid {
            get {
                return ReturnValue;
            }
            set {
                ReturnValue = value;
            }
        }
    }
	
    public class LicenseDescriptionEventArgs : RepositoryReturnEventArgs<string>
    {
        public LicenseDescriptionEventArgs(Repository repository, string addinKey) :
            base(repository)
        {
            // Starts as an empty string rather than null.
            LicenseDescription = String.Empty;
            AddinKey = addinKey;
        }
		
        public string AddinKey { get; private set; }

        public string LicenseDescription {
            get {
                return ReturnValue;
            }
            set {
                ReturnValue = value;
            }
        }

    }
    
    /// <summary>
    /// ObjectId and Name are read-only, while Notes and Value have public setters, so handlers can
    /// write edited text back into the same object.
    /// </summary>
    public class TagEditEventArgs : RepositoryEventArgs
    {
        public TagEditEventArgs(Repository repository, int objectId, string name, string notes, string value) : base(repository) {
            
            ObjectId = objectId;
            Name = name;
            Notes = notes;
            Value = value;

        }
        
        public int ObjectId { get; private set; }

        public string Name { get; private set; }

        public string Notes { get; set; }

        public string Value { get; set; }

    }

    /// <summary>
    /// Read-only composer and export string for schema generation; there is no return slot.
    /// </summary>
    public class GenerateFromSchemaEventArgs : RepositoryEventArgs
    {
        public GenerateFromSchemaEventArgs(Repository repository, SchemaComposer composer, string exports) : base(repository)
        {
            Composer = composer;
            Exports = exports;
        }
		
        public SchemaComposer Composer { get; private set; }
        public string Exports { get; private set; }
        
    }

    /// <summary>
    /// Read-only schema profile, with no return slot.
    /// </summary>
    public class GetProfileInfoEventArgs : RepositoryEventArgs
    {
        public GetProfileInfoEventArgs(Repository repository, SchemaProfile profile) :
            base(repository)
        {
            Profile = profile;
        }

        public SchemaProfile Profile { get; private set; }
    }
	
    public class IsSchemaExporterEventArgs : RepositoryReturnEventArgs<bool>
    {
        public IsSchemaExporterEventArgs(Repository repository, string displayName) : base(repository) {
            // Starts false. DisplayName, unlike most inputs here, stays settable after
            // construction.
            ProvidesSchema = false;
            DisplayName = displayName;
        }
				
		
        public bool ProvidesSchema {
            get {
                return ReturnValue;
            }
            set {
                ReturnValue = value;
            }
        }

        public string DisplayName { get; set; }

    }

    public class SharedAddinNameEventArgs : RepositoryReturnEventArgs<string>
    {
        public SharedAddinNameEventArgs(Repository repository) : base(repository) {
            // Starts as an empty string rather than null.
            ProductNameCode = String.Empty;
        }

        public string ProductNameCode {
            get {
                return ReturnValue;
            }
            set {
                ReturnValue = value;
            }
        }
    }

    /// <summary>
    /// Holds the compartment names as one comma-joined string in ReturnValue. The two methods below
    /// convert to and from a list.
    /// </summary>
    public class AvailableCompartmentsEventArgs : RepositoryReturnEventArgs<string>
    {

        public AvailableCompartmentsEventArgs(Repository repository) : base(repository) {
            // Starting empty lets GetCompartmentList return an empty list before anything is set.
            this.ReturnValue = String.Empty;	
        }
		
        /// <summary>
        /// Returns a new empty list for null or empty. Otherwise it splits on commas without
        /// trimming or dropping blanks, so "Notes,Tags" gives two entries, "a, b" gives "a" and "
        /// b", and "a,,b" gives three.
        /// </summary>
        public List<string> GetCompartmentList() {
            List<string> list = new List<string>();
            if (!String.IsNullOrEmpty(ReturnValue)) {
                list = ReturnValue.Split(new char[]{',' }).ToList();
            }
            return list;
        }
		
        /// <summary>
        /// Joins with commas, so an empty list gives an empty string. A name that itself contains a
        /// comma reads back from GetCompartmentList as two entries.
        /// </summary>
        public void SetCompartmentList(List<string> list) {
            ReturnValue = string.Join(",", list.ToArray());
        }
    }

    public class ConnectEventArgs : RepositoryReturnEventArgs<string>
    {
        public ConnectEventArgs(Repository repository) : base(repository) {
            // Running the setter with None makes ReturnValue an empty string from the start.
            Specialization = Specializations.None;
        }

		
        /// <summary>
        /// Backing field for Specialization; writing ReturnValue directly does not change it.
        /// </summary>
        private Specializations _specialization;

        public enum Specializations
        {
            None,
            MDG
        }
		
        public Specializations Specialization {
            get { 
                return this._specialization;
            }
            set {
                this._specialization = value;
                // Stores the enum name, so MDG becomes "MDG". The next step blanks it for None, so
                // None becomes "".
                ReturnValue = value.ToString();
                if (value == Specializations.None) {
                    ReturnValue = string.Empty;
                }
            }
        }
    }

    public class RibbonCategoryEventArgs : RepositoryReturnEventArgs<string>	
    {
        /// <summary>
        /// ReturnValue is not set here, so RibbonCategory starts null.
        /// </summary>
        public RibbonCategoryEventArgs(Repository repository) : base(repository) {
			
        }
		
		
        /// <summary>
        /// RibbonCategory takes a plain string; one of these names can be turned into that string
        /// with ToString.
        /// </summary>
        public enum Categories
        {
            Start,
            Design,
            Layout,
            Publish,
            Configure,
            Construct,
            Code,
            Simulate,
            Execute,
            Extend
        }
		
        public string RibbonCategory {
            get {
                return ReturnValue;
            }
            set {
                ReturnValue = value;
            }
        }
    }

    public class TechnologyEventArgs : RepositoryReturnEventArgs<string>
    {
        public TechnologyEventArgs(Repository repository) : base(repository) {
            // Starts as an empty string rather than null.
            this.MDGTechnology = String.Empty;
        }


        public string MDGTechnology {
            get {
                return ReturnValue;
            }
            set {
                ReturnValue = value;
            }
        }
    }	

    public class ConnectedPackagesEventArgs : RepositoryReturnEventArgs<List<string>>
    {
        public ConnectedPackagesEventArgs(Repository repository) : base(repository) {
            // Starts as an empty list, so handlers can add package entries directly.
            this.Packages = new List<string>();
        }


        public List<string> Packages {
            get {
                return ReturnValue;
            }
            set {
                ReturnValue = value;
            }
        }		
    }
}
