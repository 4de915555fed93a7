using EA;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc.Enumerations;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Configuration
{
    /// <summary>
    /// The package-tag reads of MappingConfigurationStore, called on the package itself.
    /// </summary>
    public static class PackageExtensions
    {
        public static bool TryGetDirectionFromTaggedValue(this Package package, out Direction direction) =>
            MappingConfigurationStore.TryGetDirectionFromTaggedValue(package, out direction);

        public static bool LastSyncNotNull(this Package package) => MappingConfigurationStore.LastSyncNotNull(package);
    }
}
