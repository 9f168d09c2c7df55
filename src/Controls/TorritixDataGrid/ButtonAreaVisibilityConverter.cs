/*
 * Maps a bound ObservableCollection of Torritix_Button to Collapsed when it is empty and Visible
 * otherwise, hiding a button area that has nothing in it; ConvertBack throws.
 */
namespace ControlLibrary.Controls.TorritixDataGrid
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Data;
    using Torritix_Button = ControlLibrary.Controls.BasicControls.Torritix_Button;

    public class ButtonAreaVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The direct cast throws InvalidCastException for any other type, and a null value
            // passes the cast but then fails on Count.
            ObservableCollection<Torritix_Button> collection = (ObservableCollection<Torritix_Button>)value;
            if (collection.Count == 0)
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
