/*
 * WPF Window subclass whose constructor only loads its markup content through InitializeComponent
 * and adds no behaviour.
 */
using System.Windows;
using CYRIVEL.Apps.Codebeamer.EaAddin.Configuration;
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.Views
{
    /// <summary>
    /// Interaction logic for ChangesWindow.xaml
    /// </summary>
    public partial class ChangesWindow : Window
    {
        public ChangesWindow()
        {
            InitializeComponent();
        }
    }
}
