using System.Reflection;

namespace SELDAZO.Plugin.PluginInterface
{
    /// <summary>
    /// Represents a single plugin.
    /// </summary>
    public class AvailableBasePlugin
    {
        /// <summary>
        /// Gets or sets the plugin references
        /// </summary>
        public IPlugin Instance
        {
            get { return myInstance; }
            set { myInstance = value; }
        }
        /// <summary>
        /// Gets or sets the assembly reference
        /// </summary>
        public System.Reflection.Assembly AssemblyInfo
        {
            get { return myAssemblyInfo; }
            set { myAssemblyInfo = value; }
        }
        /// <summary>
        /// Gets or sets the load source 
        /// </summary>
        public PluginLoadSource LoadSource
        {
            get { return loadSource; }
            set { loadSource = value; }
        }

        /// <summary>
        /// Class instance of the plugin. If the plugin is not loaded this instance is null
        /// </summary>
        private IPlugin myInstance = null;
        /// <summary>
        /// The assembly of the plugin. Holds assembly information. 
        /// </summary>
        private Assembly myAssemblyInfo = null;
        /// <summary>
        /// The PluginLoadSource of the plugin
        /// </summary>
        private PluginLoadSource loadSource = PluginLoadSource.Unknown;
    }
}
