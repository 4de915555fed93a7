/*
 * Converts a tracker field, looked up by name or ID, plus a string value into a value for the
 * CodeBeamer OpenApi model. The constructor first changes the parser's shared field list: it sets
 * the Type of some fields by ID and appends two text fields, so every later lookup sees that data.
 * The Create methods mark the result as a create and choose a primitive or a wrapped conversion by
 * an ID threshold. The Prepare methods always use the wrapped conversion. Choice values go through
 * ResolveOptionChoice in both cases. The outcome is reported through flags on FieldWriteResult,
 * but the Convert calls can still throw.
 */
using Components.CodeBeamer.OpenApi.ManualConstants;
using System;
using System.Collections.Generic;
using System.Linq;
using Components.CodeBeamer.OpenApi.Model;

namespace DiagramSupport
{
    internal class TrackerFieldMapper
    {
        /// <summary>
        /// The parser is shared: the constructor rewrites Type on its items and appends to its
        /// TrackerFields list, so anything else holding the same parser sees those changes.
        /// </summary>
        private readonly TrackerFieldsParser _parser;

        /// <summary>
        /// Names must match the text of TrackerFieldItem.Type, which lookups turn into a value with
        /// case-insensitive Enum.TryParse: "textfield" gives TextField. Enum.TryParse also accepts
        /// digit strings, so a Type of "9" gives TextField too. An undefined number such as "99"
        /// still parses, then falls to a switch default and is reported as not supported.
        /// </summary>
        private enum FieldKind
        {
            BoolField = 0,
            ColorField = 1,
            CountryField = 2,
            DateField = 3,
            DecimalField = 4,
            DurationField = 5,
            IntegerField = 6,
            LanguageField = 7,
            OptionChoiceField = 8,
            TextField = 9,
            UserField = 10,
            WikiTextField = 11,
            UrlField = 12,
            SingleOptionChoiceField = 13,
            UserListField = 14,
            UserChoiceField = 15,
        }

        //This is the minimum field id to qualify a field to be a custom property
        private const int MINIMUM_ID_CUSTOM_PROPERTY = 1000;

        /// <summary>
        /// The constructor sets the Type of these IDs to SingleOptionChoiceField. Their whole value
        /// then resolves to one option instead of being split on commas.
        /// </summary>
        private readonly List<int> _singleOptionChoiceFields= new List<int>() { 2, 7};

        //The user fields that are stored in an enum
        private readonly List<int> _userFieldLists = new List<int>() { 5 };

        /// <summary>
        /// Types are corrected first, then Priority and Ref are appended. The appended IDs 17 and
        /// 21 are in neither ID list, so they keep TextField either way.
        /// </summary>
        public TrackerFieldMapper(TrackerFieldsParser parser)
        {
            _parser = parser;
            CorrectSingleOptionChoiceType();
            AddCustomTrackerFields();
        }

        public TrackerFieldItem GetFieldByName(string fieldName)
        {
            return _parser.GetField(fieldName);
        }

        /// <summary>
        /// An unknown name counts as not custom rather than throwing.
        /// </summary>
        public bool IsCustomPropertyName(string fieldName)
        {
            TrackerFieldItem fieldItem = _parser.GetField(fieldName);
            if (fieldItem == null)
            {
                return false;
            }

            return IsCustomProperty(fieldItem);
        }

        private bool IsCustomProperty(TrackerFieldItem fieldItem)
        {
            // ID 1000 is a custom property and ID 999 is not. The Create methods use this test to
            // choose the wrapped-value path over the primitive one.
            return fieldItem.ID >= MINIMUM_ID_CUSTOM_PROPERTY;
        }

        /// <summary>
        /// IsCreate is set before conversion, so ResolveOptionChoice returns no option for an empty
        /// choice value instead of the GUI_VOID_VALUE option. Unlike CreateFromFieldId, this leaves
        /// FieldName unset. FieldNotFound marks an unknown name, and FieldTypeNotSupported a Type
        /// that does not parse.
        /// </summary>
        public FieldWriteResult CreateFromFieldName(string fieldName, string fieldValue, bool tryToResolveValue = false)
        {
            FieldWriteResult result = new FieldWriteResult();
            result.IsCreate = true;

            TrackerFieldItem fieldItem = _parser.GetField(fieldName);
            if (fieldItem != null)
            {
                result.IsCustomProperty = IsCustomProperty(fieldItem);

                if (Enum.TryParse(fieldItem.Type, true,out FieldKind localFieldType))
                {
                    // Custom properties (ID 1000 or more) get typed field values. Lower IDs get
                    // the primitive conversion, which has no case for several kinds.
                    if (result.IsCustomProperty)
                    {
                        ConvertResolveCreateComplexObject(fieldItem, localFieldType, fieldValue, ref result, tryToResolveValue);
                    }
                    else
                    {
                        ConvertResolveCreatePrimitive(fieldItem, localFieldType, fieldValue, ref result);
                    }
                }
                else
                {
                    result.FieldTypeNotSupported = true;
                }
            }
            else
            {
                result.FieldNotFound = true;
            }
            return result;
        }

        /// <summary>
        /// Same flow as CreateFromFieldName, but it looks the field up by ID and also copies the
        /// field's Name into the result.
        /// </summary>
        public FieldWriteResult CreateFromFieldId(int id, string fieldValue, bool tryToResolveValue = false)
        {
            FieldWriteResult result = new FieldWriteResult();
            result.IsCreate = true;

            TrackerFieldItem fieldItem = _parser.GetField(id);
            if (fieldItem != null)
            {
                result.IsCustomProperty = IsCustomProperty(fieldItem);
                result.FieldName = fieldItem.Name;

                if (Enum.TryParse(fieldItem.Type, true, out FieldKind localFieldType))
                {
                    if (result.IsCustomProperty)
                    {
                        ConvertResolveCreateComplexObject(fieldItem, localFieldType, fieldValue, ref result, tryToResolveValue);
                    }
                    else
                    {
                        ConvertResolveCreatePrimitive(fieldItem, localFieldType, fieldValue, ref result);
                    }
                }
                else
                {
                    result.FieldTypeNotSupported = true;
                }
            }
            else
            {
                result.FieldNotFound = true;
            }
            return result;
        }

        /// <summary>
        /// Always takes the wrapped path whatever the ID, and leaves IsCreate and IsCustomProperty
        /// false. An empty value for a choice field therefore resolves to the GUI_VOID_VALUE option
        /// if the field has one. FieldName is set only once Type parses.
        /// </summary>
        public FieldWriteResult PrepareByFieldName(string fieldName, string fieldValue, bool tryToResolveValue = false)
        {
            FieldWriteResult result = new FieldWriteResult();

            TrackerFieldItem fieldItem = _parser.GetField(fieldName);
            if (fieldItem != null)
            {
                if (Enum.TryParse(fieldItem.Type, true, out FieldKind localFieldType))
                {
                    result.FieldName = fieldItem.Name;
                    ConvertResolveCreateComplexObject(fieldItem, localFieldType, fieldValue, ref result, tryToResolveValue);
                }
                else
                {
                    result.FieldTypeNotSupported = true;
                }
            }
            else
            {
                result.FieldNotFound = true;
            }
            return result;
        }

        /// <summary>
        /// The ID-based twin of PrepareByFieldName, with the same path and flags.
        /// </summary>
        public FieldWriteResult PrepareByFieldId(int id, string fieldValue, bool tryToResolveValue = false)
        {
            FieldWriteResult result = new FieldWriteResult();

            TrackerFieldItem fieldItem = _parser.GetField(id);
            if (fieldItem != null)
            {
                if (Enum.TryParse(fieldItem.Type, true, out FieldKind localFieldType))
                {
                    result.FieldName = fieldItem.Name;
                    ConvertResolveCreateComplexObject(fieldItem, localFieldType, fieldValue, ref result, tryToResolveValue);
                }
                else
                {
                    result.FieldTypeNotSupported = true;
                }
            }
            else
            {
                result.FieldNotFound = true;
            }
            return result;
        }

        /// <summary>
        /// Produces bare values and never sets FieldType. Color, Decimal, Url and all user kinds
        /// fall to default and are flagged as not supported. The conversions are not guarded: "abc"
        /// for an IntegerField makes Convert.ToInt32 throw FormatException, which reaches the
        /// caller.
        /// </summary>
        private void ConvertResolveCreatePrimitive(TrackerFieldItem trackerField, FieldKind type, string fieldValue, ref FieldWriteResult result)
        {
            int id = trackerField.ID;
            // A negative ID is reported as not found instead of being converted.
            if (id < 0)
            {
                result.FieldNotFound = true;
                return;
            }

            switch (type)
            {
                case FieldKind.TextField:
                case FieldKind.WikiTextField:
                    result.Value = fieldValue;
                    break;
                case FieldKind.DurationField:
                case FieldKind.IntegerField:
                    result.Value = Convert.ToInt32(fieldValue);
                    break;
                case FieldKind.BoolField:
                    // Any text other than "true" in any letter case, such as "yes" or "1", becomes
                    // false.
                    result.Value = fieldValue.Equals("true", StringComparison.CurrentCultureIgnoreCase);
                    break;
                case FieldKind.DateField:
                    // Convert.ToDateTime parses with the current culture's format, so the same
                    // text can read differently on differently configured machines. A null string
                    // gives DateTime.MinValue.
                    result.Value = Convert.ToDateTime(fieldValue);
                    break;
                case FieldKind.CountryField:
                    // Splits on commas without trimming, so "DE, FR" gives "DE" and " FR".
                    List<String> countries = fieldValue.Split(',').ToList();
                    result.Value = new CountryFieldValue(countries, id, "Country", null);
                    break;
                case FieldKind.LanguageField:
                    List<String> langs = fieldValue.Split(',').ToList();
                    result.Value = new LanguageFieldValue(langs, id, "Language", null);
                    break;
                case FieldKind.OptionChoiceField:
                    // Each comma part is looked up separately. A miss sets ValueNotFoundInLookup,
                    // but the matched parts are kept: with options Open and Closed, "open,foo"
                    // gives a list holding Open plus the flag. If nothing matches, Value stays
                    // unset. An empty value splits into one empty part.
                    List<String> choicesList = fieldValue.Split(',').ToList();
                    List<AbstractReference> chosenREferences = new List<AbstractReference>();
                    foreach (var choice in choicesList)
                    {
                        var choiceOption = ResolveOptionChoice(trackerField, choice, result.IsCreate);
                        if (choiceOption != null)
                        {
                            chosenREferences.Add(choiceOption);
                        }
                        else
                        {
                            result.ValueNotFoundInLookup = true;
                        }
                    }

                    if (chosenREferences.Any())
                    {
                        result.Value = chosenREferences;
                    }
                    break;
                case FieldKind.SingleOptionChoiceField:
                    // IsComplexObject is set even on this primitive path. Value is the bare option
                    // reference, not a list.
                    result.IsComplexObject = true;
                    var singleOption = ResolveOptionChoice(trackerField, fieldValue, result.IsCreate);
                    if (singleOption != null)
                    {
                        result.Value = singleOption;
                    }
                    else
                    {
                        result.ValueNotFoundInLookup = true;
                    }
                    break;
                default:
                    //unsupported base type
                    result.FieldTypeNotSupported = true;
                    break;
            }
        }

        /// <summary>
        /// Sets IsComplexObject for every outcome, including unsupported kinds. It then wraps the
        /// converted value in a typed field value that carries the field ID, and sets FieldType to
        /// a fixed name per kind. Durations use Convert.ToInt64 here but Convert.ToInt32 on the
        /// primitive path, so a duration above 2147483647 converts only here.
        /// </summary>
        private void ConvertResolveCreateComplexObject(TrackerFieldItem trackerField, FieldKind type, string fieldValue, ref FieldWriteResult result, bool tryToResolveValue)
        {
            int id = trackerField.ID;
            if (id < 0)
            {
                result.FieldNotFound = true;
                return;
            }

            result.IsComplexObject = true;
            switch (type)
            {
                case FieldKind.TextField:
                    TextFieldValue text = new TextFieldValue(fieldValue, id, "Text", null);
                    result.Value = text;
                    result.FieldType = "TextField";
                    break;
                case FieldKind.DurationField:
                    DurationFieldValue duration = new DurationFieldValue(Convert.ToInt64(fieldValue), id, "Duration", null);
                    result.Value = duration;
                    result.FieldType = "DurationField";
                    break;
                case FieldKind.IntegerField:
                    IntegerFieldValue integer = new IntegerFieldValue(Convert.ToInt32(fieldValue), id, "Integer", null);
                    result.Value = integer;
                    result.FieldType = "IntegerField";
                    break;
                case FieldKind.BoolField:
                    // Unlike the primitive path, Convert.ToBoolean accepts only "true" or "false",
                    // in any letter case and with surrounding whitespace. It throws
                    // FormatException for text such as "yes", and a null string gives false.
                    BoolFieldValue boolean = new BoolFieldValue(Convert.ToBoolean(fieldValue), id, "Bool", null);
                    result.Value = boolean;
                    result.FieldType = "BoolField";
                    break;
                case FieldKind.DateField:
                    result.Value = new DateFieldValue(Convert.ToDateTime(fieldValue), id, "Date", null);
                    result.FieldType = "DateField";
                    break;
                case FieldKind.CountryField:
                    List<String> countries = fieldValue.Split(',').ToList();
                    result.Value = new CountryFieldValue(countries, id, "Country", null);
                    result.FieldType = "CountryField";
                    break;
                case FieldKind.LanguageField:
                    List<String> langs = fieldValue.Split(',').ToList();
                    result.Value = new LanguageFieldValue(langs, id, "Language", null);
                    result.FieldType = "LanguageField";
                    break;
                case FieldKind.OptionChoiceField:
                    List<String> choicesList = fieldValue.Split(',').ToList();
                    List<AbstractReference> chosenREferences = new List<AbstractReference>();
                    foreach (var choice in choicesList)
                    {
                        var choiceOption = ResolveOptionChoice(trackerField, choice, result.IsCreate);
                        if (choiceOption != null)
                        {
                            chosenREferences.Add(choiceOption);
                        }
                        else
                        {
                            result.ValueNotFoundInLookup = true;
                        }
                    }

                    // FieldType becomes "ChoiceField" even when no part matched and Value stays
                    // unset.
                    if (chosenREferences.Any())
                    {
                        ChoiceFieldValue options = new ChoiceFieldValue(chosenREferences, trackerField.ID, "OptionChoice", null);
                        result.Value = options;
                    }
                    result.FieldType = "ChoiceField";
                    break;
                case FieldKind.SingleOptionChoiceField:
                    var singleOption = ResolveOptionChoice(trackerField, fieldValue, result.IsCreate);
                    if (singleOption != null)
                    {
                        // With tryToResolveValue the single reference is wrapped in a one-element
                        // ChoiceFieldValue. Otherwise Value is the bare reference, as on the
                        // primitive path.
                        if (tryToResolveValue)
                        {
                            List<AbstractReference> list = new List<AbstractReference>() { singleOption };
                            ChoiceFieldValue options = new ChoiceFieldValue(list, id, "OptionChoice", null);
                            result.Value = options;
                        }
                        else
                            result.Value = singleOption;
                    }
                    else
                    {
                        result.ValueNotFoundInLookup = true;
                    }
                    result.FieldType = "SingleOptionChoiceField";
                    break;
                case FieldKind.UserField:
                    //only users can be represented by this field which we don't support
                    result.FieldTypeNotSupported = true;
                    break;
                case FieldKind.WikiTextField:
                    WikiTextFieldValue wikiText = new WikiTextFieldValue(fieldValue, id, "WikiText", null);
                    result.Value = wikiText;
                    result.FieldType = "WikiTextField";
                    break;
                case FieldKind.ColorField:
                    ColorFieldValue colors = new ColorFieldValue(fieldValue, id, "Color", null);
                    result.Value = colors;
                    result.FieldType = "ColorField";
                    break;
                case FieldKind.DecimalField:
                    DecimalFieldValue dValue = new DecimalFieldValue(Convert.ToDouble(fieldValue), id, "Decimal", null);
                    result.Value = dValue;
                    result.FieldType = "DecimalField";
                    break;
                case FieldKind.UrlField:
                    result.FieldTypeNotSupported = true;
                    break;
                case FieldKind.UserChoiceField:
                    //only users can be represented by this field which we don't support
                    result.FieldTypeNotSupported = true;
                    break;
                default:
                    //unsupported complex type
                    result.FieldTypeNotSupported = true;
                    break;
            }
        }

        /// <summary>
        /// Non-empty text matches the first option whose Name equals it, ignoring case in the
        /// current culture. A non-empty miss returns null with no fallback. Empty or null text
        /// returns the option named GUI_VOID_VALUE, but only when the flag is false; Create callers
        /// pass true through IsCreate. With options Open and Closed, "closed" gives Closed, while
        /// "" gives GUI_VOID_VALUE on Prepare paths and null on Create paths.
        /// </summary>
        private AbstractReference ResolveOptionChoice(TrackerFieldItem trackerField, string fieldValue, bool tryCreateDefaultIfNoValueExists)
        {
            if (!String.IsNullOrEmpty(fieldValue))
            {
                var trackerOption = trackerField.Options.FirstOrDefault(x => x.Name.Equals(fieldValue, StringComparison.CurrentCultureIgnoreCase));
                if (trackerOption != null)
                {
                    // Builds a new reference from the option's ID, Name and Type rather than
                    // returning the option item itself.
                    return new ChoiceOptionReference(trackerOption.ID, trackerOption.Name, trackerOption.Type);
                }
            }
            else if (tryCreateDefaultIfNoValueExists == false)
            {
                //In this case we set the field to a known GUI_VOID_VALUE
                var trackerOptionChoice = trackerField.Options.FirstOrDefault(x => x.Name.Equals("GUI_VOID_VALUE", StringComparison.CurrentCultureIgnoreCase));
                if (trackerOptionChoice != null)
                {
                    return new ChoiceOptionReference(trackerOptionChoice.ID, trackerOptionChoice.Name, trackerOptionChoice.Type);
                }
            }

            return null;
        }

        /// <summary>
        /// Must run before lookups, because it rewrites Type on the parser's shared items by known
        /// ID. Field IDs 2 and 7 become single-choice fields and ID 5 a user list. UserListField
        /// has no case in either converter, so ID 5 ends up not supported on both paths.
        /// </summary>
        private void CorrectSingleOptionChoiceType()
        {
            foreach (var cbField in _parser.TrackerFields)
            {
                //in codebeamer multivalue enums are the same as one valued enums apart from the data that has been passed to them.
                //For example tracker fields based on enums have either a flag declaring multi- or single value or with two separate 
                //fields that have different ids but both have the same name.
                //Create differentiation based on known fields.

                //single choice trackerfields
                if (_singleOptionChoiceFields.Contains(cbField.ID))
                {
                    cbField.Type = FieldKind.SingleOptionChoiceField.ToString();
                }
                //user lists
                else if (_userFieldLists.Contains(cbField.ID))
                {
                    cbField.Type = FieldKind.UserListField.ToString();
                }
            }
        }

        /// <summary>
        /// Appends two text fields, Priority (ID 17) and Ref (ID 21), so lookups by name and by ID
        /// find them. Both IDs are below 1000, so Create calls take the primitive path and yield
        /// the plain string.
        /// </summary>
        private void AddCustomTrackerFields()
        {
            TrackerFieldItem priority = new TrackerFieldItem();
            priority.ID = 17;
            priority.Name = "Priority";
            priority.Type = FieldKind.TextField.ToString();
            _parser.TrackerFields.Add(priority);

            TrackerFieldItem ref_field = new TrackerFieldItem();
            ref_field.ID = 21;
            ref_field.Name = "Ref";
            ref_field.Type = FieldKind.TextField.ToString();
            _parser.TrackerFields.Add(ref_field);
        }

        /// <summary>
        /// Looks up the tracker state field by CodebeamerUtils.CB_TRACKER_STATE_NAME. It resolves
        /// the value with the fallback on, so an empty value selects GUI_VOID_VALUE if that option
        /// exists. A match is wrapped in a one-element ChoiceFieldValue whatever the field's Type,
        /// and IsComplexObject is left false.
        /// </summary>
        public FieldWriteResult CreateDefaultChoice(string fieldValue)
        {
            FieldWriteResult result = new FieldWriteResult();
            TrackerFieldItem fieldItem = _parser.GetField(CodebeamerUtils.CB_TRACKER_STATE_NAME);
            // Set before the null check, so it stays null when the state field is missing.
            result.FieldName = fieldItem?.Name;
            if (fieldItem != null)
            {
                List<AbstractReference> chosenREferences = new List<AbstractReference>();
                var choiceOption = ResolveOptionChoice(fieldItem, fieldValue, false);
                if (choiceOption != null)
                {
                    chosenREferences.Add(choiceOption);
                    result.Value = new ChoiceFieldValue(chosenREferences, fieldItem.ID, "OptionChoice", null);
                }
                else
                {
                    result.ValueNotFoundInLookup = true;
                }
                result.FieldType = "TrackerStateField";
            }
            else
            {
                result.FieldNotFound = true;
            }
            return result;
        }
    }

    /// <summary>
    /// Holds the outcome of one conversion. The flags say why no value was produced. Value holds a
    /// string, int, bool, DateTime, list, option reference or typed field value, depending on the
    /// field kind and the path taken. The flags are not exclusive: an OptionChoice conversion can
    /// set both Value and ValueNotFoundInLookup.
    /// </summary>
    class FieldWriteResult
    {
        public bool IsCustomProperty { get; set; }
        public bool IsComplexObject { get; set; }
        public bool FieldNotFound { get; set; }
        public bool FieldTypeNotSupported { get; set; }
        public bool ValueNotFoundInLookup { get; set; }
        public bool ValueNotSupported { get; set; }
        public string FieldType { get; set; }
        public string FieldName { get; set; }
        public Object Value { get; set; }
        /// <summary>
        /// True only on results from CreateFromFieldName and CreateFromFieldId. The converters pass
        /// it to ResolveOptionChoice, where it turns off the GUI_VOID_VALUE fallback for empty
        /// choices.
        /// </summary>
        public bool IsCreate { get; set; }
    }
}
