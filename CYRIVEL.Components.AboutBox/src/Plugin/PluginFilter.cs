namespace CYRIVEL.Components.AboutBox.Plugin
{
    /// <summary>
    /// The filter to use when searching for plugins.
    /// </summary>
    public class PluginFilter
    {
        /// <summary>
        /// String criteria stay null unless they are set.
        /// </summary>
        public string FileName { get; set; }
        public string PluginName { get; set; }
        public PluginNeededHostType NeededHostType { get; set; }
        public string FunctionGroupGUID { get; set; }
    }
}
