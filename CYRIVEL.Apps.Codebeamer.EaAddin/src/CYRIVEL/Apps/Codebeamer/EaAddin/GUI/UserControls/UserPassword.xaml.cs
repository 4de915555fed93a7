/*
 * Code-behind for the UserPassword WPF user control, whose constructor only builds the content
 * declared in XAML.
 */
using System.Windows.Controls;
using UserControl = System.Windows.Controls.UserControl;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.UserControls
{
    /// <summary>
    /// Interaktionslogik für UserPassword.xaml
    /// </summary>
    public partial class UserPassword : UserControl
    {
        public UserPassword()
        {
            this.InitializeComponent();
        }
    }
}
