/*
 * Progress window that loads its markup and lets the user drag it with the left mouse button while
 * CanBeDragged is true, as it is by default.
 */
using System.Windows;
using System.Windows.Input;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.Views
{
    /// <summary>
    /// Interaction logic for ProgressBarWindow.xaml
    /// </summary>
    public partial class ProgressBarWindow
    {
        public bool CanBeDragged { get; set; } = true;

        public ProgressBarWindow()
        {
            InitializeComponent();
            this.MouseDown += OnMouseDown;
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (CanBeDragged && e.ChangedButton == MouseButton.Left)
                DragMove();
        }
    }
}
