/*
 * Builds the UI mapping model from a deserialized Map. The first rule that has a
 * "lastCtb_LinkType" external property supplies the connector-type pair. Any later rules with that
 * property are kept unchanged on the side. Every other rule is converted into a MappingEntry for
 * display. The class also holds converters for two date properties, which
 * MappingConfigurationStore passes to Map.Create, and a factory for the default tracker rule.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.MappingConversion;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels;
using CYRIVEL.DataAccess.UniqueMint.Converter.Configuration;
using NLog;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Configuration
{
    public class Mapping
    {
        /// <summary>
        /// Maps a property name to a function that rewrites its value; both entries produce a UTC
        /// timestamp with milliseconds and a Z suffix.
        /// </summary>
        public static readonly IDictionary<string, Func<string, string>> ValueConverters = new Dictionary<string, Func<string, string>>()
        {
            { "EA:inspectDT", ConvertToCbDateTimeFormat },
            { "EA:deadlineDT", ConvertToCbDateTimeFormat }
        };

        /// <summary>
        /// DateTime.TryParse uses the current culture, and ToUniversalTime treats an unspecified
        /// kind as local, so the output depends on the machine's zone: a local time one hour ahead
        /// of UTC comes out one hour earlier. The "ERROR" marker and any unparsable value both
        /// become "0".
        /// </summary>
        private static string ConvertToCbDateTimeFormat(string value)
        {
            if (value == "ERROR")
            {
                return "0"; //Invalid date value
            }

            DateTime parsedValue;

            if (DateTime.TryParse(value, out parsedValue))
            {
                var formattetDate = parsedValue.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
                return formattetDate;
            }

            return "0"; //Invalid date value
        }

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Defaults give an empty EA connector type, a null Codebeamer connector type and empty
        /// lists, which is exactly what Create returns for a null map.
        /// </summary>
        private Mapping()
        {
            EaConnectorType = "";
            CodebeamerConnectorType = null;
            List = new ObservableCollection<MappingEntry>();
            AdditionalTraceLinksFromMap = new List<MappingRule>();
        }

        /// <summary>
        /// Create also changes the map it is given: link rules are removed from map.MappingRules. A
        /// conversion error is logged, and the result then has an empty List but keeps any
        /// connector types already set.
        /// </summary>
        public static Mapping Create(Map map, GuiContext guiContext)
        {
            if (map == null)
                return new Mapping();

            var mappingConverter = new MappingConverter();
            mappingConverter.LoadConversionRules();

            var mapping = new Mapping();

            var mappingEntries = new ObservableCollection<MappingEntry>();
            mapping.AdditionalTraceLinksFromMap.Clear();
            try
            {
                // Selects the link-type rules in map order; the first one found supplies the
                // connector types.
                var fromMapList = map.MappingRules.Where(r => r.MatchingRule.ExternalProperties.Any(e => e.Name == "lastCtb_LinkType")).ToList();
                var fromMap = fromMapList?.FirstOrDefault();
                if (fromMap != null)
                {
                    var mappingEntry = mappingConverter.ConvertLinkMappingFromXmlToUi(fromMap);
                    mapping.CodebeamerConnectorType = mappingEntry.CodebeamerType;
                    mapping.EaConnectorType = mappingEntry.UmlType;

                    // Link rules after the first are kept as raw MappingRules so they are not
                    // lost, although the UI shows only one connector pair.
                    if (fromMapList.Count > 1)
                    {
                        mapping.AdditionalTraceLinksFromMap.AddRange(fromMapList.Skip(1));
                    }

                    // Removing the link rules before the ConvertAll below keeps them out of the
                    // ordinary entries.
                    map.MappingRules.RemoveAll(convR => convR.MatchingRule.ExternalProperties.Any(e => e.Name == "lastCtb_LinkType"));
                }

                // A null connector type from the converter is normalized to an empty string.
                mapping.EaConnectorType = string.IsNullOrEmpty(mapping.EaConnectorType) ? "" : mapping.EaConnectorType;

                // Tracker attributes are looked up by the configured tracker ID; an unknown ID
                // gets an empty dictionary so conversion still runs.
                if (!guiContext.CodebeamerData.Attributes.TryGetValue(guiContext.PackageConfiguration.TrackerId, out var trackerAttributes))
                {
                    trackerAttributes = new Dictionary<int, string>();
                }

                // The converter can return null for a rule, and those results are dropped, so List
                // can hold fewer entries than the map has rules.
                var mapEntryList = map.MappingRules.ConvertAll<MappingEntry>(m => mappingConverter.ConvertXmlToUiMapping(m, trackerAttributes));
                mapEntryList.RemoveAll(entry => entry == null);
                mappingEntries = new ObservableCollection<MappingEntry>(mapEntryList);
            }
            catch (Exception e)
            {
                // Whatever part of the conversion had already finished before the exception stays
                // in place.
                _logger.Fatal(e, "Error while converting validated xml to old mapping");
            }

            mapping.List = mappingEntries;
            return mapping;
        }

        /// <summary>
        /// Builds a rule that matches an external element of type tracker to an EA package and maps
        /// Name to Name and Description to notes.
        /// </summary>
        public static MappingRule CreateTrackerMappingRule()
        {
            var mappingRule = new MappingRule()
            {
                MatchingRule = new MatchingRule()
            };

            mappingRule.MatchingRule.ExternalProperties = new List<ExternalPropertyItem>() {
                        new ExternalPropertyItem()
                        {
                            Name = "elementType",
                            Value = "tracker"
                        }
            };

            mappingRule.MatchingRule.MyUmlProperties = new List<MyUmlPropertyItem>()
            {
                new MyUmlPropertyItem()
                {
                    Name = "elementType",
                    Value = "package"
                }
            };

            mappingRule.Properties = new List<PropertyItem>()
            {
                new PropertyItem()
                {
                    ExternalName = "Name",
                    MyUmlName = "Name"
                },
                 new PropertyItem()
                {
                    ExternalName = "Description",
                    MyUmlName = "notes"
                }
            };

            return mappingRule;
        }

        public string EaConnectorType { get; set; }
        public string CodebeamerConnectorType { get; set; }
        public ObservableCollection<MappingEntry> List { get; set; }
        public List<MappingRule> AdditionalTraceLinksFromMap { get; set; }
    }
}
