using System;

namespace SELDAZO.Plugin.PluginInterface
{
    /// <summary>
    /// Raised by PluginServices.PluginClose with the plugin that asked to be closed.
    /// </summary>
    public class OnRequestPluginCloseEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the plugin class reference information to identify the calling plugin.
        /// </summary>
        private IPlugin plugin;
        /// <summary>
        /// Class reference information
        /// </summary>
        public IPlugin Plugin
        {
            get { return plugin; }
            set { plugin = value; }
        }

        /// <summary>
        /// Constructor-
        /// </summary>
        /// <param name="Plugin"></param>
        public OnRequestPluginCloseEventArgs(IPlugin Plugin)
        {
            plugin = Plugin;
        }
    }
}
