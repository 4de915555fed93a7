/*
 * Code-behind for the plugin list view; it only loads its XAML, retrying through ResourceLoader if
 * the generated loader throws.
 */
using System.Windows.Controls;

namespace CYRIVEL.Components.AboutBox
{
    /// <summary>
    /// Interaction logic for PluginsView.xaml
    /// </summary>
    public partial class PluginsView : UserControl
    {
        public PluginsView()
        {
            try
            {
                this.InitializeComponent();
            }
            catch (System.Exception)
            {
                ResourceLoader.Load(this);
            }
        }
    }
}
