namespace SELDAZO.Plugin.PluginInterface
{
    /// <summary>
    /// Defines a filter for loading plugins from a path;
    /// </summary>
    public class PluginFilter
    {
        /// <summary>
        /// All string filters default to empty, which means no restriction. A null value also
        /// counts as no restriction.
        /// </summary>
        private string fileName = string.Empty;
        /// <summary>
        /// Gets or sets the filter for the file name. 
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        private string pluginName = string.Empty;
        /// <summary>
        /// Gets or sets the filter for the plugin name.
        /// </summary>
        public string PluginName
        {
            get { return pluginName; }
            set { pluginName = value; }
        }

        /// <summary>
        /// NotDefined is the value ProofFilter treats as "any host type".
        /// </summary>
        private PluginNeededHostType neededHostType = PluginNeededHostType.NotDefined;
        /// <summary>
        /// Gets or sets the filter for the needed host type.
        /// </summary>
        public PluginNeededHostType NeededHostType
        {
            get { return neededHostType; }
            set { neededHostType = value; }
        }

        private string functionGroupGUID = string.Empty;
        /// <summary>
        /// Gets or sets the function group filter, which has to match with the plugin.
        /// </summary>
        public string FunctionGroupGUID
        {
            get { return functionGroupGUID; }
            set { functionGroupGUID = value; }
        }
    }
}
