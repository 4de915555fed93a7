using System.Reflection;

namespace SELDAZO.Plugin.PluginInterface
{
    /// <summary>
    /// Defines all methods, which all plugin's Host interface will have to implement. In addition the plugins can navigate to all methods.
    /// The IPluginHost implements all the way to load and identify the plugins.
    /// </summary>
    public interface IPluginHost
    {
        /// <summary>
        /// Gets the host name.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Gets the host's GUID.
        /// </summary>
        string GUID { get; }
        /// <summary>
        /// Gets the host's description
        /// </summary>
        string Description { get; }
        /// <summary>
        /// Gets the host's supported platform.
        /// </summary>
        PluginPlatform Platform { get; }
        /// <summary>
        /// Gets or sets the collection of available plugins.
        /// </summary>
        AvailableBasePlugins AvailablePlugins { get; set; }
        /// <summary>
        /// Loads plugins using the specified filter arguments.
        /// </summary>
        /// <param name="Filter"></param>
        void LoadPlugins(PluginFilter Filter);
        /// <summary>
        /// Loads plugins using the specified filter arguments and path.
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="Filter"></param>
        void LoadPlugins(string Path, PluginFilter Filter);
        /// <summary>
        /// Adds a plugins from a dllassembly file.
        /// </summary>
        /// <param name="fileName"></param>
        void AddPluginFromFile(string fileName);
        /// <summary>
        /// Add a single plugin allows usage of plugins which are not loaded from disk.
        /// </summary>
        /// <param name="Plugin"></param>
        /// <param name="assemblyInfo"></param>
        void AddPlugin(IPlugin Plugin, Assembly assemblyInfo);
        /// <summary>
        /// Closes a plugin
        /// </summary>
        /// <param name="Plugin"></param>
        void PluginClose(IPlugin Plugin);
    }
}
