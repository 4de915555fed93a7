/*
 * Partial window class whose constructor only calls InitializeComponent to build its
 * markup-defined content.
 */
using CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.Views
{
    /// <summary>
    /// Interaction logic for TypeMappingWindow.xaml
    /// </summary>
    public partial class TypeMappingWindow 
    {
        public TypeMappingWindow()
        {
            InitializeComponent();
        }
    }
}
