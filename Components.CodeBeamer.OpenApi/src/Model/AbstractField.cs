/*
 * Models the field definitions of a tracker schema as one base class with sixteen subclasses. When
 * Json.NET reads JSON, the JsonSubtypes converter picks the subclass from the value of "type".
 * Members travel under their DataMember names. Where a class declares a protected parameterless
 * constructor marked as the JSON constructor, Json.NET creates the object through it and then
 * fills the members through the property setters. The public subclass constructors are for code
 * that builds a field itself: each defaults type to its own class name, so the object carries the
 * "type" that maps back to the same class. ToJson turns any instance back into indented JSON.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using JsonSubTypes;
using Newtonsoft.Json;

namespace Components.CodeBeamer.OpenApi.Model
{
    /// <summary>
    /// Field definition of a tracker schema; the JSON "type" names the concrete field class, an unknown one stays an
    /// AbstractField.
    /// </summary>
    [DataContract]
    [JsonConverter(typeof(JsonSubtypes), "type")]
    [JsonSubtypes.KnownSubType(typeof(DateField), "DateField")]
    [JsonSubtypes.KnownSubType(typeof(DecimalField), "DecimalField")]
    [JsonSubtypes.KnownSubType(typeof(DurationField), "DurationField")]
    [JsonSubtypes.KnownSubType(typeof(IntegerField), "IntegerField")]
    [JsonSubtypes.KnownSubType(typeof(LanguageField), "LanguageField")]
    [JsonSubtypes.KnownSubType(typeof(MemberField), "MemberField")]
    [JsonSubtypes.KnownSubType(typeof(OptionChoiceField), "OptionChoiceField")]
    [JsonSubtypes.KnownSubType(typeof(ProjectChoiceField), "ProjectChoiceField")]
    [JsonSubtypes.KnownSubType(typeof(RepositoryChoiceField), "RepositoryChoiceField")]
    [JsonSubtypes.KnownSubType(typeof(ReviewMemberReferenceField), "ReviewMemberReferenceField")]
    [JsonSubtypes.KnownSubType(typeof(TableField), "TableField")]
    [JsonSubtypes.KnownSubType(typeof(TextField), "TextField")]
    [JsonSubtypes.KnownSubType(typeof(TrackerChoiceField), "TrackerChoiceField")]
    [JsonSubtypes.KnownSubType(typeof(TrackerItemChoiceField), "TrackerItemChoiceField")]
    [JsonSubtypes.KnownSubType(typeof(UserChoiceField), "UserChoiceField")]
    [JsonSubtypes.KnownSubType(typeof(WikiTextField), "WikiTextField")]
    public partial class AbstractField
    {
        /// <summary>
        /// Json.NET creates the object through this constructor and then sets every member found in
        /// the JSON. The attribute lets it use this non-public constructor, and the subclasses'
        /// protected JSON constructors chain to it implicitly.
        /// </summary>
        [JsonConstructorAttribute]
        protected AbstractField() { }

        /// <summary>
        /// Every parameter is optional, and type defaults to null here, unlike in the subclass
        /// constructors. With EmitDefaultValue false, a null type is left out of the JSON, so a
        /// field built this way without a type carries no discriminator.
        /// </summary>
        public AbstractField(int id = default(int), string name = default(string), string description = default(string), string type = default(string), bool hidden = default(bool), string valueModel = default(string), string title = default(string), string legacyRestName = default(string), string trackerItemField = default(string), List<ChoiceOptionReference> mandatoryInStatuses = default(List<ChoiceOptionReference>), string hideIfDependencyFormula = default(string))
        {
            this.Id = id;
            this.Name = name;
            this.Description = description;
            this.Type = type;
            this.Hidden = hidden;
            this.ValueModel = valueModel;
            this.Title = title;
            this.LegacyRestName = legacyRestName;
            this.TrackerItemField = trackerItemField;
            this.MandatoryInStatuses = mandatoryInStatuses;
            this.HideIfDependencyFormula = hideIfDependencyFormula;
        }

        /// <summary>
        /// EmitDefaultValue is true, so an id of 0 is still written as "id": 0. The string members
        /// below, which have it false, are left out whenever they are null.
        /// </summary>
        [DataMember(Name = "id", EmitDefaultValue = true)]
        public int Id { get; set; }

        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }

        [DataMember(Name = "description", EmitDefaultValue = false)]
        public string Description { get; set; }

        /// <summary>
        /// Holds the discriminator read by the JsonSubtypes converter. For example,
        /// {"type":"IntegerField","maxValue":10} becomes an IntegerField with MaxValue 10 and
        /// MinValue 0.
        /// </summary>
        [DataMember(Name = "type", EmitDefaultValue = false)]
        public string Type { get; set; }

        /// <summary>
        /// Written even when false, so serialized JSON states whether the field is hidden in either
        /// case.
        /// </summary>
        [DataMember(Name = "hidden", EmitDefaultValue = true)]
        public bool Hidden { get; set; }

        [DataMember(Name = "valueModel", EmitDefaultValue = false)]
        public string ValueModel { get; set; }

        [DataMember(Name = "title", EmitDefaultValue = false)]
        public string Title { get; set; }

        [DataMember(Name = "legacyRestName", EmitDefaultValue = false)]
        public string LegacyRestName { get; set; }

        [DataMember(Name = "trackerItemField", EmitDefaultValue = false)]
        public string TrackerItemField { get; set; }

        /// <summary>
        /// EmitDefaultValue false compares against null for a list, so a null list is omitted from
        /// the JSON, while an empty list is not the default and is written as [].
        /// </summary>
        [DataMember(Name = "mandatoryInStatuses", EmitDefaultValue = false)]
        public List<ChoiceOptionReference> MandatoryInStatuses { get; set; }

        [DataMember(Name = "hideIfDependencyFormula", EmitDefaultValue = false)]
        public string HideIfDependencyFormula { get; set; }

        /// <summary>
        /// Returns the JSON string presentation of the object, with the members of its concrete type
        /// </summary>
        public virtual string ToJson()
        {
            // The output uses the DataMember names and skips members whose EmitDefaultValue is
            // false while they hold their default. For example, a TextField with Width 0 gets no
            // "width" entry.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }
    }

    /// <summary>
    /// Date field
    /// </summary>
    [DataContract]
    public partial class DateField : AbstractField
    {
        /// <summary>
        /// Creation point for Json.NET. DateField adds no members of its own, so only the base
        /// members are filled from the JSON.
        /// </summary>
        [JsonConstructorAttribute]
        protected DateField() { }

        /// <summary>
        /// Forwards every argument to the base constructor unchanged. The type default "DateField"
        /// is the value the converter maps back to this class.
        /// </summary>
        public DateField(int id = default(int), string name = default(string), string description = default(string), string type = "DateField", bool hidden = default(bool), string valueModel = default(string), string title = default(string), string legacyRestName = default(string), string trackerItemField = default(string), List<ChoiceOptionReference> mandatoryInStatuses = default(List<ChoiceOptionReference>), string hideIfDependencyFormula = default(string)) : base(id, name, description, type, hidden, valueModel, title, legacyRestName, trackerItemField, mandatoryInStatuses, hideIfDependencyFormula)
        {
        }
    }

    /// <summary>
    /// Decimal field
    /// </summary>
    [DataContract]
    public partial class DecimalField : AbstractField { }

    /// <summary>
    /// Duration field
    /// </summary>
    [DataContract]
    public partial class DurationField : AbstractField { }

    /// <summary>
    /// Integer field
    /// </summary>
    [DataContract]
    public partial class IntegerField : AbstractField
    {
        /// <summary>
        /// Creation point for Json.NET. MaxValue and MinValue start at 0 and keep that value when
        /// the JSON lacks them.
        /// </summary>
        [JsonConstructorAttribute]
        protected IntegerField() { }

        /// <summary>
        /// The two bounds come before the base parameters, so positional arguments line up
        /// differently than in DateField. type defaults to "IntegerField".
        /// </summary>
        public IntegerField(int maxValue = default(int), int minValue = default(int), int id = default(int), string name = default(string), string description = default(string), string type = "IntegerField", bool hidden = default(bool), string valueModel = default(string), string title = default(string), string legacyRestName = default(string), string trackerItemField = default(string), List<ChoiceOptionReference> mandatoryInStatuses = default(List<ChoiceOptionReference>), string hideIfDependencyFormula = default(string)) : base(id, name, description, type, hidden, valueModel, title, legacyRestName, trackerItemField, mandatoryInStatuses, hideIfDependencyFormula)
        {
            this.MaxValue = maxValue;
            this.MinValue = minValue;
        }

        /// <summary>
        /// With EmitDefaultValue false, a bound of 0 is left out of the JSON and reads back as 0
        /// again, so in JSON a bound of 0 and a missing bound look the same.
        /// </summary>
        [DataMember(Name = "maxValue", EmitDefaultValue = false)]
        public int MaxValue { get; set; }

        /// <summary>
        /// Same rule as MaxValue: a MinValue of 0 is not written.
        /// </summary>
        [DataMember(Name = "minValue", EmitDefaultValue = false)]
        public int MinValue { get; set; }
    }

    /// <summary>
    /// Language field
    /// </summary>
    [DataContract]
    public partial class LanguageField : AbstractField { }

    /// <summary>
    /// Member field
    /// </summary>
    [DataContract]
    public partial class MemberField : AbstractField { }

    /// <summary>
    /// Choice field with fixed options
    /// </summary>
    [DataContract]
    public partial class OptionChoiceField : AbstractField
    {
        /// <summary>
        /// EmitDefaultValue is true, so false is written explicitly rather than omitted.
        /// </summary>
        [DataMember(Name = "multipleValues", EmitDefaultValue = true)]
        public bool MultipleValues { get; set; }

        /// <summary>
        /// Options are ChoiceOptionReference elements here, whereas UserChoiceField keeps a list of
        /// the broader AbstractReference type. A null list is omitted from the JSON.
        /// </summary>
        [DataMember(Name = "options", EmitDefaultValue = false)]
        public List<ChoiceOptionReference> Options { get; set; }
    }

    /// <summary>
    /// ProjectChoice field
    /// </summary>
    [DataContract]
    public partial class ProjectChoiceField : AbstractField { }

    /// <summary>
    /// RepositoryChoice field
    /// </summary>
    [DataContract]
    public partial class RepositoryChoiceField : AbstractField { }

    /// <summary>
    /// ReviewMemberReference field
    /// </summary>
    [DataContract]
    public partial class ReviewMemberReferenceField : AbstractField { }

    /// <summary>
    /// Table field
    /// </summary>
    [DataContract]
    public partial class TableField : AbstractField { }

    /// <summary>
    /// Text field
    /// </summary>
    [DataContract]
    public partial class TextField : AbstractField
    {
        /// <summary>
        /// Creation point for Json.NET. Width and Height stay 0 when the JSON lacks them.
        /// </summary>
        [JsonConstructorAttribute]
        protected TextField() { }

        /// <summary>
        /// Width and Height lead the parameter list, ahead of the base parameters. type defaults to
        /// "TextField".
        /// </summary>
        public TextField(int width = default(int), int height = default(int), int id = default(int), string name = default(string), string description = default(string), string type = "TextField", bool hidden = default(bool), string valueModel = default(string), string title = default(string), string legacyRestName = default(string), string trackerItemField = default(string), List<ChoiceOptionReference> mandatoryInStatuses = default(List<ChoiceOptionReference>), string hideIfDependencyFormula = default(string)) : base(id, name, description, type, hidden, valueModel, title, legacyRestName, trackerItemField, mandatoryInStatuses, hideIfDependencyFormula)
        {
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// A size of 0 is not written, and it reads back as 0 all the same.
        /// </summary>
        [DataMember(Name = "width", EmitDefaultValue = false)]
        public int Width { get; set; }

        /// <summary>
        /// Same rule as Width: a Height of 0 is left out of the JSON.
        /// </summary>
        [DataMember(Name = "height", EmitDefaultValue = false)]
        public int Height { get; set; }
    }

    /// <summary>
    /// TrackerChoice field
    /// </summary>
    [DataContract]
    public partial class TrackerChoiceField : AbstractField { }

    /// <summary>
    /// TrackerItemChoice field
    /// </summary>
    [DataContract]
    public partial class TrackerItemChoiceField : AbstractField { }

    /// <summary>
    /// Choice field of users
    /// </summary>
    [DataContract]
    public partial class UserChoiceField : AbstractField
    {
        /// <summary>
        /// Creation point for Json.NET. MultipleValues stays false and Options stays null when the
        /// JSON lacks them.
        /// </summary>
        [JsonConstructorAttribute]
        protected UserChoiceField() { }

        /// <summary>
        /// Takes the two choice members first and forwards the rest to the base constructor. type
        /// defaults to "UserChoiceField".
        /// </summary>
        public UserChoiceField(bool multipleValues = default(bool), List<AbstractReference> options = default(List<AbstractReference>), int id = default(int), string name = default(string), string description = default(string), string type = "UserChoiceField", bool hidden = default(bool), string valueModel = default(string), string title = default(string), string legacyRestName = default(string), string trackerItemField = default(string), List<ChoiceOptionReference> mandatoryInStatuses = default(List<ChoiceOptionReference>), string hideIfDependencyFormula = default(string)) : base(id, name, description, type, hidden, valueModel, title, legacyRestName, trackerItemField, mandatoryInStatuses, hideIfDependencyFormula)
        {
            this.MultipleValues = multipleValues;
            this.Options = options;
        }

        /// <summary>
        /// Written even when false.
        /// </summary>
        [DataMember(Name = "multipleValues", EmitDefaultValue = true)]
        public bool MultipleValues { get; set; }

        /// <summary>
        /// A null list is left out of the JSON, while an empty one is written as [].
        /// </summary>
        [DataMember(Name = "options", EmitDefaultValue = false)]
        public List<AbstractReference> Options { get; set; }
    }

    /// <summary>
    /// Wiki text field
    /// </summary>
    [DataContract]
    public partial class WikiTextField : AbstractField
    {
        /// <summary>
        /// Creation point for Json.NET. The class has the same members as TextField but is
        /// separate, so the "type" value keeps the two apart when reading.
        /// </summary>
        [JsonConstructorAttribute]
        protected WikiTextField() { }

        /// <summary>
        /// Same parameter order as TextField. type defaults to "WikiTextField".
        /// </summary>
        public WikiTextField(int width = default(int), int height = default(int), int id = default(int), string name = default(string), string description = default(string), string type = "WikiTextField", bool hidden = default(bool), string valueModel = default(string), string title = default(string), string legacyRestName = default(string), string trackerItemField = default(string), List<ChoiceOptionReference> mandatoryInStatuses = default(List<ChoiceOptionReference>), string hideIfDependencyFormula = default(string)) : base(id, name, description, type, hidden, valueModel, title, legacyRestName, trackerItemField, mandatoryInStatuses, hideIfDependencyFormula)
        {
            this.Width = width;
            this.Height = height;
        }

        /// <summary>
        /// As in TextField, a Width or Height of 0 is left out of the JSON.
        /// </summary>
        [DataMember(Name = "width", EmitDefaultValue = false)]
        public int Width { get; set; }

        [DataMember(Name = "height", EmitDefaultValue = false)]
        public int Height { get; set; }
    }
}
