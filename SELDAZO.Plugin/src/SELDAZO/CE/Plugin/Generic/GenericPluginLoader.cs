using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace SELDAZO.CE.Plugin.Generic
{
    /// <summary>
    /// Provides methods for a <see cref="GenericPluginLoader{T}"/> using <see cref="Assembly.LoadFrom(System.String)"/>.
    /// </summary>
    /// <typeparam name="T">The plugin interface that each plugin must implement</typeparam>
    public class GenericPluginLoader<T>
    {
        /// <summary>
        /// Gets or sets a collection of the internally loaded plugins.
        /// </summary>
        public List<T> Plugins { get { return plugins; } set { plugins = value; } }

        /// <summary>
        /// Loads plugins located in the directory of <see cref="Assembly.GetExecutingAssembly()"/>.
        /// </summary>
        public void LoadPlugins()
        {
            // Location is the path the loader's own assembly was loaded from, so the default
            // search folder follows that file, not the working directory.
            LoadPlugins(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), null);
        }

        /// <summary>
        /// Loads plugins located in the directory of <see cref="Assembly.GetExecutingAssembly()"/> that match the given predicate after initialization.
        /// </summary>
        /// <param name="matches">The predicate to use when matching plugins.</param>
        public void LoadPlugins(Predicate<T> matches)
        {
            LoadPlugins(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), matches);
        }

        /// <summary>
        /// Loads plugins located in the given path.
        /// </summary>
        /// <param name="Path">The path to search for plugins.</param>
        public void LoadPlugins(string Path)
        {
            // force us to call the more specific version of this function by typecasting to Predicate<T>
            LoadPlugins(Path, (Predicate<T>)null);
        }

        /// <summary>
        /// Loads plugins located at the given path that match the given predicate after initialization.
        /// Setting <paramref name="matches"/> to <see langword="null"/> will cause all plugins to be initialized and added internally.
        /// </summary>
        /// <param name="Path">The path to search for plugins.</param>
        /// <param name="matches">The predicate to use when matching plugins.</param>
        public void LoadPlugins(string Path, Predicate<T> matches)
        {
            // Only the top folder is searched; Directory.GetFiles throws before any file is tried
            // if the path is missing.
            foreach (string file in Directory.GetFiles(Path))
            {
                FileInfo f = new FileInfo(file);
                // ensure we only try to load DLL's
                if (f.Extension.Equals(".dll", StringComparison.CurrentCultureIgnoreCase))
                {
                    // A failure anywhere in one file, including a throwing constructor or
                    // predicate, skips that file's remaining types, but plugins already added from
                    // it stay in the list.
                    try
                    {
                        // attempt to add the plugin
                        AddPluginFromFile(file, matches);
                    }
                    catch (Exception ex)
                    {
                        // else, don't add it and move on
                        ex.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Adds the plugin located in the given file that matches the predicate.
        /// </summary>
        /// <param name="FileName">The filename of the plugin to add.</param>
        /// <param name="matches">The predicate to use when matching the plugin.</param>
        private void AddPluginFromFile(string FileName, Predicate<T> matches)
        {
            // LoadFrom keeps the assembly loaded in the load-from context for the life of the
            // AppDomain; the file cannot be unloaded afterwards.
            Assembly a = Assembly.LoadFrom(FileName);

            // GetTypes throws ReflectionTypeLoadException if any type's dependencies cannot be
            // resolved, which drops the whole file.
            foreach (Type type in a.GetTypes())
            {                
                // IsAssignableFrom also matches T itself when T is a public non-abstract class, so
                // such a T is instantiated too; interfaces are excluded by IsAbstract.
                if (type.IsPublic && !type.IsAbstract &&  // check we can use this type
                    typeof(T).IsAssignableFrom(type))     // ensure it's of a type we're loading
                {
                    // create an instance of this class
                    T Plugin = (T)Activator.CreateInstance(a.GetType(type.ToString()));
                    
                    // if we don't have a predicate object, or we match the predicate object
                    if (!object.Equals(matches, null))
                    {
                        // The predicate sees an already constructed instance, so rejected plugins
                        // have still run their constructor.
                        if (matches(Plugin))
                        {
                            // Each call appends without clearing, so loading the same folder twice
                            // yields duplicate instances.
                            plugins.Add(Plugin);
                        }
                    }
                    else
                    {
                        plugins.Add(Plugin);
                    }
                }
            }
        }

        /// <summary>
        /// The internal List of plugins.
        /// </summary>
        List<T> plugins = new List<T>();
    }
    
}
