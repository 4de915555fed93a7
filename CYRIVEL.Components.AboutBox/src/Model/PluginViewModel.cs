/*
 * Holds the expanded or collapsed state of the plugin list. The toggle command flips
 * ListVisibility between Collapsed and Visible and swaps ButtonIndicator between two glyph
 * strings, so the button's glyph follows the list state. The list starts collapsed, except in a
 * designer, where it starts visible.
 */
using System.Windows;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Microsoft.Expression.Interactivity.Core;

namespace CYRIVEL.Components.AboutBox.Model
{
    internal class PluginViewModel : INotifyPropertyChanged
    {
        private Visibility _listVisibility = Visibility.Collapsed;

        public PluginViewModel()
        {
            ToggleList = new ActionCommand(ToggleListAction);
            
            if (DesignerProperties.GetIsInDesignMode(new DependencyObject()))
            {
                ListVisibility = Visibility.Visible;
            }
        }
        
        public ICommand ToggleList { get; private set; }
        /// <summary>
        /// Any value other than Visible, including Hidden, counts as closed and is switched to
        /// Visible.
        /// </summary>
        private void ToggleListAction()
        {
            if (ListVisibility == Visibility.Visible)
            {
                ListVisibility = Visibility.Collapsed;
                ButtonIndicator = "\xE019";
            }
            else
            {
                ListVisibility = Visibility.Visible;
                ButtonIndicator = "\xE018";
            }

        }
        public Visibility ListVisibility
        {
            get { return _listVisibility; }
            set
            {               
                if (_listVisibility == value) return;
                _listVisibility = value;
                OnPropertyChanged();
            }
        }
                
        /// <summary>
        /// This starting glyph matches the collapsed starting state of _listVisibility.
        /// </summary>
        private string _buttonIndicator = "\xE019";

        public string ButtonIndicator
        {
            get { return _buttonIndicator; }
            set
            {                
                if (_buttonIndicator == value) return;
                _buttonIndicator = value;
                OnPropertyChanged();
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
