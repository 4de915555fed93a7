using System;
using System.Linq;
using System.Reflection;

namespace CYRIVEL.Components.AboutBox.Plugin
{
    public class AssemblyInfoWrapper
    {
        public AssemblyInfoWrapper(Assembly asm)
        {
            Title = asm.IsDefined(typeof(AssemblyTitleAttribute)) ? asm.GetCustomAttribute<AssemblyTitleAttribute>().Title : null;
            Description = asm.IsDefined(typeof(AssemblyDescriptionAttribute)) ? asm.GetCustomAttribute<AssemblyDescriptionAttribute>().Description : null;
            Product = asm.IsDefined(typeof(AssemblyProductAttribute)) ? asm.GetCustomAttribute<AssemblyProductAttribute>().Product : null;
            Copyright = asm.IsDefined(typeof(AssemblyCopyrightAttribute)) ? asm.GetCustomAttribute<AssemblyCopyrightAttribute>().Copyright : null;
            Company = asm.IsDefined(typeof(AssemblyCompanyAttribute)) ? asm.GetCustomAttribute<AssemblyCompanyAttribute>().Company : null;
            
            Version = asm.GetName().Version;
            
            var productVersion = asm.GetCustomAttributes<AssemblyInformationalVersionAttribute>()
                                    .Select(a => a.InformationalVersion)
                                    .FirstOrDefault() 
                                    ?? Version.ToString();

            // A space is checked before a plus: 2.1.0-rc1+abc123 gives 2.1.0-rc1, and 2.1.0
            // build+7 gives 2.1.0.
            if (productVersion.Contains(" "))
            {
                ProductVersion = productVersion.Split(' ')[0];
            }
            else if(productVersion.Contains("+"))
            {
                ProductVersion = productVersion.Split('+')[0];
            }
            else
            {
                ProductVersion = productVersion;
            }
            
            
        }
        

        public string Title { get; }
        public Version Version { get; }
        public string Description { get; }
        public string Product { get; }
        public string Copyright { get; }
        public string Company { get; }
        public string ProductVersion { get; }
    }
}
