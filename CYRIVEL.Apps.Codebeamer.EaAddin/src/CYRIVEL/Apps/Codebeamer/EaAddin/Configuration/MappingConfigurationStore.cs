/*
 * Reads and writes a package's Codebeamer sync configuration as tagged values on the package's EA
 * element. The mapping XML is kept in the notes of one tag. Project ID, tracker ID, direction,
 * diagram export flag and last-sync ticks each have a tag of their own. Loading validates the XML
 * and turns it into a Map inside a PackageConfiguration. Saving serializes the Map, adds a
 * namespace attribute, validates the result, writes the tags and updates the package. Static
 * helpers read the direction, test for the config and last-sync tags, and stamp the sync time.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using EA;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.Enumerations;
using CYRIVEL.DataAccess.UniqueMint.Converter.Configuration;
using NLog;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Configuration
{
    public class MappingConfigurationStore
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Tags are found purely by these names, so changing one leaves the data already stored on
        /// existing packages unread.
        /// </summary>
        private static readonly string _configTagName = "CYRIVEL.Apps.Codebeamer.Config";
        private static readonly string _projectTagName = "CYRIVEL.Apps.Codebeamer.Config.ProjectId";
        private static readonly string _trackerTagName = "CYRIVEL.Apps.Codebeamer.Config.TrackerId";
        private static readonly string _directionTagName = "CYRIVEL.Apps.Codebeamer.Config.Direction";
        private static readonly string _exportDiagramsTagName = "CYRIVEL.Apps.Codebeamer.Config.ExportDiagrams";
        private static readonly string _lastSyncTagName = "CYRIVEL.Apps.Codebeamer.Config.LastSync";

        /// <summary>
        /// SaveConfigurationToPackage writes the direction as the enum name. A missing tag gives a
        /// null string, so TryParse returns false and direction is the enum default. Enum.TryParse
        /// also accepts numeric strings.
        /// </summary>
        public static bool TryGetDirectionFromTaggedValue(Package package, out Direction direction)
        {
            var directionString = EaHelper.GetTaggedValue(package.Element, _directionTagName, false)?.Value.ToString();
            var tryparse = Enum.TryParse<Direction>(directionString, out var enumValue);
            direction = enumValue;
            return tryparse;
        }

        /// <summary>
        /// True only when the tag exists and its value is neither null nor an empty string.
        /// </summary>
        public static bool LastSyncNotNull(Package package)
        {
            var lastSyncTag = EaHelper.GetTaggedValue(package.Element, _lastSyncTagName, false);
            return lastSyncTag != null && lastSyncTag.Value != null && !string.IsNullOrEmpty(lastSyncTag.Value.ToString());
        }

        public PackageConfiguration LoadConfigurationFromPackage(Package package)
        {
            _logger.Debug("Trying to load config tag from element {0} with guid: {1}", package.Name, package.Element.ElementGUID);

            var configurator = new MappingConfigurator();
            var configTag = EaHelper.GetTaggedValue(package.Element, _configTagName, false);
            var projectTag = EaHelper.GetTaggedValue(package.Element, _projectTagName, false);
            var trackerTag = EaHelper.GetTaggedValue(package.Element, _trackerTagName, false);
            var exportDiagramsTag = EaHelper.GetTaggedValue(package.Element, _exportDiagramsTagName, false);
            var lastSyncTag = EaHelper.GetTaggedValue(package.Element, _lastSyncTagName, false);

            // With no config tag or empty notes, a bare configuration for the package is returned,
            // and the other tags are not read at all.
            if (string.IsNullOrEmpty(configTag?.Notes?.ToString()))
            {
                return new PackageConfiguration(package);
            }


            // The XML is validated before it is parsed into a Map.
            configurator.ValidateXml(configTag.Notes.ToString());
            // Passing the value converters makes the two date properties come out in the
            // Codebeamer timestamp form while the Map is built.
            Map transformMapping = Map.Create(configTag.Notes.ToString(), Configuration.Mapping.ValueConverters);
            var packageConfig = new PackageConfiguration(package);
            packageConfig.XmlConfiguration = configTag.Notes.ToString();
            packageConfig.Mapping = transformMapping;
            // Zero is passed as the fallback for a missing or unreadable project or tracker tag.
            packageConfig.ProjectId = EaHelper.GetIntFromTaggedValue(projectTag, 0);
            packageConfig.TrackerId = EaHelper.GetIntFromTaggedValue(trackerTag, 0);
            // On failure the direction keeps the PackageConfiguration default, which
            // ShowConfigurationAsync then replaces with the requested direction.
            if (TryGetDirectionFromTaggedValue(package, out var direction))
            {
                packageConfig.Direction = direction;
            }
            // SaveConfigurationToPackage stores the flag as 1 or 0, and any nonzero value reads
            // back as true.
            packageConfig.ExportDiagrams = EaHelper.GetIntFromTaggedValue(exportDiagramsTag, 0) != 0;
            // The value holds DateTime ticks as written by SetLastSyncDate, with 0 as the
            // fallback.
            packageConfig.LastSync = EaHelper.GetLongFromTaggedValue(lastSyncTag, 0L);

            // The guard keeps the XML re-parse off the normal path; the XML is re-serialized on
            // one line with no indentation just for the log.
            if (_logger.IsDebugEnabled)
            {
                var prettyMappingXml = "";
                using (var sw = new StringWriter())
                {
                    XElement.Parse(packageConfig.XmlConfiguration).Save(sw, SaveOptions.DisableFormatting);
                    prettyMappingXml = sw.ToString();
                }
                _logger.Debug(_configTagName + ":\n" + prettyMappingXml);

                _logger.Debug("{0}: {1}", _projectTagName, packageConfig.ProjectId);
                _logger.Debug("{0}: {1}", _trackerTagName, packageConfig.TrackerId);
                _logger.Debug("{0}: {1}", _directionTagName, packageConfig.Direction);
                _logger.Debug("{0}: {1}", _exportDiagramsTagName, packageConfig.ExportDiagrams);
                _logger.Debug("{0}: {1}", _lastSyncTagName, packageConfig.LastSync);
            }

            return packageConfig;
           
        }

        /// <summary>
        /// Writes every tag except last sync, which only SetLastSyncDate sets. The XML is validated
        /// before any tag is changed.
        /// </summary>
        public void SaveConfigurationToPackage(PackageConfiguration packageConfig)
        {
            Package package = packageConfig.Package;

            _logger.Debug("Trying to save config tag to element {0} with guid: {1}", package.Name, package.Element.ElementGUID);

            var configTag = EaHelper.GetTaggedValue(package.Element, _configTagName, true);
            var projectTag = EaHelper.GetTaggedValue(package.Element, _projectTagName, true);
            var trackerTag = EaHelper.GetTaggedValue(package.Element, _trackerTagName, true);
            var directionTag = EaHelper.GetTaggedValue(package.Element, _directionTagName, true);
            var exportDiagramsTag = EaHelper.GetTaggedValue(package.Element, _exportDiagramsTagName, true);

            // Adds an xmlns:xsi attribute to the root of the serialized map, with a value made
            // from the root namespace URI followed by SchemaName, and then validates the resulting
            // text.
            var rawXml = Map.Serialize(packageConfig.Mapping);
            string xml = "";

            using (StringReader txtReader = new StringReader(rawXml))
            {
                var doc = new XmlDocument();
                doc.Load(txtReader);

                XmlAttribute att = doc.CreateAttribute("xmlns:xsi");
                att.Value = doc.DocumentElement.NamespaceURI + MappingConfigurator.SchemaName;
                doc.DocumentElement.Attributes.Append(att);

                using (StringWriter swriter = new StringWriter())
                {
                    doc.Save(swriter);
                    xml = swriter.ToString();
                }
            }

            var configurator = new MappingConfigurator();
            configurator.ValidateXml(xml);

            configTag.Notes = xml;
            configTag.Name = _configTagName;
            // The value is only a placeholder, since the XML lives in the notes, which is where
            // LoadConfigurationFromPackage reads it.
            configTag.Value = "(see notes)";
            configTag.Update();
            projectTag.Name = _projectTagName;
            projectTag.Value = packageConfig.ProjectId;
            projectTag.Update();
            trackerTag.Name = _trackerTagName;
            trackerTag.Value = packageConfig.TrackerId;
            trackerTag.Update();
            directionTag.Name = _directionTagName;
            // The direction is stored as the enum name so that TryGetDirectionFromTaggedValue can
            // parse it back.
            directionTag.Value = packageConfig.Direction.ToString();
            directionTag.Update();
            exportDiagramsTag.Name = _exportDiagramsTagName;
            exportDiagramsTag.Value = packageConfig.ExportDiagrams ? 1 : 0;
            exportDiagramsTag.Update();

            if (_logger.IsDebugEnabled)
            {
                var prettyMappingXml = "";
                using (var sw = new StringWriter())
                {
                    XElement.Parse(xml).Save(sw, SaveOptions.DisableFormatting);
                    prettyMappingXml = sw.ToString();
                }
                _logger.Debug(_configTagName + ":\n" + prettyMappingXml);

                _logger.Debug("{0}: {1}", _projectTagName, packageConfig.ProjectId);
                _logger.Debug("{0}: {1}", _trackerTagName, packageConfig.TrackerId);
                _logger.Debug("{0}: {1}", _directionTagName, packageConfig.Direction);
                // The export flag is logged as the stored 1 or 0, not as the boolean.
                _logger.Debug("{0}: {1}", _exportDiagramsTagName, exportDiagramsTag.Value);
            }

            package.Update();
        }

        /// <summary>
        /// Stores DateTime.Now.Ticks, local time in 100-nanosecond units, which
        /// LoadConfigurationFromPackage reads back as a long.
        /// </summary>
        public static void SetLastSyncDate(Package package)
        {
            var lastSyncTag = EaHelper.GetTaggedValue(package.Element, _lastSyncTagName, true);
            lastSyncTag.Name = _lastSyncTagName;
            lastSyncTag.Value = DateTime.Now.Ticks;
            lastSyncTag.Update();
        }

        /// <summary>
        /// Only the config tag's presence is tested, not its contents; a null package, element or
        /// tag collection yields false through the null-conditional chain.
        /// </summary>
        public static bool DoesPackageHaveCbConfiguration(Package package)
        {
            return package?.Element?.TaggedValues?.GetByName(_configTagName) != null;
        }
    }
}
