/*
 * Loads a control's XAML through a pack URI that names this assembly's version; the views and the
 * window use it when their generated InitializeComponent throws. Failures are swallowed, which
 * leaves the control without its content.
 */
using System;
using System.Reflection;
using System.Windows;

namespace CYRIVEL.Components.AboutBox
{
    /// <summary>
    /// Newer Windows and WPF releases and build processes seems to struggle with resource loading.
    /// </summary>
    internal static class ResourceLoader
    {
        private static Uri GetResourceLocator(string resourceFileName, Assembly assembly)
        {
            AssemblyName name = new AssemblyName(assembly.FullName);
            string uriString = string.Format("/{0};v{1};component/{2}", name.Name, name.Version, resourceFileName);
            return new Uri(uriString, UriKind.Relative);
        }

        private static void Load(object component, string resourceFileName)
        {
            try
            {
                Application.LoadComponent(component, GetResourceLocator(resourceFileName, Assembly.GetExecutingAssembly()));
            }
            catch (System.Exception)
            {
                
            }
        }

        internal static void Load(object component)
        {
            // The file name is the runtime type name plus .xaml, so the XAML must sit at the
            // component root under that name.
            Load(component, component.GetType().Name + ".xaml");
        }
    }
}
