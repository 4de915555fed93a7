/*
 * Defines the sources a plugin can be loaded from and the host contract: a host reports its
 * identity, adds plugins directly or from a file, loads them by filter with an optional path,
 * closes them, and exposes its available plugins.
 */
using System;
using System.Reflection;

namespace CYRIVEL.Components.AboutBox.Plugin
{
 public enum PluginLoadSource
    { 
        File
        , WebService
        , Database
        , Host
        , Unknown
    }

 public interface IPluginHost
    {
     String Name { get; }
     String GUID { get; }
     String Description { get; }
     PluginPlatform Platform { get; }
    
     void AddPlugin(IPlugin Plugin, Assembly assemblyInfo);
     void AddPluginFromFile(string fileName);
     void LoadPlugins(PluginFilter Filter); 
     void LoadPlugins(string Path, PluginFilter Filter);

     void PluginClose(IPlugin Plugin);

     AvailableBasePlugins AvailablePlugins { get; set; }
    }
}
