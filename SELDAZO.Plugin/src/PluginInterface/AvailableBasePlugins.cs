using System.Collections.Generic;

namespace SELDAZO.Plugin.PluginInterface
{
    /// <summary>
    /// Collection of available Plugins. This is a generic class, which is used by the host to keep
    /// track on all plugins.
    /// </summary>
    public class AvailableBasePlugins : List<AvailableBasePlugin>
    {
        /// <summary>
        /// Finds a plugin by the plugin filename or by the plugin name
        /// </summary>
        /// <param name="pluginNameOrPath">The plugin filename or the plugin name</param>
        /// <returns>Returns an AvailablePlugin if found inside the collection otherwise null</returns>
        public AvailableBasePlugin Find(string pluginNameOrPath)
        {
            AvailableBasePlugin foundPlugin = null;                                                                         // Holds reference to the found item
            foreach (AvailableBasePlugin pl in this)                                                                        // Loops through all available plugins
            {
                // This throws if any entry has a null Instance. Entries added through AddPlugin
                // with a null assembly also throw once the name check has failed. A dynamic
                // assembly throws or returns an empty Location, depending on the runtime.
                if (pl.Instance.Name.Equals(pluginNameOrPath) || pl.AssemblyInfo.Location.Equals(pluginNameOrPath))         // Match with name or assembly filename
                {
                    foundPlugin = pl;                                                                                       // Assign the reference
                    // Returns the first match in insertion order; later entries with the same name
                    // are unreachable through Find.
                    break;                                                                                                  // Cancel the loop
                }
            }
            return foundPlugin;                                                                                             // Return the found plugin
        }

    }
}
