/*
 * An internal Button that stores an ObservableCollection of DataGridColumn in the ColumnList
 * dependency property. The property is registered with empty metadata, so it starts as null and
 * has no change callback; it only holds what is assigned or bound.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace ControlLibrary.Controls
{
    internal class Torritix_ColumnsButton : Button
    {
        public static readonly DependencyProperty ColumnListProperty =
            DependencyProperty.Register("ColumnList",
                                        typeof(ObservableCollection<DataGridColumn>),
                                        typeof(Torritix_ColumnsButton),
                                        new FrameworkPropertyMetadata());

        static Torritix_ColumnsButton()
        {
            // Without this override WPF would apply the plain Button theme style instead of one
            // keyed to this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_ColumnsButton),
                new FrameworkPropertyMetadata(typeof(Torritix_ColumnsButton)));
        }

        public ObservableCollection<DataGridColumn> ColumnList
        {
            get { return (ObservableCollection<DataGridColumn>)GetValue(ColumnListProperty); }
            set { SetValue(ColumnListProperty, value); }
        }
    }
}
