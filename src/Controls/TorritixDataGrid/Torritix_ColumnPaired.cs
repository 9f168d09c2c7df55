/*
 * Defines a DataGrid template column that shows two bound values side by side in each cell, under
 * a header with a centered title above two sub-headers. Both the cell and header templates are
 * built in code with FrameworkElementFactory rather than in XAML. Assigning Value1 or Value2
 * re-coerces IsReadOnly and SortMemberPath and rebuilds the cell template from both current
 * bindings. Changing SubHeader1 or SubHeader2 rebuilds the header template, and until one of them
 * changes no header template is built here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ControlLibrary.Controls.TorritixDataGrid
{
    public class Torritix_ColumnPaired : DataGridTemplateColumn
    {
        /// <summary>
        /// These are plain fields, not dependency properties, so only the setters below react when
        /// they change.
        /// </summary>
        private BindingBase _value1;
        private BindingBase _value2;

        /// <summary>
        /// This is a plain property of type BindingBase, so a {Binding} written for it in XAML is
        /// stored as a binding object and later applied to each cell's text, not evaluated against
        /// the column.
        /// </summary>
        public virtual BindingBase Value1
        {
            get { return _value1; }
            set
            {
                // BindingBase does not overload ==, so this compares references: assigning the
                // same instance does nothing, while a new Binding with the same path still
                // rebuilds the template.
                if (!(_value1 == value))
                {
                    // The previous binding is kept only to pass to OnValue1Changed.
                    var o = _value1;
                    _value1 = value;
                    // Asks WPF to re-run the coerce callbacks of IsReadOnly and SortMemberPath now
                    // that the binding differs.
                    CoerceValue(IsReadOnlyProperty);
                    CoerceValue(SortMemberPathProperty);
                    OnValue1Changed(o, _value1);
                }
            }
        }
        /// <summary>
        /// Mirrors Value1 step for step, and the cell template is rebuilt from both bindings
        /// whichever one changes.
        /// </summary>
        public virtual BindingBase Value2
        {
            get { return _value2; }
            set
            {
                if (!(_value2 == value))
                {
                    var o = _value2;
                    _value2 = value;
                    CoerceValue(IsReadOnlyProperty);
                    CoerceValue(SortMemberPathProperty);
                    OnValue2Changed(o, _value2);
                }
            }
        }

        /// <summary>
        /// The change callback fires only when the value actually differs, so setting the same text
        /// again does not rebuild the header; both sub-headers share one callback.
        /// </summary>
        public static readonly DependencyProperty SubHeader1Property = DependencyProperty.Register("SubHeader1", typeof(string), typeof(Torritix_ColumnPaired), new FrameworkPropertyMetadata(OnSubHeadersChanged));
        public string SubHeader1
        {
            get { return (string) this.GetValue(SubHeader1Property); }
            set { this.SetValue(SubHeader1Property, value); }
        }

        public static readonly DependencyProperty SubHeader2Property = DependencyProperty.Register("SubHeader2", typeof(string), typeof(Torritix_ColumnPaired), new FrameworkPropertyMetadata(OnSubHeadersChanged));
        public string SubHeader2
        {
            get { return (string) this.GetValue(SubHeader2Property); }
            set { this.SetValue(SubHeader2Property, value); }
        }

        /// <summary>
        /// Builds a fresh DataTemplate each time: a two-column Grid holding one TextBlock per
        /// value, plus a divider line. Both bindings are read now, so setting Value1 and then
        /// Value2 builds twice, the first time with the Value2 side blank. A null binding leaves
        /// its TextBlock empty.
        /// </summary>
        private void CreateCellTemplate()
        {
            var G = new FrameworkElementFactory(typeof(Grid));
            var C1 = new FrameworkElementFactory(typeof(ColumnDefinition));
            var C2 = new FrameworkElementFactory(typeof(ColumnDefinition));
            G.AppendChild(C1);
            G.AppendChild(C2);

            var T1 = new FrameworkElementFactory(typeof(TextBlock));
            T1.SetValue(Grid.ColumnProperty, 0);
            // The 8-unit margins on the inner sides leave a 16-unit gap between the two values,
            // with the divider at the column boundary in the middle.
            T1.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 8, 0));
            var B1 = Value1;
            if (B1 != null) T1.SetBinding(TextBlock.TextProperty, B1);
            G.AppendChild(T1);

            var T2 = new FrameworkElementFactory(typeof(TextBlock));
            T2.SetValue(Grid.ColumnProperty, 1);
            T2.SetValue(FrameworkElement.MarginProperty, new Thickness(8, 0, 0, 0));
            var B2 = Value2;
            if (B2 != null) T2.SetBinding(TextBlock.TextProperty, B2);
            G.AppendChild(T2);

            // No Grid.Column is set, so this 1-unit-wide border sits in column 0, right-aligned,
            // on the boundary between the two values.
            var Li = new FrameworkElementFactory(typeof(Border));
            Li.SetValue(WidthProperty, 1d);
            Li.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Right);
            // If the cell has no Torritix_DataGrid ancestor, this binding finds no source and the
            // divider stays unpainted.
            var LB = new Binding("VerticalGridLinesBrush");
            LB.RelativeSource = new RelativeSource
            {
                Mode = RelativeSourceMode.FindAncestor,
                AncestorType = typeof(Torritix_DataGrid)
            };
            Li.SetBinding(Border.BackgroundProperty, LB);
            Li.SetValue(FrameworkElement.MarginProperty, new Thickness(0, -9, 0, -9));
            G.AppendChild(Li);

            // Assigning a new template replaces the previous one for the whole column.
            CellTemplate = new DataTemplate
            {
                VisualTree = G
            };
        }

        /// <summary>
        /// Builds a 2x2 Grid: the title spans both columns in the first row, the sub-headers sit
        /// below it, and a divider runs down the right edge of the first column.
        /// </summary>
        private void CreateHeaderTemplate()
        {
            var G = new FrameworkElementFactory(typeof(Grid));
            var C1 = new FrameworkElementFactory(typeof(ColumnDefinition));
            var C2 = new FrameworkElementFactory(typeof(ColumnDefinition));
            G.AppendChild(C1);
            G.AppendChild(C2);

            var RD1 = new FrameworkElementFactory(typeof(RowDefinition));
            var RD2 = new FrameworkElementFactory(typeof(RowDefinition));
            G.AppendChild(RD1);
            G.AppendChild(RD2);

            var T0 = new FrameworkElementFactory(typeof(TextBlock));
            T0.SetValue(Grid.ColumnSpanProperty, 2);
            T0.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Center);
            T0.SetValue(FrameworkElement.MarginProperty, new Thickness(0, -2, -2, 2));
            // The source is the column itself, so the text follows the column's Header property
            // rather than the header cell's data context.
            var B0 = new Binding("Header");
            B0.Source = this;
            T0.SetBinding(TextBlock.TextProperty, B0);
            G.AppendChild(T0);

            var T1 = new FrameworkElementFactory(typeof(TextBlock));
            T1.SetValue(Grid.ColumnProperty, 0);
            T1.SetValue(Grid.RowProperty, 1);
            T1.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 6, 0));
            var B1 = new Binding("SubHeader1");
            B1.Source = this;
            T1.SetBinding(TextBlock.TextProperty, B1);
            G.AppendChild(T1);

            var T2 = new FrameworkElementFactory(typeof(TextBlock));
            T2.SetValue(Grid.ColumnProperty, 1);
            T2.SetValue(Grid.RowProperty, 2);
            T2.SetValue(FrameworkElement.MarginProperty, new Thickness(8, 0, 0, 0));
            var B2 = new Binding("SubHeader2");
            B2.Source = this;
            T2.SetBinding(TextBlock.TextProperty, B2);
            G.AppendChild(T2);

            // Starting in row 1, the line covers the sub-header row, and its -5 bottom and -2.5
            // right margins push it past the grid's lower and right edges.
            var Li = new FrameworkElementFactory(typeof(Border));
            Li.SetValue(Grid.ColumnProperty, 0);
            Li.SetValue(Grid.RowProperty, 1);
            Li.SetValue(WidthProperty, 1d);
            Li.SetValue(FrameworkElement.HorizontalAlignmentProperty, HorizontalAlignment.Right);
            // Takes its color from the enclosing DataGridColumnHeader's BorderBrush, so it matches
            // the header borders.
            var LB = new Binding("BorderBrush");
            LB.RelativeSource = new RelativeSource
            {
                Mode = RelativeSourceMode.FindAncestor,
                AncestorType = typeof(System.Windows.Controls.Primitives.DataGridColumnHeader)
            };
            Li.SetBinding(Border.BackgroundProperty, LB);
            Li.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, -2.5, -5));
            Li.SetValue(Grid.RowSpanProperty, 2);
            G.AppendChild(Li);

            HeaderTemplate = new DataTemplate
            {
                VisualTree = G
            };
        }

        /// <summary>
        /// An override that skips the base call stops the cell template from being rebuilt.
        /// </summary>
        protected virtual void OnValue1Changed(BindingBase oldBinding, BindingBase newBinding)
        {
            NotifyPropertyChanged("Value1");
            CreateCellTemplate();
        }

        protected virtual void OnValue2Changed(BindingBase oldBinding, BindingBase newBinding)
        {
            NotifyPropertyChanged("Value2");
            CreateCellTemplate();
        }

        /// <summary>
        /// Shared by both sub-header properties; any change rebuilds the whole header template,
        /// title included.
        /// </summary>
        private static void OnSubHeadersChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var column = (Torritix_ColumnPaired)d;
            column.CreateHeaderTemplate();
        }
    }
}
