/*
 * Base for view models: SetProperty stores a value and raises PropertyChanged, with the name
 * supplied by CallerMemberName, only when the value changed.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.ViewModels
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetProperty<T>(ref T field, T newValue, [CallerMemberName] string propertyName = null)
        {
            // Static Equals copes with null on either side; the false result lets callers skip
            // follow-up work when nothing changed.
            if (!Equals(field, newValue))
            {
                field = newValue;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
                return true;
            }
            return false;
        }
    }
}
