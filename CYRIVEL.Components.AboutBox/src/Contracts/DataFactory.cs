/*
 * Builds about-box view models from assemblies. Both FromAssembly overloads pass the logo as an
 * object to FromAssemblyInternal, which reads the assembly metadata through AssemblyInfoWrapper,
 * copies it into a ProductDataViewModel, sets the logo, and adds one plugin entry for each base
 * plugin given.
 */
using CYRIVEL.Components.AboutBox.Model;
using CYRIVEL.Components.AboutBox.Plugin;
using SELDAZO.Plugin.PluginInterface;
using System;
using System.Reflection;
using System.Drawing;

namespace CYRIVEL.Components.AboutBox.Contracts
{
    public static class DataFactory
    {
        public static IProductData EmptyProduct()
        {
            return new ProductDataViewModel();
        }

        public static IAssemblyInfo EmptyAssemblyInfo()
        {
            return new AssemblyInfoViewModel();
        }

        public static IAssemblyInfo CreateAssemblyInfo(Assembly assembly)
        {
            return new AssemblyInfoViewModel(new AssemblyInfoWrapper(assembly));
        }      

        public static IProductData FromAssembly(Assembly assembly, string logo, AvailableBasePlugins basePlugins = null)
        {
            return FromAssemblyInternal(assembly, logo, basePlugins);
        }

        public static IProductData FromAssembly(Assembly assembly, Image logo=null, AvailableBasePlugins basePlugins = null)
        {
            return FromAssemblyInternal(assembly, logo, basePlugins);
        }

        /// <summary>
        /// The logo is typed as object so the string and Image overloads can share this path; a
        /// string is tried first, then an Image.
        /// </summary>
        private static IProductData FromAssemblyInternal(Assembly assembly, object logo, AvailableBasePlugins basePlugins)
        {
           AssemblyInfoWrapper info = new
                AssemblyInfoWrapper(assembly);

            ProductDataViewModel model= new ProductDataViewModel
            {
                Assembly = assembly,
                Author = info.Company,
                Details = info.Description,
                Version = info.Version.ToString(),
                ProductName = info.Title,
                ProductVersion = info.ProductVersion,                
            };

            string stringLogo = logo as string;

            // A null or empty string falls through to the Image cast, which yields null for a
            // string, so the logo stays unset.
            if (stringLogo != null && !string.IsNullOrEmpty(stringLogo))
            {
                model.SetProductLogo(stringLogo);
            }
            else
            {
                Image imageLogo = logo as Image;
                if (imageLogo != null)
                { 
                    model.SetProductLogo(imageLogo);
                }
            }

            // With no base plugins, Plugins keeps whatever the new view model started with.
            if (basePlugins != null)
            {
                foreach (AvailableBasePlugin basePlugin in basePlugins)
                {
                    model.Plugins.Add(new AssemblyInfoViewModel(new
                        AssemblyInfoWrapper(basePlugin.AssemblyInfo)));
                }
            }

            return model;
        }
    }
}
