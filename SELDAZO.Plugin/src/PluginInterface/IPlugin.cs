namespace SELDAZO.Plugin.PluginInterface
{
    /// <summary>
    /// Interface for the plugins. Every plugin needs to be inherted from this interface. This interface is responsible for enabling a plugin to communicate with the host.
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// Gets or sets the Host instance within the plugin;
        /// </summary>
        IPluginHost Host { get; set; }

        /// <summary>
        /// Gets the plugin name.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Gets the plugin GUID.
        /// </summary>
        string GUID { get; }
        /// <summary>
        /// Gets the plugin description.
        /// </summary>
        string Description { get; }
        /// <summary>
        /// Gets the platform for the plugin.
        /// </summary>
        PluginPlatform Platform { get; }
        /// <summary>
        /// Gets whether the plugin is needed host generic or dedicated host
        /// </summary>
        PluginNeededHostType NeededHostType { get; }
        /// <summary>
        /// Gets the needed host GUID
        /// </summary>
        string NeededHostGUID { get; }
        /// <summary>
        /// Gets the function group unique GUID.
        /// </summary>
        string FunctionGroupGUID { get; }
        /// <summary>
        /// Gets the function group description. 
        /// </summary>
        string FunctionGroupDescription { get; }
        /// <summary>
        /// Gets the license key for the plugin.
        /// </summary>
        string PluginLicenseKey { get; }
        
        /// <summary>
        /// Initializes the plugin.
        /// </summary>
        void Initialize();
        /// <summary>
        /// Disposes the plugin.
        /// </summary>
        void Dispose();

        /// <summary>
        /// Validates the license for the plugin.
        /// </summary>
        /// <param name="LicenseKey"></param>
        void ValidateLicense(string LicenseKey);
    }
}
