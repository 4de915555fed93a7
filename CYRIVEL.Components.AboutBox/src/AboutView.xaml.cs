/*
 * Code-behind for the main About panel: it loads its XAML, retrying through ResourceLoader when
 * the generated loader throws, and opens clicked hyperlinks through the shell.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace CYRIVEL.Components.AboutBox
{
    /// <summary>
    /// Interaction logic for AboutView.xaml
    /// </summary>
    public partial class AboutView : UserControl
    {
        public AboutView()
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

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            if (link != null)
            {
                // Starts the link target through the shell; marking the event handled stops it
                // from routing further.
                Process.Start(new ProcessStartInfo(link.NavigateUri.ToString()));
                e.Handled = true;
            }
        }
    }
}
