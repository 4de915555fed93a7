/*
 * Holds one EA package's sync settings: the project and tracker it is tied to, the sync direction,
 * the mapping and its XML text, whether diagrams are exported, and the last sync value. Only the
 * package is fixed at construction.
 */
using EA;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.Enumerations;
using CYRIVEL.DataAccess.UniqueMint.Converter.Configuration;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Configuration
{
    public class PackageConfiguration
    {
        public Package Package { get; }
        public int ProjectId { get; set; }
        public int TrackerId { get; set; }
        public Direction Direction { get; set; }
        public Map Mapping { get; set; }
        public string XmlConfiguration { get; set; }
        public bool ExportDiagrams { get; set; }
        public long LastSync { get; set; }

        public PackageConfiguration(Package package)
        {
            Package = package;
        }
    }
}
