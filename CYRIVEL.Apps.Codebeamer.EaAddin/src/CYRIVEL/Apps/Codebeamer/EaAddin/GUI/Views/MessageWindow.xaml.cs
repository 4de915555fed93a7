using System.Windows;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.Views
{
    /// <summary>
    /// Interaction logic for MessageWindow.xaml
    /// </summary>
    public partial class MessageWindow
    {
        /// <summary>
        /// The view is defined entirely in its XAML.
        /// </summary>
        public MessageWindow()
        {
            InitializeComponent();
        }
    }
}
