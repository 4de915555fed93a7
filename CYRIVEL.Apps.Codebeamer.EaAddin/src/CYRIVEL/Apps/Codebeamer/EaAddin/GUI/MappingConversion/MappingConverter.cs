/*
 * Converts mapping rules between the XML configuration model (MappingRule, MatchingRule,
 * PropertyItem) and the editable UI model (MappingEntry, PropertyEntry), in both directions, for
 * item mappings and trace-link mappings. LoadConversionRules must run before any conversion,
 * because it fills the type rules, attribute rules and stereotype lists that the conversions look
 * up. Type rules translate an XML UML type plus a set of stereotypes into a UI type plus one UI
 * stereotype. Attribute rules rename property attributes. Codebeamer custom fields are stored as
 * numeric ids in XML and shown by name in the UI, using the id/name dictionaries the caller passes
 * in. UpdatePropertyLists and SetIdAsKey change property entries in place.
 */
using AppLocations;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels;
using CYRIVEL.DataAccess.UniqueMint.Converter.Configuration;
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.MappingConversion
{
    public class MappingConverter
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        private List<TypeConversionRule> _typeConversionRules;
        private List<AttributeConversionRule> _attributeConversionRules;
        /// <summary>
        /// Distinct, non-blank XML stereotypes collected from all type rules. They split a
        /// mapping's stereotypes into ones some rule accounts for and a leftover user-entered
        /// stereotype.
        /// </summary>
        private List<string> _allXmlStereotypes;
        /// <summary>
        /// Distinct, non-blank UI stereotypes from all type rules. They decide whether a UI
        /// stereotype comes from a rule or was typed freely by the user.
        /// </summary>
        private List<string> _allUiStereotypes;

        /// <summary>
        /// Type rules also fill the two stereotype lists. A FormatException for duplicate rule keys
        /// reaches the caller; other load errors are only logged.
        /// </summary>
        public void LoadConversionRules()
        {
            _typeConversionRules = LoadTypeConversions();
            _attributeConversionRules = LoadAttributeConversions();
        }

        /// <summary>
        /// Converts mapping from Xml to Ui.
        /// </summary>
        /// <param name="xmlMapping">The Xml mapping.</param>
        /// <param name="fieldIdNameDictionary">Dictionary with Id as key and Name as value.</param>
        /// <returns>The Ui mapping, or null if the mapping must not be shown in the Ui</returns>
        public MappingEntry ConvertXmlToUiMapping(MappingRule xmlMapping, Dictionary<int, string> fieldIdNameDictionary)
        {
            // The stereotype starts as the empty constant, and the branches below overwrite it
            // only when a stereotype is found.
            var uiMapping = new MappingEntry();
            uiMapping.Stereotype = Constants.CONST_EMPTY;

            // A matching rule can carry several stereotype entries, and all of them are collected
            // here.
            var mcs = xmlMapping.MatchingRule.MyUmlProperties.Where(s => s.Name == Constants.AttributeStereotype).ToList();

            // Filter out UniqueMint specific attributes, they would destroy the mapping GUI
            var containsUniqueMintAttributeExternalRule = xmlMapping.MatchingRule.ExternalProperties.Any(s => s.Name == Constants.PropertyUMLMappingKind && s.Value == Constants.PropertyUMLMappingKindValue);
            // Returning null tells the caller to leave this rule out of the UI list entirely.
            if (containsUniqueMintAttributeExternalRule)
            {
                // The attribute must not be shown in the UI, since we don't map the value
                return null;
            }

            // The first UML property is taken as the type. The writers in this class put the type
            // item first, before any stereotypes. If the list is empty, umlType is null.
            var umlType = xmlMapping.MatchingRule.MyUmlProperties.FirstOrDefault()?.Value;

            // Several type rules can share one XML type and differ only in their stereotype sets.
            var matchingTypeConverters = _typeConversionRules.Where(r => r.XmlType == umlType);

            // Handle attTypeConversionRules.Count() -> 1 element corresponds to n stereotypes
            if (matchingTypeConverters.Count() > 0)
            {
                // filter out elements that fit for the UML type but don't match the stereotypes
                var stereotypesAsString = string.Join(Constants.StereotypeStringDelimiter, mcs.Select(s => s.Value).Intersect(_allXmlStereotypes).OrderBy(a => a));
                // Known stereotypes are sorted and joined into a key compared with each rule's own
                // key; the first unknown stereotype is kept as the user's stereotype. Example:
                // stereotypes B, X and A, where A and B are known, give the key A, delimiter, B
                // and the user stereotype X.
                var matchingStereotype = mcs.Select(s => s.Value).Except(_allXmlStereotypes).FirstOrDefault();
                // A rule matches only if GetXmlStereotypesAsString yields exactly the same joined
                // form.
                var matchingTypeConverter = matchingTypeConverters.FirstOrDefault(r => r.GetXmlStereotypesAsString() == stereotypesAsString);

                // If there is a matching type Converter, it exists in the app specific types
                if (matchingTypeConverter != null)
                {
                    // The rule supplies the UI type and stereotype. A leftover user stereotype
                    // then replaces the rule's UI stereotype, which is how custom stereotypes
                    // written by ConvertUiToXmlMapping come back.
                    SetUiTypeFrom(uiMapping, matchingTypeConverter);

                    if (!string.IsNullOrEmpty(matchingStereotype))
                    {
                        uiMapping.Stereotype = matchingStereotype;
                    }
                }
                else
                {
                    // 'Summary' is given using a type mapping, since in the 'classes', it is handled as an attribute rule
                    uiMapping.UmlType = umlType;

                    // The XML type has rules but none with this stereotype set, so the raw UML
                    // type is shown.
                    if (!string.IsNullOrEmpty(matchingStereotype))
                    {
                        uiMapping.Stereotype = matchingStereotype;
                    }
                }
            }
            else
            {
                // No rule knows this XML type, so the raw type and the first stereotype are shown,
                // whether or not that stereotype is known.
                uiMapping.UmlType = umlType;

                var matchingStereotype = mcs.FirstOrDefault()?.Value;
                if (!string.IsNullOrEmpty(matchingStereotype))
                {
                    uiMapping.Stereotype = matchingStereotype;
                }
            }

            // Handle codebeamer types
            var codebeamerTypeProperties = xmlMapping.MatchingRule.ExternalProperties.Where(s =>
                s.Name == Constants.PropertyUMLMappingKind || s.Name == Constants.CodebeamerTypePropertyName).ToList();
            // A dedicated Codebeamer type property takes precedence over the mapping-kind
            // property. This mirrors ConvertUiToXmlMapping, which writes real Codebeamer types
            // under their own name.
            if (codebeamerTypeProperties.Any(s => s.Name == Constants.CodebeamerTypePropertyName))
            {
                uiMapping.CodebeamerType = codebeamerTypeProperties
                    .First(s => s.Name == Constants.CodebeamerTypePropertyName)?.Value;
            }
            else
            {
                // Without the dedicated property, the mapping-kind value is shown. If neither
                // property exists, CodebeamerType ends up null.
                uiMapping.CodebeamerType = codebeamerTypeProperties.FirstOrDefault()?.Value;
            }

            // Each property is converted separately, and known custom field ids are replaced by
            // their names.
            uiMapping.Properties = new ObservableCollection<PropertyEntry>(xmlMapping.Properties
                .ConvertAll(xmlProperty => ConvertXmlToUiPropertyMapping(xmlProperty, fieldIdNameDictionary)));
            return uiMapping;
        }

        /// <summary>
        /// Converts mapping from Ui to Xml.
        /// </summary>
        /// <param name="uiMapping">The user interface mapping.</param>
        /// <param name="fieldNameIdDictionary">Dictionary with Name as key and Id as value.</param>
        /// <returns>The Xml mapping</returns>
        public MappingRule ConvertUiToXmlMapping(MappingEntry uiMapping, Dictionary<string, int> fieldNameIdDictionary)
        {
            // Builds a fresh rule. Nothing from an earlier XML rule is kept, so unmapped XML
            // details are lost on a round trip.
            var xmlMapping = new MappingRule();

            xmlMapping.MatchingRule = new MatchingRule();
            // Order of elements in xmlMapping.MatchingRule.ExternalProperties matters!!!
            xmlMapping.MatchingRule.ExternalProperties = new List<ExternalPropertyItem>();

            ExternalPropertyItem codebeamerType;
            // The null constant and the mapping-kind value go straight into the mapping-kind item.
            // Any other value is a real Codebeamer type: it gets its own item, and mapping kind is
            // set to the null constant.
            if (uiMapping.CodebeamerType == Constants.CONST_NULL || uiMapping.CodebeamerType == Constants.PropertyUMLMappingKindValue)
            {
                codebeamerType = new ExternalPropertyItem()
                {
                    Name = Constants.PropertyUMLMappingKind,
                    Value = uiMapping.CodebeamerType
                };
            }
            else
            {
                codebeamerType = new ExternalPropertyItem()
                {
                    Name = Constants.PropertyUMLMappingKind,
                    Value = Constants.CONST_NULL
                };

                var linkMappingCodebeamerType = new ExternalPropertyItem()
                {
                    Name = Constants.CodebeamerTypePropertyName,
                    Value = uiMapping.CodebeamerType
                };

                // The Codebeamer type item is added before the mapping-kind item. Example: type T
                // gives the external properties [CodebeamerType=T, MappingKind=null constant],
                // which ConvertXmlToUiMapping reads back as T.
                xmlMapping.MatchingRule.ExternalProperties.Add(linkMappingCodebeamerType);
            }

            xmlMapping.MatchingRule.ExternalProperties.Add(codebeamerType);

            // This provisional list is replaced in every branch below by SetXmlTypeFrom, which
            // rebuilds MyUmlProperties.
            xmlMapping.MatchingRule.MyUmlProperties = new List<MyUmlPropertyItem>()
            {
                new MyUmlPropertyItem()
                {
                    Name = Constants.PropertyUMLMappingKind,
                    Value = uiMapping.UmlType
                }
            };

            // With no stereotype, the first rule with this UI type is used, in JSON order. UI type
            // alone is not unique across rules; only UI type plus stereotype is.
            if (string.IsNullOrWhiteSpace(uiMapping.Stereotype)) // no stereotype in ui selected
            {
                // types with and without stereotypes are handled the same
                var matchingTypeConverter = _typeConversionRules.FirstOrDefault(r => r.UiType == uiMapping.UmlType);

                if (matchingTypeConverter != null)
                {
                    // The rule writes its XML type and all of its XML stereotypes.
                    SetXmlTypeFrom(xmlMapping, matchingTypeConverter);
                }
                else
                {
                    // In the classes it is handled as AttributeRule
                    SetXmlTypeFrom(xmlMapping, uiMapping);
                }
            }
            else if (_allUiStereotypes.Contains(uiMapping.Stereotype)) // stereotype of the logic appear in ui
            {
                // A known UI stereotype needs a rule that matches both type and stereotype. The
                // result is used without a null check, so such a rule is expected to exist.
                var matchingTypeConverter = _typeConversionRules.FirstOrDefault(r => r.UiType == uiMapping.UmlType && r.UiStereotype == uiMapping.Stereotype);

                SetXmlTypeFrom(xmlMapping, matchingTypeConverter);
            }
            else // uncommon stereotype is entered
            {
                // For an unknown stereotype, the rule is chosen by type alone, as in the
                // no-stereotype case.
                var matchingTypeConverter = _typeConversionRules.FirstOrDefault(r => r.UiType == uiMapping.UmlType);

                if (matchingTypeConverter != null)
                {
                    SetXmlTypeFrom(xmlMapping, matchingTypeConverter);
                }
                else
                {
                    // In the classes it is handled as AttributeRule
                    SetXmlTypeFrom(xmlMapping, uiMapping);
                }

                // The user stereotype is appended after the rule's stereotypes. On reading back,
                // Except against the known XML stereotypes separates it out again as the user
                // stereotype.
                xmlMapping.MatchingRule.MyUmlProperties.Add(new MyUmlPropertyItem()
                {
                    Name = Constants.AttributeStereotype,
                    Value = uiMapping.Stereotype
                });
            }

            // Custom field names found in the dictionary are written back as numeric ids.
            xmlMapping.Properties = uiMapping.Properties.ToList()
                .ConvertAll(uiProperty => ConvertUiToXmlPropertyMapping(uiProperty, fieldNameIdDictionary));

            return xmlMapping;
        }

        /// <summary>
        /// Converts mapping the user interface property.
        /// </summary>
        /// <param name="xmlProperty">The XML property.</param>
        /// <param name="fieldIdNameDictionary">Dictionary with Id as key and Name as value.</param>
        /// <returns></returns>
        private PropertyEntry ConvertXmlToUiPropertyMapping(PropertyItem xmlProperty, Dictionary<int, string> fieldIdNameDictionary)
        {
            var uiMapping = new PropertyEntry();

            // The external name is used as-is unless it is a numeric id found in the dictionary.
            // Example: "1002" with {1002: "Priority"} shows "Priority", while an unknown "1003"
            // stays numeric.
            uiMapping.Codebeamer = xmlProperty.ExternalName;

            // Set codebeamer Property name for custom properties
            if (int.TryParse(xmlProperty.ExternalName, out var fieldId)
                && fieldIdNameDictionary.TryGetValue(fieldId, out var fieldName))
            {
                uiMapping.Codebeamer = fieldName;
            }

            // An attribute rule renames known XML attributes. Unknown ones keep their raw name.
            var matchingAttr = _attributeConversionRules.FirstOrDefault(r => r.XmlAttribute == xmlProperty.MyUmlName);

            if (matchingAttr != null)
            {
                uiMapping.EA = matchingAttr.UiAttribute;
            }
            else
            {
                uiMapping.EA = xmlProperty.MyUmlName;

                // Append String if this is tag value
                if (xmlProperty.IsTaggedValue)
                {
                    // Tagged values get a whitespace plus the marker text so the UI can tell them
                    // apart. ConvertUiToXmlPropertyMapping strips this suffix again.
                    uiMapping.EA += Constants.Whitespace + AddinStrings.TaggedValueItemString;
                }
            }

            return uiMapping;
        }

        /// <summary>
        /// Converts mapping the Xml property.
        /// </summary>
        /// <param name="uiProperty">The user interface property.</param>
        /// <param name="fieldNameIdDictionary">Dictionary with Name as key and Id as value.</param>
        /// <returns></returns>
        private PropertyItem ConvertUiToXmlPropertyMapping(PropertyEntry uiProperty, Dictionary<string, int> fieldNameIdDictionary)
        {
            var xmlMapping = new PropertyItem();

            // A name missing from the dictionary, such as a built-in field or an id left numeric,
            // is kept as-is. Dictionary.TryGetValue throws on a null key, so Codebeamer must not
            // be null.
            xmlMapping.ExternalName = uiProperty.Codebeamer;

            if (fieldNameIdDictionary.TryGetValue(uiProperty.Codebeamer, out var fieldId))
            {
                xmlMapping.ExternalName = fieldId.ToString();
            }

            // The reverse attribute lookup matches on the UI name.
            var matchingAttr = _attributeConversionRules.FirstOrDefault(r => r.UiAttribute == uiProperty.EA);

            if (matchingAttr != null)
            {
                xmlMapping.MyUmlName = matchingAttr.XmlAttribute;
            }
            else
            {
                xmlMapping.MyUmlName = uiProperty.EA;
            }
            // This check runs after the attribute lookup and overrides its result. Example: EA
            // "Foo" plus whitespace and marker becomes the tagged-value delimiter followed by
            // "Foo".
            if (uiProperty.EA.Contains(AddinStrings.TaggedValueItemString))
            {
                xmlMapping.MyUmlName = AddinStrings.TaggedValueDelimiter + uiProperty.EA.Replace(Constants.Whitespace + AddinStrings.TaggedValueItemString, Constants.CONST_EMPTY);
            }

            return xmlMapping;
        }

        /// <summary>
        /// Link mappings carry no properties. Only the Codebeamer trace type and the EA link type
        /// with an optional stereotype are converted.
        /// </summary>
        public MappingEntry ConvertLinkMappingFromXmlToUi(MappingRule linkMappingRule)
        {
            var uiMapping = new MappingEntry();
            uiMapping.Stereotype = Constants.CONST_EMPTY;

            uiMapping.Properties = new ObservableCollection<PropertyEntry>();
            var codebeamerType = linkMappingRule.MatchingRule.ExternalProperties.FirstOrDefault(r => r.Name == Constants.LinkMappingCodebeamerTypePropertyName);

            // The link Codebeamer type property must be present, because its Value is read without
            // a null check.
            uiMapping.CodebeamerType = codebeamerType.Value;
            var eaTraceLink = linkMappingRule.MatchingRule.MyUmlProperties.FirstOrDefault(r => r.Name == Constants.PropertyUMLMappingKind);
            var eaTraceLinkStereotype = linkMappingRule.MatchingRule.MyUmlProperties.FirstOrDefault(r => r.Name == Constants.AttributeStereotype);

            // get UI type name for configuration
            TypeConversionRule matchingTypeConverter;
            // With a stereotype, the rule whose first XML stereotype equals it is chosen. Without
            // one, only a rule that has no XML stereotypes matches.
            if (eaTraceLinkStereotype != null)
            {
                matchingTypeConverter = _typeConversionRules.FirstOrDefault(r => r.XmlType == eaTraceLink.Value && r.XmlStereotypes.FirstOrDefault() == eaTraceLinkStereotype.Value);
            }
            else
            {
                matchingTypeConverter = _typeConversionRules.FirstOrDefault(r => r.XmlType == eaTraceLink.Value && r.XmlStereotypes.Count() == 0);
            }

            // SetUiTypeFrom reads the rule directly, so a matching rule must exist for the stored
            // link type.
            SetUiTypeFrom(uiMapping, matchingTypeConverter);

            return uiMapping;
        }


        /// <summary>
        /// Returns null when no link mapping should be written. Otherwise the rule holds the
        /// Codebeamer trace type and the XML form of the EA trace type.
        /// </summary>
        public MappingRule ConvertLinkMappingFromUiToXml(string eaTraceType, string codebeamerTraceType)
        {
            // TraceLink Empty -> no mapping will be created
            if (string.IsNullOrEmpty(eaTraceType))
            {
                return null;
            }

            // if is Summary dont save.. Codebeamer cannot be mapped to this.. no TraceType -> EA Name + uniqueID cannot be written
            if (eaTraceType == Constants.ItemLinkMappingSummaryUiType)
            {
                return null;
            }

            var linkMapping = new MappingRule();

            linkMapping.MatchingRule = new MatchingRule();
            // The link-specific Codebeamer type property is the only external property, unlike
            // item mappings, which use the mapping-kind property.
            linkMapping.MatchingRule.ExternalProperties = new List<ExternalPropertyItem>()
            {
                new ExternalPropertyItem()
                {
                    Name = Constants.LinkMappingCodebeamerTypePropertyName,
                    Value = codebeamerTraceType
                }
            };

            // This empty list is replaced by SetXmlTypeFrom below.
            linkMapping.MatchingRule.MyUmlProperties = new List<MyUmlPropertyItem>();

            // The first rule with this UI type is used, and its stereotypes are written as well.
            // The result must not be null.
            var matchingTypeConverter = _typeConversionRules.FirstOrDefault(r => r.UiType == eaTraceType);

            SetXmlTypeFrom(linkMapping, matchingTypeConverter);

            return linkMapping;
        }
        /// <summary>
        /// Checks and Updates the property list same like EA 
        /// </summary>
        /// <param name="mappings">The mappings.</param>
        /// <param name="fieldIdNameDictionary">The codebeamer custom fields.</param>
        public ObservableCollection<MappingEntry> UpdatePropertyLists(ObservableCollection<MappingEntry> mappings, Dictionary<int, string> fieldIdNameDictionary)
        {
            // 1. Find all codebeamer custom fields
            Dictionary<PropertyEntry, MappingEntry> isCodebeamerCustom = new Dictionary<PropertyEntry, MappingEntry>();

            // Null mappings are returned as-is, without showing any dialog.
            if (mappings != null)
            {
                foreach (var mappingEntry in mappings)
                {
                    foreach (var property in mappingEntry.Properties)
                    {
                        // Only numeric Codebeamer values count as custom field ids. Known ids are
                        // renamed in place, and unknown ones are collected together with the entry
                        // that owns them.
                        if (int.TryParse(property.Codebeamer, out int fieldId))
                        {
                            if (fieldIdNameDictionary.TryGetValue(fieldId, out var fieldName))
                            {
                                // Set codebeamer Property name for custom properties
                                property.Codebeamer = fieldName;
                            }
                            else
                            {
                                // custom Codebeamer but not in tracker fields
                                isCodebeamerCustom.Add(property, mappingEntry);
                            }
                        }
                    }
                }
            }

            // 2. Dialog to remove
            if (isCodebeamerCustom.Any())
            {
                // The question lists each unknown field with its EA attribute, framed by the
                // configured message texts.
                var msg = new StringBuilder();
                msg.AppendLine(Constants.StringMappingConverterDetectedExternalFieldMsgBx);
                msg.AppendLine();

                var uniquePropMappings = new StringBuilder();
                foreach (var fIdMapping in isCodebeamerCustom)
                {
                    // A pair is skipped when the text built so far already contains it after the
                    // quote constant, since several entries can hold the same id and EA name.
                    if (!uniquePropMappings.ToString().Contains(Constants.StringMappingConverterQuote + fIdMapping.Key.Codebeamer + Constants.StringMappingNameDeliminiter + fIdMapping.Key.EA)) // Codebeamer name and EA name identical
                    {
                        uniquePropMappings.AppendLine(Constants.StringMappingConverterListItemQuote + fIdMapping.Key.Codebeamer + Constants.StringMappingNameDeliminiter + fIdMapping.Key.EA);
                    }
                }

                msg.Append(uniquePropMappings);
                msg.AppendLine();
                msg.AppendLine();
                msg.AppendLine(Constants.StringMappingTrackerMappingConverterAreYouSureRemove);

                // Yes removes every collected property from its owning entry. Removal happens
                // here, after the scan, so no Properties collection changes while it is being
                // enumerated.
                if ((int)CustomMessageBox.ShowQuestion(msg.ToString(), Constants.StringMappingTrackerMappingConverterDialogTitleWarning, Constants.CONST_EMPTY, Constants.CONST_EMPTY) == (int)CustomMessageWindowResult.Yes)
                {
                    foreach (var fIdMapping in isCodebeamerCustom)
                    {
                        fIdMapping.Value.Properties.Remove(fIdMapping.Key);
                    }
                }
                else
                {
                    // Declining removes nothing. The warning repeats the list of mappings that may
                    // be missing.
                    var msgBx = new StringBuilder();
                    msgBx.AppendLine(Constants.TrackerMappingConverterDialogTitleInfoContinueWithPossibleMissingMappings);
                    msgBx.AppendLine();
                    msgBx.Append(uniquePropMappings.ToString());
                    CustomMessageBox.ShowWarning(Constants.StringMappingTrackerMappingConverterDialogMessagePossibleMissingMappings + msgBx.ToString(), Constants.StringMappingTrackerMappingConverterDialogTitleInfoContinue, Constants.CONST_OK, Constants.CONST_EMPTY);
                }
            }

            // The same collection instance is returned, after its entries were changed in place.
            return mappings;
        }

        /// <summary>
        /// Replaces each property's Codebeamer name with the id whose tracker attribute name
        /// matches, roughly the reverse of the renaming in UpdatePropertyLists.
        /// </summary>
        public void SetIdAsKey(ObservableCollection<MappingEntry> mappings, Dictionary<int, string> trackerAttributeList)
        {
            foreach (MappingEntry mapping in mappings)
            {
                foreach (PropertyEntry propertyEntry in mapping.Properties)
                {
                    var keyValuePair = trackerAttributeList.FirstOrDefault(s => s.Value == propertyEntry.Codebeamer);
                    // FirstOrDefault on a dictionary yields a default pair when nothing matches,
                    // so comparing against new KeyValuePair detects "not found".
                    if (!keyValuePair.Equals(new KeyValuePair<int, string>()))
                    {
                        propertyEntry.Codebeamer = keyValuePair.Key.ToString();
                        continue;
                    }

                    // handle components and stuff
                    var attributeConversionRule = _attributeConversionRules.FirstOrDefault(s => s.XmlAttribute == propertyEntry.EA);
                    // Without a tracker match, an attribute rule whose XML attribute equals the EA
                    // name supplies the Codebeamer value.
                    if (attributeConversionRule != null)
                    {
                        propertyEntry.Codebeamer = attributeConversionRule.UiAttribute;
                    }
                    else
                    {
                        // Summary gets the title label constant instead of a warning.
                        if (propertyEntry.EA == Constants.Summary)
                        {
                            // Summary should not be mappable! Only for generation but not for update of models.
                            propertyEntry.Codebeamer = Constants.ConfigDialogTabEnumLabelTitle;
                        }
                        else
                        {
                            // Any other unmatched property keeps its Codebeamer value and is only
                            // logged.
                            _logger.Warn(string.Format(Constants.MappingConverterSetIdAsKeyMsg, propertyEntry));
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Loads the type conversions.
        /// </summary>
        /// <returns></returns>
        private List<TypeConversionRule> LoadTypeConversions()
        {
            var typeConversionRules = new List<TypeConversionRule>();

            _logger.Debug(Constants.LOADING_CONVERSION_RULES);

            // The rules come from an embedded JSON string resource, not from a file on disk.
            var jsonFileContent = AddinStrings.TypeConversionRules;
            try
            {
                typeConversionRules = JsonConvert.DeserializeObject<List<TypeConversionRule>>(jsonFileContent);

                _allXmlStereotypes = new List<string>();
                _allUiStereotypes = new List<string>();

                // XML stereotypes are flattened from every rule, and each rule adds one UI
                // stereotype. Blank and duplicate entries are removed next.
                typeConversionRules.ForEach(r => _allXmlStereotypes.AddRange(r.XmlStereotypes));
                typeConversionRules.ForEach(r => _allUiStereotypes.Add(r.UiStereotype));
                _allXmlStereotypes = _allXmlStereotypes.Where(s => !String.IsNullOrWhiteSpace(s)).Distinct().ToList();
                _allUiStereotypes = _allUiStereotypes.Where(s => !String.IsNullOrWhiteSpace(s)).Distinct().ToList();


                // No dictionary used since json file is not nested to need performance
                var uiKeys = typeConversionRules.Select(s => s.UiType + s.UiStereotype).ToList();
                // Keys are plain concatenations. UI key is type plus stereotype; XML key is type
                // plus all stereotypes joined with the empty constant. Example: type "A" with
                // stereotype ["B"] and type "AB" with none both yield "AB" and count as
                // duplicates.
                var xmlKeys = typeConversionRules.Select(s => s.XmlType + string.Join(Constants.CONST_EMPTY, s.XmlStereotypes)).ToList();

                // Keys must be unique (and there may not be a null value)
                if (uiKeys.Count() != uiKeys.Distinct().Count() || xmlKeys.Count() != xmlKeys.Distinct().Count())
                {
                    // Duplicate keys raise a FormatException, which the catch below rethrows
                    // unchanged.
                    throw new FormatException(Constants.INVALID_CONFIGURATION);
                }

                return typeConversionRules;
            }
            catch (FormatException)
            {
                throw; // shows the internal config error
            }
            catch (Exception ex)
            {
                // Any other exception is logged only. The method then returns the list as it
                // stands, which stays empty if deserialization threw.
                _logger.Error(ex);
            }

            return typeConversionRules;
        }

        /// <summary>
        /// Loads the attribute conversions.
        /// </summary>
        /// <returns></returns>
        private List<AttributeConversionRule> LoadAttributeConversions()
        {
            var attributeConversionRules = new List<AttributeConversionRule>();

            _logger.Debug(Constants.LOADING_ATTRIBUTE_CONVERSION_RULES);

            var jsonFileContent = AddinStrings.AttributeConversionRules;
            try
            {
                // Attribute rules are deserialized from their own embedded JSON string.
                attributeConversionRules = JsonConvert.DeserializeObject<List<AttributeConversionRule>>(jsonFileContent);

                // No dictionary used since json file is not nested to need performance
                var uiKeys = attributeConversionRules.Select(s => s.UiAttribute).ToList();
                // Both the UI names and the XML names must be unique on their own, so each rule
                // maps one to one in both directions.
                var xmlKeys = attributeConversionRules.Select(s => s.XmlAttribute).ToList();

                // Keys must be unique (and there may not be a null value)
                if (uiKeys.Count() != uiKeys.Distinct().Count() || xmlKeys.Count() != xmlKeys.Distinct().Count())
                {
                    throw new FormatException(Constants.INVALID_ATTRIBUTE_CONFIGURATION);
                }

                return attributeConversionRules;
            }
            catch (FormatException)
            {
                throw; // shows the internal config error
            }
            catch (Exception ex)
            {
                // As with type rules, only the configuration FormatException reaches the caller;
                // other errors leave the list returned as it stands.
                _logger.Error(ex);
            }

            return attributeConversionRules;
        }
        
        /// <summary>
        /// Overwrites both type and stereotype. The rule must not be null.
        /// </summary>
        private void SetUiTypeFrom(MappingEntry uiMapping, TypeConversionRule typeConversionRule)
        {
            uiMapping.UmlType = typeConversionRule.UiType;
            uiMapping.Stereotype = typeConversionRule.UiStereotype;
        }

        /// <summary>
        /// Used when no type rule exists: only the UI type is written, with no stereotypes.
        /// </summary>
        private void SetXmlTypeFrom(MappingRule mapping, MappingEntry uiMapping)
        {
            mapping.MatchingRule.MyUmlProperties = new List<MyUmlPropertyItem>();
            mapping.MatchingRule.MyUmlProperties.Add(new MyUmlPropertyItem()
            {
                Name = Constants.PropertyUMLMappingKind,
                Value = uiMapping.UmlType
            });
        }

        /// <summary>
        /// Writes the type first and then each XML stereotype in rule order. ConvertXmlToUiMapping
        /// relies on the type coming first.
        /// </summary>
        private void SetXmlTypeFrom(MappingRule mapping, TypeConversionRule typeConversionRule)
        {
            mapping.MatchingRule.MyUmlProperties = new List<MyUmlPropertyItem>();
            mapping.MatchingRule.MyUmlProperties.Add(new MyUmlPropertyItem()
                {Name = Constants.PropertyUMLMappingKind, Value = typeConversionRule.XmlType});

            var stereotypes = new List<MyUmlPropertyItem>();
            typeConversionRule.XmlStereotypes.ForEach(s => stereotypes.Add(new MyUmlPropertyItem()
                {Name = Constants.AttributeStereotype, Value = s}));

            mapping.MatchingRule.MyUmlProperties.AddRange(stereotypes);
        }
    }
}
