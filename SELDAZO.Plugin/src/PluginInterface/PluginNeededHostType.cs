namespace SELDAZO.Plugin.PluginInterface
{
    /// <summary>
    /// Defines the host type, a plugin is build for. If it is build for a dedicated host, the plugin may not be used
    /// in another host.
    /// </summary>
    public enum PluginNeededHostType : int
    {
        Generic = 0,
        Specific = 1,
        /// <summary>
        /// A filter holding NotDefined matches every plugin's host type.
        /// </summary>
        NotDefined = 2,
    }
}
