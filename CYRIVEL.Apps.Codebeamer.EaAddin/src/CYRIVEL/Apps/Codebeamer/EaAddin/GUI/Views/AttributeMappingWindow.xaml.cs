/*
 * Partial window class whose constructor only runs InitializeComponent to load its markup-defined
 * content; no behaviour is added in code.
 */
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.Views
{
    /// <summary>
    /// Interaction logic for AttributeMappingWindow.xaml
    /// </summary>
    public partial class AttributeMappingWindow
    {
        public AttributeMappingWindow()
        {
            InitializeComponent();
        }
    }
}
