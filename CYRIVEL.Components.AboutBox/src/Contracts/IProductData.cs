/*
 * Adds display flags, a WPF logo image and a collection of plugin entries to the assembly info;
 * the logo can be set from a resource URI, a System.Drawing image, or an assembly's embedded
 * resource.
 */
namespace CYRIVEL.Components.AboutBox.Contracts 
{
    public interface IProductData : IAssemblyInfo
    {
        bool ShowLLButtonIcon
        { get; set; }

        bool ShowLogFiles
        { get; set; }

        System.Windows.Media.ImageSource ProductLogo
        { get; set; }

        AssemblyInfoCollection Plugins
        { get; set; }

        void SetProductLogo(string resourceUri);

        void SetProductLogo(System.Drawing.Image img);

        void SetProductLogo(System.Reflection.Assembly assembly, string embeddedResourceName);
    }
}
