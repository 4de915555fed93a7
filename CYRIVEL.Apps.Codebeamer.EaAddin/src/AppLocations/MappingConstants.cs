/*
 * Holds the fixed strings and lists used to map EA elements to Codebeamer items: field IDs kept as
 * text, underscore-prefixed internal keys, element and trace type names, and default property
 * pairs. The three list properties return the same List instance on every read, so a change made
 * by one caller is seen by all others.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels;
using CYRIVEL.Apps.Codebeamer.EaAddin.Settings;
using Messaging.CommonModel;
namespace AppLocations;

internal static class MappingConstants
{
    /// <summary>
    /// The field IDs below are compared as strings, not numbers.
    /// </summary>
    internal const string LINK_FIELD_DEFAULT_NAME = "Subject";
    internal const string LINK_FIELD_ID = "17";
    internal const string CATEGORY_FIELD_ID = "13";
    internal const string NAME_FIELD_ID = "3";
    internal const string DOCUMENTATION_FIELD_ID = "80";

    /// <summary>
    /// These underscore-prefixed keys are kept apart from plain field names such as Name and
    /// Documentation below by their leading underscore.
    /// </summary>
    internal const string OBJECT_TYPE = "_objectType";

    internal const string STEREOTYPE = "_stereotype";

    internal const string LINK_FIELD_NAME = "_linkField";

    internal const string NAME_FIELD_NAME = "Name";

    internal const string DOCUMENTATION_FIELD_NAME = "Documentation";

    internal const string EA_NOTES_NAME = "Notes";

    /// <summary>
    /// These two names match the third pair in GetPropertyEntries, but that method repeats the
    /// literal text rather than using these constants, so changing one does not change the other.
    /// </summary>
    internal const string URI_TAG = "Uri (Tagged Value)";

    internal const string URI_CODEBEAMER_NAME = "Uri";

    internal const string PACKAGE_TYPE = "Package";

    internal const string TRACKER_TYPE = "Tracker";

    internal const string TRACKER_ITEM_TYPE = "TrackerItem";

    internal const string REQUIREMENT_TYPE = "Requirement";

    internal const string TRACE_NONE = "None";

    /// <summary>
    /// The first entry is a group heading rather than an attribute name.
    /// </summary>
    internal static List<string> EA_ATTRIBUTES { get; } = new List<string>
    {
        "EA standard attributes","Author", "Complexity", "Difficulty", "Documentation",
        "Name", "Notes", "Phase", "ScopeDescription","Version"
    };

    internal static List<string> EA_TYPES { get; } = new List<string>
    {
        "BeginState", "Boundary", "BusinessActor", "BusinessUseCase", "Class", "Collaboration", "Component",
        "Constraint", "Control", "Entity", "EndState", "Enumeration", "FinalState", "GuiElement", "Interaction"
    };

    /// <summary>
    /// Eleven entries, starting with TraceType.None, so the list offers a choice of no trace; the
    /// text of each entry comes from TraceType.
    /// </summary>
    internal static List<string> EA_TRACE_TYPES { get; } = new List<string>
    {
        TraceType.None, TraceType.Call, TraceType.Extend, TraceType.Generalization, TraceType.ControlFlow,
        TraceType.Include, TraceType.Modify, TraceType.Refine, TraceType.Association,  TraceType.Realisation,
        TraceType.Trace
    };

    /// <summary>
    /// A new collection is built on every call, so callers can change the returned entries without
    /// affecting other callers.
    /// </summary>
    internal static ObservableCollection<PropertyEntry> GetPropertyEntries() => new ObservableCollection<PropertyEntry>
    {
        new PropertyEntry(){EA = "Name", Codebeamer = "Name"},
        new PropertyEntry(){EA = "Notes", Codebeamer = "Description (Text)"},
        new PropertyEntry(){EA = "Uri (Tagged Value)", Codebeamer = "Uri"}
    };

    /// <summary>
    /// Although Defaults is declared public, it is reachable only inside this assembly, because its
    /// enclosing class is internal.
    /// </summary>
    public static class Defaults
    {
        /// <summary>
        /// Being static readonly rather than const, this value is read at run time instead of being
        /// copied into calling code at compile time.
        /// </summary>
        public static readonly string Simple = "Simple";
    }
}
