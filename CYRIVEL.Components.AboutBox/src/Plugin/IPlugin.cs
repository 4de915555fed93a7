/*
 * Defines the platform and host-requirement enums and the plugin contract: a plugin reports its
 * identity, platform, function group and the host it needs, holds a reference to its IPluginHost,
 * and exposes Initialize, Dispose and license validation.
 */
using System;

namespace CYRIVEL.Components.AboutBox.Plugin
{
    public enum PluginPlatform
    {
        Generic
        , Mobile
        , Desktop
    }

    public enum PluginNeededHostType
    {
        Generic
        , Specific
        , NotDefined
    }

    public interface IPlugin
    {   
        IPluginHost Host { get; set; }
    
        String Name { get; }
        string GUID { get; }
        String Description { get; }
        PluginPlatform Platform { get; }

        PluginNeededHostType NeededHostType { get; }
        string FunctionGroupGUID { get; }
        string FunctionGroupDescription { get; }
        string NeededHostGUID { get; }

        string PluginLicenseKey { get; }

        void Dispose(); 
        void Initialize();
        void ValidateLicense(String LicenseKey);
    }
}
