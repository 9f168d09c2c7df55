using System;
using System.Windows.Data;
using System.Globalization;

namespace ControlLibrary.Controls.TorritixDataGrid
{
    /// <summary>
    /// This converter takes a DateTime value and converts it to a string with its date and short time.
    /// </summary>
     [ValueConversion(typeof(object), typeof(string))]
    public class FormattingConverter : IValueConverter
    {
        /// <summary>
        /// Formats any value as date plus short time: the custom M/d/yyyy pattern, then the standard
        /// "t" (short time) pattern. The date separator and the "t" pattern follow the supplied
        /// culture.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Format(culture, "{0:M/d/yyyy} {0:t}", value);

        }

        /// <summary>
        /// Always returns null, so the converter only supports one-way display.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
