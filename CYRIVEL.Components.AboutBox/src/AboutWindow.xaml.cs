/*
 * Code-behind for the About window: it loads its XAML with a ResourceLoader fallback, closes on
 * the button or on Escape, and lets the user drag the window by pressing the left mouse button
 * inside it.
 */
using System.Windows;
using System.Windows.Input;

namespace CYRIVEL.Components.AboutBox
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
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

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove works only while the left button is down, so presses of other buttons are
            // ignored here.
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// A preview handler runs while the event tunnels down, so Escape closes the window even
        /// when a focused child would handle the key.
        /// </summary>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }
    }
}
