using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.GUI.Converter
{
    /// <summary>
    /// Converts a <see cref="Icon"/> to a displayable image source.
    /// </summary>
    public class IconToImageSourceConverter : IValueConverter
    {
        /// <summary>
        /// Converts a <see cref="Icon"/> to a <see cref="ImageSource"/>.
        /// </summary>
        /// <param name="value">the translated icon</param>
        /// <param name="targetType">value must be a <see cref="Icon"/></param>
        /// <param name="parameter">unused</param>
        /// <param name="culture">unused</param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Icon icon)
            {
                // The bitmap is built from the icon's native handle, so the icon must still be
                // undisposed when the binding evaluates. Int32Rect.Empty takes the whole icon.
                return Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            }
            else
            {
                // Any non-icon value, including null, is logged and shown as no image, so a wrong
                // binding does not throw.
                Trace.TraceWarning("Expecting icon, but got {0}.", value);
                return null;
            }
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
