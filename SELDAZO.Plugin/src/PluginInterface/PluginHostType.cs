namespace SELDAZO.Plugin.PluginInterface
{
    /// <summary>
    /// Defines the host type as generic or specific.
    /// </summary>
    public enum PluginHostType : int
    {
        /// <summary>
        /// This enum is not referenced by the filter, which uses PluginNeededHostType instead.
        /// </summary>
        Generic = 0,
        Specific = 1,
    }
}
