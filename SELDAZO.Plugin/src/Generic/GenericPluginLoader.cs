using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace SELDAZO.Plugin.Generic
{
   public class GenericPluginLoader<T>
    {
        /// <summary>
        /// Holds the instance of the plugins.
        /// </summary>
        private List<T> plugins = new List<T>();

        /// <summary>
        /// Gets or sets the plugins.
        /// </summary>
        public List<T> Plugins
        {
            get { return plugins; }
            set { plugins = value; }
        }

        /// <summary>
        /// Loads the plugins from executable directory.
        /// </summary>
        public void LoadPlugins(object[] args)
        {
            // All parameterless overloads search the folder of the assembly holding this loader.
            LoadPlugins(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), null, args);
        }

        /// <summary>
        /// Loads the plugins from executable directory.
        /// </summary>
        public void LoadPlugins()
        {
            LoadPlugins(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), null, null);
        }

        /// <summary>
        /// Loads the plugins from executable directory.
        /// </summary>
        public void LoadPlugins(Predicate<T> matches)
        {
            LoadPlugins(matches, null);
        }

        /// <summary>
        /// Loads the plugins from executable directory.
        /// </summary>
        public void LoadPlugins(Predicate<T> matches, object[] args)
        {
            LoadPlugins(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), matches, args);
        }

        /// <summary>
        /// Loads the plugins from a dedicated path.
        /// </summary>
        /// <param name="Path"></param>
        public void LoadPlugins(string Path)
        {
            LoadPlugins(Path, null, null);
        }

        /// <summary>
        /// Loads the plugins from a dedicated path.
        /// </summary>
        /// <param name="Path"></param>
        /// <param name="args"></param>
        public void LoadPlugins(string Path, object[] args)
        {
            LoadPlugins(Path, (Predicate<T>)null, args);
        }

        /// <summary>
        /// Loads the plugins from a dedicated path.
        /// </summary>
        /// <param name="Path"></param>
        public void LoadPlugins(string Path, Predicate<T> matches)
        {
            LoadPlugins(Path, matches, null);
        }

        /// <summary>
        /// Loads the plugins from a dedicated path.
        /// </summary>
        /// <param name="Path"></param>
        public void LoadPlugins(string Path, Predicate<T> matches, object[] args)
        {
            string[] files = Directory.GetFiles(Path);                                                                      // Get all files from the directory
            for (int i = 0; i < files.Length; i++)
            {
                string fileName = files[i];                                                                                 // Gets the filename
                FileInfo fi = new FileInfo(fileName);                                                                       // Gets the File Info
                // Unlike PluginServices, this extension test ignores case.
                if (fi.Extension.Equals(".dll",StringComparison.CurrentCultureIgnoreCase))                                     // filter for *.dll files
                {
                    try
                    {
                        AddPluginFromFile(fileName, matches, args);                                                           // Add the plugin from a the filename
                    }
                    catch (System.Exception ex)
                    {
                        ex.ToString();                                                                                      // Something went wrong and you don't want it to stop execution
                    }
                }
            }
        }

        private void AddPluginFromFile(string FileName, Predicate<T> matches, object[] args)
        {
            
            Assembly pluginAssembly = Assembly.LoadFrom(FileName);                                                          // Using reflection, this loads the file

           
            foreach (System.Type pluginType in pluginAssembly.GetTypes())                                                   // Running through all types in the plugin assembly
            {

                // IsClass excludes structs that implement T. No initialization or host step
                // happens here, unlike PluginServices.
                if (pluginType.IsPublic && !pluginType.IsAbstract && typeof(T).IsAssignableFrom(pluginType) && pluginType.IsClass )
                {
                        // The cast fails with an exception if T is a value type; the caller
                        // catches it and skips the rest of the file.
                        T pluginItem = (T)Activator.CreateInstance(pluginAssembly.GetType(pluginType.ToString()), args); // Creates an instance of the plugin
                        if (!object.Equals(matches, null))
                        {
                            // The predicate runs on an already constructed instance, so a rejected
                            // plugin has still executed its constructor.
                            if (matches.Invoke(pluginItem))
                                plugins.Add(pluginItem);
                        }
                        else
                            plugins.Add(pluginItem);
                }
            }
        }
        
    }
}
