using System;
using System.Globalization;
using System.Windows.Data;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.Converter
{
    /// <summary>
    /// Converts a string to a boolean value.
    /// </summary>
    public class StringNullOrEmptyBoolConverter : IValueConverter
    {

        /// <summary>
        /// Converts a string to a boolean value.
        /// </summary>
        /// <param name="value">string value</param>
        /// <param name="targetType">unused</param>
        /// <param name="parameter">unused</param>
        /// <param name="culture">unused</param>
        /// <returns>false, if string is null, empty or white space; true otherwise</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-string value becomes null here, so it converts to false instead of throwing.
            string stringValue = value as string;

            // Whitespace-only text counts as empty, e.g. "  " gives false and "a" gives true.
            return !string.IsNullOrWhiteSpace(stringValue);
        }

        /// <summary>
        /// Direction: To source, only
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter is one-way; a two-way binding that writes back throws here.
            throw new NotSupportedException();
        }
    }
}
