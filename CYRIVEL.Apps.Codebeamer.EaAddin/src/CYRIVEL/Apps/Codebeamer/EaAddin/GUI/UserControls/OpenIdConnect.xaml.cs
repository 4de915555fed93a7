/*
 * Code-behind for the OpenIdConnect WPF user control, whose constructor only builds the content
 * declared in XAML.
 */
using System.Windows.Controls;
using UserControl = System.Windows.Controls.UserControl;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.UserControls
{
    /// <summary>
    /// Interaktionslogik für OpenIdConnect.xaml
    /// </summary>
    public partial class OpenIdConnect : UserControl
    {
        public OpenIdConnect()
        {
            this.InitializeComponent();
        }
    }
}
