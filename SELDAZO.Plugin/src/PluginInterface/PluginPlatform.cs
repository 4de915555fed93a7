namespace SELDAZO.Plugin.PluginInterface
{
    /// <summary>
    /// Defines whether the plugin is build for mobile or desktop environment.
    /// </summary>
    public enum PluginPlatform : int
    {
        /// <summary>
        /// The default host reports Generic.
        /// </summary>
        Generic = 0,
        Mobile = 1,
        Desktop = 2
    }
}
