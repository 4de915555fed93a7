// Stand-in for Telerik's RadPasswordBox (a WPF control not served by NuGet): a control that shows a
// WPF PasswordBox and hands its Password through. The XAML namespace is the one the views declare.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    public class RadPasswordBox : ContentControl
    {
        private readonly PasswordBox _box = new PasswordBox();

        public RadPasswordBox()
        {
            Content = _box;
        }

        public string Password
        {
            get => _box.Password;
            set => _box.Password = value ?? string.Empty;
        }
    }
}
