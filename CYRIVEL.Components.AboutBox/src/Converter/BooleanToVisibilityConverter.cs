/*
 * Maps a boolean binding value to visibility for one-way bindings: only a boxed true gives
 * Visible, and false, null or any other type gives Collapsed, which also frees the element's
 * layout space.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace CYRIVEL.Components.AboutBox.Converter
{
    internal class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool && (bool)value)
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }

        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back is unsupported, so bindings using this converter stay one-way.
            throw new NotSupportedException();
        }
    }
}
