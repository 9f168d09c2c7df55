using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

namespace ControlLibrary.Converters
{
    /// <summary>
    /// Converts a boolean to become the SelectiveScrollingOrientation.Vertical for True,
    /// and SelectiveScrollingOrientation.Both for false.
    /// </summary>
    [ValueConversion(typeof(Boolean), typeof(SelectiveScrollingOrientation))]
    public class BoolToScrollingOrientation : IValueConverter
    {
        /// <summary>
        /// Throws if value is null or not a bool, for example an unset binding source.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((bool)value)
                return SelectiveScrollingOrientation.Vertical;
            else
                return SelectiveScrollingOrientation.Both;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //Idicates that this converter is a one way converter
            throw new NotImplementedException();
        }
    }
}
