/*
 * Models the value a tracker item holds for one field. A base class carries the members common to
 * every value (field id, name and type), and subclasses add the typed content. When JSON is read,
 * the JsonSubtypes converter picks the class from "type", and Json.NET creates it through the
 * protected JSON constructor before filling the members. The public constructors default type to
 * the matching class name, so built values serialize with the right discriminator. Equality and
 * hashing look only at the three base members. Table values nest further field values, and each is
 * dispatched the same way.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;
using JsonSubTypes;
using Newtonsoft.Json;

namespace Components.CodeBeamer.OpenApi.Model
{
    /// <summary>
    /// Value of a field of a tracker item; the JSON "type" names the concrete value class (each declares its own
    /// Value or Values), an unknown one stays an AbstractFieldValue.
    /// </summary>
    [DataContract]
    [JsonConverter(typeof(JsonSubtypes), "type")]
    [JsonSubtypes.KnownSubType(typeof(BoolFieldValue), "BoolFieldValue")]
    [JsonSubtypes.KnownSubType(typeof(ChoiceFieldValue), "ChoiceFieldValue")]
    [JsonSubtypes.KnownSubType(typeof(ColorFieldValue), "ColorFieldValue")]
    [JsonSubtypes.KnownSubType(typeof(CountryFieldValue), "CountryFieldValue")]
    [JsonSubtypes.KnownSubType(typeof(DateFieldValue), "DateFieldValue")]
    [JsonSubtypes.KnownSubType(typeof(DecimalFieldValue), "DecimalFieldValue")]
    [JsonSubtypes.KnownSubType(typeof(DurationFieldValue), "DurationFieldValue")]
    [JsonSubtypes.KnownSubType(typeof(IntegerFieldValue), "IntegerFieldValue")]
    [JsonSubtypes.KnownSubType(typeof(LanguageFieldValue), "LanguageFieldValue")]
    [JsonSubtypes.KnownSubType(typeof(TableFieldValue), "TableFieldValue")]
    [JsonSubtypes.KnownSubType(typeof(TextFieldValue), "TextFieldValue")]
    [JsonSubtypes.KnownSubType(typeof(WikiTextFieldValue), "WikiTextFieldValue")]
    public partial class AbstractFieldValue : IEquatable<AbstractFieldValue>
    {
        /// <summary>
        /// Json.NET creates the object through this constructor and then fills FieldId, Name, Type
        /// and any subclass value through the setters.
        /// </summary>
        [JsonConstructorAttribute]
        protected AbstractFieldValue() { }

        /// <param name="fieldId">Id of the field.</param>
        /// <param name="type">Type of the field value.</param>
        /// <param name="name">Name of the field.</param>
        public AbstractFieldValue(int fieldId = default(int), string type = default(string), string name = default(string))
        {
            this.FieldId = fieldId;
            this.Type = type;
            this.Name = name;
        }

        /// <summary>
        /// EmitDefaultValue is false: a FieldId of 0 is not written, while Name and Type are
        /// dropped only when null.
        /// </summary>
        [DataMember(Name = "fieldId", EmitDefaultValue = false)]
        public int FieldId { get; set; }

        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }

        /// <summary>
        /// Discriminator for the converter. For example, "DecimalFieldValue" yields a
        /// DecimalFieldValue whose Value is a double.
        /// </summary>
        [DataMember(Name = "type", EmitDefaultValue = false)]
        public string Type { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        public override string ToString()
        {
            // Lists only the three base members, so a subclass's content does not appear in this
            // text.
            var sb = new StringBuilder();
            sb.Append("class AbstractFieldValue {\n");
            sb.Append("  FieldId: ").Append(FieldId).Append("\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  Type: ").Append(Type).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        public override bool Equals(object input)
        {
            // An argument that isn't an AbstractFieldValue becomes null through the as cast, so it
            // compares unequal.
            return this.Equals(input as AbstractFieldValue);
        }

        /// <summary>
        /// Returns true if the fieldId, name and type of both are equal
        /// </summary>
        public bool Equals(AbstractFieldValue input)
        {
            // A null argument is never equal.
            if (input == null)
                return false;

            // Subclass content is not compared: two IntegerFieldValues for FieldId 5 holding 1 and
            // 2 are equal. The runtime class isn't checked either; here only the Type string
            // separates subclasses.
            return this.FieldId == input.FieldId && this.Name == input.Name && this.Type == input.Type;
        }

        public override int GetHashCode()
        {
            // Hashes the same three members that Equals compares, so equal values get equal hash
            // codes.
            unchecked // Overflow is fine, just wrap
            {
                // Example: FieldId 5 with Name and Type null gives 41 * 59 + 5 = 2424, since an
                // int hashes to its own value.
                int hashCode = 41;
                hashCode = hashCode * 59 + this.FieldId.GetHashCode();
                // A null Name or Type adds no term, and its multiplication by 59 is skipped as
                // well.
                if (this.Name != null)
                    hashCode = hashCode * 59 + this.Name.GetHashCode();
                if (this.Type != null)
                    hashCode = hashCode * 59 + this.Type.GetHashCode();
                return hashCode;
            }
        }
    }

    [DataContract]
    public partial class BoolFieldValue : AbstractFieldValue
    {
        /// <summary>
        /// Creation point for Json.NET. Value stays false when the JSON lacks it.
        /// </summary>
        [JsonConstructorAttribute]
        protected BoolFieldValue() { }

        /// <summary>
        /// Value comes first, then the base parameters. type defaults to "BoolFieldValue".
        /// </summary>
        public BoolFieldValue(bool value = default(bool), int fieldId = default(int), string type = "BoolFieldValue", string name = default(string)) : base(fieldId, type, name)
        {
            this.Value = value;
        }

        /// <summary>
        /// Written even when false, so false is sent explicitly rather than left out.
        /// </summary>
        [DataMember(Name = "value", EmitDefaultValue = true)]
        public bool Value { get; set; }
    }

    [DataContract]
    public partial class ChoiceFieldValue : AbstractFieldValue
    {
        [JsonConstructorAttribute]
        protected ChoiceFieldValue() { }

        /// <param name="values">The chosen references.</param>
        /// <param name="id">Id of the field.</param>
        public ChoiceFieldValue(List<AbstractReference> values = default(List<AbstractReference>), int id = default(int), string type = "ChoiceFieldValue", string name = default(string)) : base(id, type, name)
        {
            // The parameter named id is passed on to the base as FieldId.
            this.Values = values;
        }

        /// <summary>
        /// With EmitDefaultValue true, a null list is written as "values": null rather than
        /// omitted. The other Values members below follow the same rule.
        /// </summary>
        [DataMember(Name = "values", EmitDefaultValue = true)]
        public List<AbstractReference> Values { get; set; }
    }

    [DataContract]
    public partial class ColorFieldValue : AbstractFieldValue
    {
        [JsonConstructorAttribute]
        protected ColorFieldValue() { }

        public ColorFieldValue(string value = default(string), int fieldId = default(int), string type = "ColorFieldValue", string name = default(string)) : base(fieldId, type, name)
        {
            this.Value = value;
        }

        /// <summary>
        /// A null Value is still written, as JSON null.
        /// </summary>
        [DataMember(Name = "value", EmitDefaultValue = true)]
        public string Value { get; set; }
    }

    [DataContract]
    public partial class CountryFieldValue : AbstractFieldValue
    {
        [JsonConstructorAttribute]
        protected CountryFieldValue() { }

        public CountryFieldValue(List<string> values = default(List<string>), int fieldId = default(int), string type = "CountryFieldValue", string name = default(string)) : base(fieldId, type, name)
        {
            this.Values = values;
        }

        [DataMember(Name = "values", EmitDefaultValue = true)]
        public List<string> Values { get; set; }
    }

    [DataContract]
    public partial class DateFieldValue : AbstractFieldValue
    {
        [JsonConstructorAttribute]
        protected DateFieldValue() { }

        public DateFieldValue(DateTime value = default(DateTime), int fieldId = default(int), string type = "DateFieldValue", string name = default(string)) : base(fieldId, type, name)
        {
            this.Value = value;
        }

        /// <summary>
        /// An unset Value is DateTime.MinValue and is still written, because EmitDefaultValue is
        /// true.
        /// </summary>
        [DataMember(Name = "value", EmitDefaultValue = true)]
        public DateTime Value { get; set; }
    }

    [DataContract]
    public partial class DecimalFieldValue : AbstractFieldValue
    {
        [JsonConstructorAttribute]
        protected DecimalFieldValue() { }

        public DecimalFieldValue(double value = default(double), int fieldId = default(int), string type = "DecimalFieldValue", string name = default(string)) : base(fieldId, type, name)
        {
            this.Value = value;
        }

        /// <summary>
        /// Held as a double, so decimal amounts are subject to binary floating-point rounding.
        /// </summary>
        [DataMember(Name = "value", EmitDefaultValue = true)]
        public double Value { get; set; }
    }

    [DataContract]
    public partial class DurationFieldValue : AbstractFieldValue
    {
        [JsonConstructorAttribute]
        protected DurationFieldValue() { }

        /// <param name="value">Duration in milliseconds.</param>
        public DurationFieldValue(long value = default(long), int fieldId = default(int), string type = "DurationFieldValue", string name = default(string)) : base(fieldId, type, name)
        {
            // For example, 90 minutes is stored as 90 * 60 * 1000 = 5400000.
            this.Value = value;
        }

        [DataMember(Name = "value", EmitDefaultValue = true)]
        public long Value { get; set; }
    }

    [DataContract]
    public partial class IntegerFieldValue : AbstractFieldValue
    {
        [JsonConstructorAttribute]
        protected IntegerFieldValue() { }

        public IntegerFieldValue(int value = default(int), int fieldId = default(int), string type = "IntegerFieldValue", string name = default(string)) : base(fieldId, type, name)
        {
            this.Value = value;
        }

        /// <summary>
        /// Written even when 0, unlike the base FieldId.
        /// </summary>
        [DataMember(Name = "value", EmitDefaultValue = true)]
        public int Value { get; set; }
    }

    [DataContract]
    public partial class LanguageFieldValue : AbstractFieldValue
    {
        [JsonConstructorAttribute]
        protected LanguageFieldValue() { }

        public LanguageFieldValue(List<string> values = default(List<string>), int fieldId = default(int), string type = "LanguageFieldValue", string name = default(string)) : base(fieldId, type, name)
        {
            this.Values = values;
        }

        [DataMember(Name = "values", EmitDefaultValue = true)]
        public List<string> Values { get; set; }
    }

    /// <summary>
    /// Value of a table field: one list of cell values per row
    /// </summary>
    [DataContract]
    public partial class TableFieldValue : AbstractFieldValue
    {
        /// <summary>
        /// Every cell carries its own "type", so the converter on AbstractFieldValue picks each
        /// cell's class separately. For example,
        /// [[{"type":"IntegerFieldValue"},{"type":"BoolFieldValue"}]] gives one row holding an
        /// IntegerFieldValue and a BoolFieldValue.
        /// </summary>
        [DataMember(Name = "values", EmitDefaultValue = true)]
        public List<List<AbstractFieldValue>> Values { get; set; }
    }

    [DataContract]
    public partial class WikiTextFieldValue : AbstractFieldValue
    {
        [JsonConstructorAttribute]
        protected WikiTextFieldValue() { }

        /// <summary>
        /// type defaults to "WikiTextFieldValue". Value is kept as a plain string.
        /// </summary>
        public WikiTextFieldValue(string value = default(string), int fieldId = default(int), string type = "WikiTextFieldValue", string name = default(string)) : base(fieldId, type, name)
        {
            this.Value = value;
        }

        [DataMember(Name = "value", EmitDefaultValue = true)]
        public string Value { get; set; }
    }
}
