/*
 * WPF Window subclass whose constructor only loads its markup content through InitializeComponent.
 */
using System.Windows;
using CYRIVEL.Apps.Codebeamer.EaAddin.Configuration;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.Views
{
    /// <summary>
    /// Interaction logic for UpdateWindow.xaml
    /// </summary>
    public partial class UpdateWindow : Window
    {
        public UpdateWindow()
        {
            InitializeComponent();
        }
    }
}
