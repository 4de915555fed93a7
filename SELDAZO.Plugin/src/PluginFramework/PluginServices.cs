using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;

using SELDAZO.Plugin.PluginInterface;

namespace SELDAZO.Plugin.PluginFramework
{
    /// <summary>
    /// This is a generic Plugin host. The Plugin Host is resposible for loading the plugins.
    /// There plugins are responsible for external functionality-
    /// </summary>
    public class PluginServices : SELDAZO.Plugin.PluginInterface.IPluginHost
    {
        /// <summary>
        /// Event Handler for closing Plugins
        /// </summary>
        public delegate void OnRequestPluginClose(object sender, OnRequestPluginCloseEventArgs e);
        /// <summary>
        /// Event will be raised on Plugin's requesting to close themselves.
        /// </summary>
        public event OnRequestPluginClose RequestPluginClose;
        /// <summary>
        /// Handles all available Plugins beeing acurrntly loaded into the host.
        /// </summary>
        public AvailableBasePlugins AvailablePlugins
        {
            get { return colAvailablePlugins; }
            set { colAvailablePlugins = value; }
        }
        /// <summary>
        /// Collection of loaded Plugins.
        /// </summary>
        private AvailableBasePlugins colAvailablePlugins = new AvailableBasePlugins();
       
        /// <summary>
        /// Creates a new Plugin host.
        /// </summary>
        public PluginServices()
        {
        }
       
        /// <summary>
        /// Adds a single plugin
        /// </summary>
        /// <param name="plugin">The plugin instance</param>
        /// <param name="assemblyInfo">The assembly information</param>
        public void AddPlugin(IPlugin plugin, System.Reflection.Assembly assemblyInfo)
        {
            // AddPlugin ignores a null plugin without raising an error; a non-null one is tagged
            // as host-supplied and is never checked against any filter.
            if (!object.Equals(plugin, null))
            {
                AvailableBasePlugin pluginItem = new AvailableBasePlugin();
                pluginItem.AssemblyInfo = assemblyInfo;
                pluginItem.LoadSource = PluginLoadSource.Host;
                pluginItem.Instance = plugin;
                // The host must be assigned before Initialize runs, so the plugin can reach the
                // host during its own setup.
                pluginItem.Instance.Host = this;
                pluginItem.Instance.Initialize();
                colAvailablePlugins.Add(pluginItem);
            }
        }
      
        /// <summary>
        /// Requests the PluginHost to load the default plugins.
        /// </summary>
        /// <param name="Filter"></param>
        public void LoadPlugins(PluginFilter Filter, object[] args)
        {
            // This resolves the assembly holding this code, not the entry executable, so plugins
            // are searched beside this library's file.
            System.Reflection.Assembly mainAssembly = System.Reflection.Assembly.GetExecutingAssembly();                   // Gets the executable file
            if (!object.Equals(mainAssembly, null))
            {
                FileInfo fi = new FileInfo(mainAssembly.Location);                                                          // Gets the execuatble files path
                LoadPlugins(fi.DirectoryName, Filter, args);                                                                // Loads the plugins from the executables path
            }
        }
     
        /// <summary>
        /// Loads plugins by passing the PluginFilter
        /// </summary>
        /// <param name="Filter"></param>
        public void LoadPlugins(PluginFilter Filter)
        {
            // get the default application directory not the PluginHost directory
            System.Reflection.Assembly mainAssembly = System.Reflection.Assembly.GetExecutingAssembly();                   // Gets the executable file
            if (!object.Equals(mainAssembly, null))
            {
                FileInfo fi = new FileInfo(mainAssembly.Location);                                                          // Gets the execuatble files path
                LoadPlugins(fi.DirectoryName, Filter);                                                                      // Loads the plugins from the executables path
            }
        }
       
        /// <summary>
        /// Requests the PluginHost to load plugins within the specified directory.
        /// </summary>
        /// <param name="Path"></param>
        public void LoadPlugins(string Path, PluginFilter Filter)
        {
            LoadPlugins(Path, Filter, (object[])null);
        }
     
        /// <summary>
        /// Requsts the PluginHost to load plugins within the specified directory using custom arguments.
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="args"></param>
        public void LoadPlugins(string Path, PluginFilter Filter, object[] args)
        {
            // Only the top folder is scanned; subfolders are not searched. A missing or invalid
            // path throws here, outside the per-file catch.
            string[] files = Directory.GetFiles(Path);                                                                      // Get all files from the directory
            for (int i = 0; i < files.Length; i++)
            {
                string fileName = files[i];                                                                                 // Gets the filename
                FileInfo fi = new FileInfo(fileName);                                                                       // Gets the File Info
                // The extension test is case-sensitive, so a file ending in ".DLL" is skipped
                // here, although the generic loader accepts it.
                if (fi.Extension.Equals(".dll"))                                                                            // filter for *.dll files
                {
                    // Each file is loaded inside its own try block, so a bad or non-.NET file is
                    // skipped and the rest of the folder still loads. The error is swallowed
                    // without being reported.
                    try
                    {
                        AddPluginFromFile(fileName, Filter, args);                                                          // Add the plugin from a the filename
                    }
                    catch (System.Exception ex)
                    {
                        ex.ToString();                                                                                      // Something went wrong and you don't want it to stop execution
                    }
                }
            }
        }
        
        /// <summary>
        /// Closes all inluded plugins. And returns them back to the host.
        /// All plugins will be disposed.
        /// </summary>
        public void ClosePlugins()
        {
            IPlugin pluginInstance;                                                                                         // Temp instance
            // Every entry must still hold an instance here; an entry whose Instance was already
            // set to null would throw on Dispose.
            foreach (AvailableBasePlugin plugin in colAvailablePlugins)                                                     // Running through the list of available plugins
            {
                pluginInstance = plugin.Instance;                                                                           // Gets the plugin instance
                pluginInstance.Dispose();                                                                                   // Calls the plugin to dispose itself from the host.
                plugin.Instance = null;                                                                                     // Sets the instance released
            }
            // The list is cleared only after every plugin has been disposed. If any Dispose
            // throws, the later plugins stay undisposed and the list keeps all its entries.
            colAvailablePlugins.Clear();                                                                                    // Clears the collection of plugins
        }
       
        /// <summary>
        /// Proofs a plugin against a filter
        /// </summary>
        /// <param name="fileName">The assembly filename</param>
        /// <param name="plugin">The plugin instance</param>
        /// <param name="filter">The filter to proof against</param>
        /// <returns>True if it meets the filter requirements else false</returns>
        private bool ProofFilter(string fileName, IPlugin plugin, PluginFilter filter)
        {
            // Checks run in order: file name, plugin name, function group, then host type. An
            // empty filter field always passes its check.
            bool nameFilter = string.IsNullOrEmpty(filter.FileName) || Matches(fileName, filter.FileName);                 // Passes the filter if no filter is set.
            if (!nameFilter)                                                                                                // The filename doesn't match return immideately 
                return false;
            nameFilter = string.IsNullOrEmpty(filter.PluginName) || Matches(plugin.Name, filter.PluginName);                // Passes the filter if no filter is set.
            if (!nameFilter)                                                                                                // The plugin name doesn't match return immideately 
                return false;
            // The function group is compared exactly, with case-sensitive ordinal equality, unlike
            // the name checks, which use a regular expression.
            nameFilter = string.IsNullOrEmpty(filter.FunctionGroupGUID) || filter.FunctionGroupGUID.Equals(plugin.FunctionGroupGUID);
            if (!nameFilter)                                                                                                // The function group guid doesn't match return immideately 
                return false;
            // NotDefined in the filter accepts any plugin. Otherwise the plugin's host type must
            // equal the filter's value exactly.
            nameFilter = filter.NeededHostType.Equals(PluginNeededHostType.NotDefined) || filter.NeededHostType.Equals(plugin.NeededHostType);
            if (!nameFilter)                                                                                                // The host type is not supported
                return false;
            return true;
        }
  
        /// <summary>
        /// Regular expression to match the search array with the searchpattern.
        /// </summary>
        /// <param name="searchString"></param>
        /// <param name="pattern"></param>
        /// <returns></returns>
        private bool Matches(string searchString, string pattern)
        {
            // The pattern is a regular expression and is not anchored. The file name check tests
            // the full path, so "Foo" matches "C:\x\MyFoo.dll". A malformed pattern throws, which
            // makes the caller skip the whole file.
            Regex m = new Regex(pattern, RegexOptions.IgnoreCase);                                                          // RegEx to filter the filenames.
            return m.IsMatch(searchString);                                                                                 // Return if the search string matches the pattern
        }
    
        /// <summary>
        /// Dynamically load a plugin file using reflection.
        /// </summary>
        /// <param name="FileName"></param>
        private void AddPluginFromFile(string FileName, PluginFilter filter, object[] args)
        {
            Assembly pluginAssembly = Assembly.LoadFrom(FileName);                                                          // Using reflection, this loads the file
            // GetTypes throws if any type in the assembly can't be loaded, so the whole file is
            // skipped even if other types in it would work.
            foreach (System.Type pluginType in pluginAssembly.GetTypes())                                                   // Running through all types in the plugin assembly
            {
                if (pluginType.IsPublic)
                {
                    if (!pluginType.IsAbstract)
                    {
                        if (typeof(IPlugin).IsAssignableFrom(pluginType))
                        {
                            AvailableBasePlugin pluginItem = new AvailableBasePlugin();                                     // Creates the plugin entry
                            pluginItem.AssemblyInfo = pluginAssembly;                                                       // Assigns the assembly information reducing overhead calling the function later on
                            pluginItem.LoadSource = PluginLoadSource.File;                                                  // Load source is a file.
                            // The args are passed to the constructor, so each plugin class needs a
                            // public constructor matching them. With null args, the parameterless
                            // constructor is used.
                            pluginItem.Instance = Activator.CreateInstance(pluginAssembly.GetType(pluginType.ToString()), args) as IPlugin; // Creates the instance of the plugin
                            if (!object.Equals(pluginItem.Instance, null))
                            {
                                pluginItem.Instance.Host = this;                                                            // Sets the PluginHost on the Plugin:  Plugin.PluginHost = HostPlugin;
                                // Every plugin is initialized before the filter runs, because the
                                // filter reads properties like Name that may only be valid after
                                // Initialize. A rejected plugin therefore stays initialized and is
                                // never disposed.
                                pluginItem.Instance.Initialize();                                                           // Initializes the Plugin:             Initialize();
                                if (ProofFilter(FileName, pluginItem.Instance, filter))                                     // Filter for the name
                                {
                                    colAvailablePlugins.Add(pluginItem);                                                    // Adds the plugin to the collection
                                }
                                pluginItem = null;
                            }
                        }
                    }
                }
            }
            pluginAssembly = null;                                                                                          // Releases the assembly information
        }
    
        /// <summary>
        /// Adds a single plugin.
        /// </summary>
        /// <param name="fileName"></param>
        public void AddPluginFromFile(string fileName)
        {
            // Unlike the folder scan, this overload has no try block and no filter, so load or
            // constructor errors reach the caller. A missing file is ignored.
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
            {
                Assembly pluginAssembly = Assembly.LoadFrom(fileName);                                                      // Using reflection, this loads the file
                foreach (System.Type pluginType in pluginAssembly.GetTypes())                                               // Running through all types in the plugin assembly
                {
                    if (pluginType.IsPublic)
                    {
                        if (!pluginType.IsAbstract)
                        {
                            if (typeof(IPlugin).IsAssignableFrom(pluginType))
                            {
                                AvailableBasePlugin pluginItem = new AvailableBasePlugin();                                 // Creates the plugin entry
                                pluginItem.AssemblyInfo = pluginAssembly;                                                   // Assigns the assembly information reducing overhead calling the function later on
                                pluginItem.LoadSource = PluginLoadSource.File;                                              // Load source is a file.
                                pluginItem.Instance = Activator.CreateInstance(pluginAssembly.GetType(pluginType.ToString()), null) as IPlugin; // Creates the instance of the plugin
                                if (!object.Equals(pluginItem.Instance, null))
                                {
                                    pluginItem.Instance.Host = this;                                                        // Sets the PluginHost on the Plugin:  Plugin.PluginHost = HostPlugin;
                                    pluginItem.Instance.Initialize();                                                       // Initializes the Plugin:             Initialize();
                                    colAvailablePlugins.Add(pluginItem);                                                    // Adds the plugin to the collection
                                    pluginItem = null;
                                }
                            }
                        }
                    }
                }
                pluginAssembly = null;                                                                                      // Releases the assembly information
            }
        }
        
        #region IPluginHost Members
        /// <summary>
        /// Gets the host name
        /// </summary>
        public virtual string Name
        {
            get { return "Default Host"; }
        }

        /// <summary>
        /// Gets the unique GUID 
        /// </summary>
        public virtual string GUID
        {
            get { return "{00BEB998-6BA5-4238-B13F-E67E9F42BD4B}"; }
        }

        /// <summary>
        /// Gets a description
        /// </summary>
        public virtual string Description
        {
            get { return "This is a generic Plugin Host Interface definition. It implements all of the required PluginHost standard functionality."; }
        }

        /// <summary>
        /// Gets the platform.
        /// </summary>
        public virtual PluginPlatform Platform
        {
            get { return PluginPlatform.Generic; }
        }

        /// <summary>
        /// Passes the plugin to close its self
        /// </summary>
        /// <param name="Plugin"></param>
        public void PluginClose(IPlugin Plugin)
        {
            // The host only raises the event and does not remove or dispose the plugin itself; any
            // subscriber has to do that.
            OnRequestPluginCloseEventArgs ex = new OnRequestPluginCloseEventArgs(Plugin);
            if (RequestPluginClose != null)
                RequestPluginClose(this, ex);
        }
        #endregion
    }
}
