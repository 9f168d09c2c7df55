/*
 * Converter whose Convert returns Visibility.Visible for every input, so a bound header presenter
 * always shows; ConvertBack throws NotImplementedException, which limits it to one-way bindings.
 */
namespace ControlLibrary.Controls.TorritixDataGrid
{
    using System;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Converter that determines whether the columnheaders of a datagrid are visible.
    /// </summary>
    public class DataGridColumnHeadersPresenterVisibility : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value, parameter and culture arguments are never read.
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
