/*
 * Code-behind for the log file list view; it only loads its XAML, retrying through ResourceLoader
 * if the generated loader throws.
 */
using System.Windows.Controls;

namespace CYRIVEL.Components.AboutBox
{
    /// <summary>
    /// Interaction logic for LogFileView.xaml
    /// </summary>
    public partial class LogFileView : UserControl
    {
        public LogFileView()
        {
            try
            {
                this.InitializeComponent();
            }
            catch (System.Exception)
            {
                ResourceLoader.Load(this);
            }
        }
    }
}
