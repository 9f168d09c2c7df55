/*
 * A pass-through converter: Convert returns the bound value unchanged, including null, and
 * ConvertBack throws NotImplementedException, so it only works in one-way bindings.
 */
namespace ControlLibrary.Controls.TorritixDataGrid
{
    using System;
    using System.Windows.Data;

    public class DataGridColumnHeaderConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
