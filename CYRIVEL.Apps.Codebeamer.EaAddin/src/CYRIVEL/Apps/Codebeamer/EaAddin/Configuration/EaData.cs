/*
 * Fills the lists of attribute names, element type names and trace types offered by the mapping
 * UI. Load reads attributes and types from two JSON files in the mapping base folder and falls
 * back to built-in constants when a file is missing, invalid or empty. It then sorts all three
 * lists. The properties stay null until Load has run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AppLocations;
using Newtonsoft.Json;
using NLog;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Configuration
{
    public class EaData
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public EaData()
        {
        }

        public IEnumerable<string> Attributes { get; set; }
        public IEnumerable<string> Types { get; internal set; }
        public List<string> TraceTypes { get; internal set; }

        public void Load()
        {
            // Trace types always come from the built-in constant; only attributes and types are
            // read from files.
            TraceTypes = MappingConstants.EA_TRACE_TYPES;
            string attributesFilePath = Path.Combine(AppPaths.MappingBaseFolder, "ea_attributes.json");
            string typesFilePath = Path.Combine(AppPaths.MappingBaseFolder, "ea_types.json");
            List<string> attributesFromJsonFile = ReadStringListFromJsonFile(attributesFilePath);
            if (attributesFromJsonFile.Any())
            {
                Attributes = attributesFromJsonFile;
            }
            else
            {
                _logger.Warn("Cannot read attributes from file. Loading known attributes instead.");
                Attributes = MappingConstants.EA_ATTRIBUTES;
            }
            List<string> typesFromJsonFile = ReadStringListFromJsonFile(typesFilePath);
            if (typesFromJsonFile.Any())
            {
                Types = typesFromJsonFile;
            }
            else
            {
                _logger.Warn("Cannot read types from file. Loading known types instead.");
                Types = MappingConstants.EA_TYPES;
            }
            // ToList makes copies, so sorting never reorders the shared constant lists.
            List<string> sortedTypes = Types.ToList();
            sortedTypes.Sort();
            Types = sortedTypes;
            List<string> sortedAttributes = Attributes.ToList();
            sortedAttributes.Sort();
            Attributes = sortedAttributes;
            // The first empty entry is removed, the rest are sorted, and an empty entry is put
            // back at index 0, so {"b","","a"} becomes {"","a","b"}.
            List<string> sortedTraceTypes = TraceTypes.ToList();
            sortedTraceTypes.Remove("");
            sortedTraceTypes.Sort();
            sortedTraceTypes.Insert(0, "");
            TraceTypes = sortedTraceTypes;
        }
        /// <summary>
        /// Returns an empty list rather than null when the file is missing or its JSON fails to
        /// deserialize, and Load treats an empty result as a failure. Errors from reading the file
        /// lie outside the try and propagate.
        /// </summary>
        private List<string> ReadStringListFromJsonFile(string filePath)
        {
            if (File.Exists(filePath))
            {
                _logger.Debug("Now reading attributes from json file " + filePath + ".");
                string parsedContent = File.ReadAllText(filePath);
                try
                {
                    // JSON that is the literal null deserializes to null and is replaced by an
                    // empty list.
                    return JsonConvert.DeserializeObject<List<string>>(parsedContent) ?? new List<string>();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }
            else
            {
                _logger.Warn("Cannot find attributes file " + filePath + ".");
            }
            return new List<string>();
        }
    }
}
