/*
 * Partial window class whose constructor only calls InitializeComponent; its content comes from
 * the markup, not from this code.
 */
using CYRIVEL.Apps.Codebeamer.EaAddin.Configuration;
using System.Windows;
using System.Windows.Controls;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.Views
{
    /// <summary>
    /// Interaction logic for ServerConfigurationWindow.xaml
    /// </summary>
    public partial class ServerConfigurationWindow
    {
        public ServerConfigurationWindow()
        {
            InitializeComponent();
        }
    }
}
