namespace SELDAZO.Plugin.PluginInterface
{
    /// <summary>
    /// This enumeration of PluginLoadSource defines the load source. The load source may be needed if
    /// the plugin is used via webservice or database, because it does not communicate through the
    /// filesystem.
    /// </summary>
    public enum PluginLoadSource : int
    {
        /// <summary>
        /// Values are explicit so the stored integers stay stable if members are reordered.
        /// </summary>
        File = 0,
        WebService = 1,
        Database = 2,
        Host = 3,
        Unknown = 4,
    }
}
