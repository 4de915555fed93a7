/*
 * Partial WPF window class whose constructor only calls InitializeComponent to build its
 * markup-defined content; no behaviour is added in code.
 */
using System.Windows;
using System.Windows.Controls;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI
{
    /// <summary>
    /// Interaction logic for ConfigurationWindowSimple.xaml
    /// </summary>
    public partial class ConfigurationWindowSimple
    {
        public ConfigurationWindowSimple()
        {
            InitializeComponent();
        }
    }
}
