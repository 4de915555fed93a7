/*
 * Partial WPF window class whose constructor only builds the content defined in its markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI
{
    /// <summary>
    /// Interaction logic for ConfigurationWindow.xaml
    /// </summary>
    public partial class ConfigurationWindow
    {
        public ConfigurationWindow()
        {
            InitializeComponent();
        }
    }
}
