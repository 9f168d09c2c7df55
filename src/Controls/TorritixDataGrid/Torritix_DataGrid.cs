/*
 * Extends DataGrid with a header, an icon, a list of buttons, an expandable flag, and a
 * ScrollToRow property that scrolls to and selects the item it is set to. Columns are locked or
 * unlocked through the shared DataGridLocking routed command, whose parameter is a column index;
 * the handler moves that column across the frozen boundary and changes FrozenColumnCount.
 * OnPropertyChanged reacts to every FrozenColumnCount change by writing the attached IsLocked
 * value onto each column, so column templates can bind to it. The static constructor registers all
 * of the dependency properties and the command.
 */
namespace ControlLibrary.Controls.TorritixDataGrid
{
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using Torritix_Button = ControlLibrary.Controls.BasicControls.Torritix_Button;

    /// <summary>
    /// Ties Torritix_DataGridDefaults to this control as a designer feature; it sets the size, the
    /// alignment, three sample columns and a row details template when the grid is added in the
    /// designer.
    /// </summary>
    [Microsoft.Windows.Design.Features.Feature(typeof(Torritix_DataGridDefaults))]    
    public class Torritix_DataGrid : DataGrid
    {
        /// <summary>
        /// Created once in the static constructor and bound by each grid in its constructor;
        /// whoever raises it must pass an int column index as the parameter.
        /// </summary>
        public static RoutedCommand DataGridLocking;
        /// <summary>
        /// Attached bool, false by default, that OnPropertyChanged sets on each DataGridColumn:
        /// true when the column's index is below FrozenColumnCount.
        /// </summary>
        public static readonly DependencyProperty IsLockedProperty;
        public static readonly DependencyProperty SubheaderContentProperty;
        public static readonly DependencyProperty HeaderProperty;
        /// <summary>
        /// ButtonsProperty is registered without a default, so Buttons would be null without this
        /// field; assigning it per instance gives each grid its own list.
        /// </summary>
        private ObservableCollection<Torritix_Button> _buttons = new ObservableCollection<Torritix_Button>();
        public static readonly DependencyProperty ButtonsProperty;
        public static readonly DependencyProperty IconProperty;
        public static readonly DependencyProperty IsExpandableProperty;
        /// <summary>
        /// Setting this to an item scrolls the grid to it and selects it; see OnScrollToRowChanged.
        /// </summary>
        public static readonly DependencyProperty ScrollToRowProperty; 

        public Torritix_DataGrid()
        {
            this.Buttons = this._buttons;
            
            // Each instance binds the shared command to its own handlers, so the command only acts
            // on the grid whose element tree it is raised in.
            this.CommandBindings.Add(new CommandBinding(DataGridLocking, this.DataGridLocking_Executed, this.DataGridLocking_CanExecute));
        }

        public static bool GetIsLocked(DependencyObject d)
        {
            return (bool)d.GetValue(Torritix_DataGrid.IsLockedProperty);
        }

        public static void SetIsLocked(DependencyObject d, bool value)
        {
            d.SetValue(Torritix_DataGrid.IsLockedProperty, value);
        }

        public static object GetSubheaderContent(DependencyObject d)
        {
            return d.GetValue(Torritix_DataGrid.SubheaderContentProperty);
        }

        public static void SetSubheaderContent(DependencyObject d, object value)
        {
            d.SetValue(Torritix_DataGrid.SubheaderContentProperty, value);
        }

        [System.ComponentModel.Category("Common Properties")]
        public object Header
        {
            get
            {
                return this.GetValue(Torritix_DataGrid.HeaderProperty);
            }

            set
            {
                this.SetValue(Torritix_DataGrid.HeaderProperty, value);
            }
        }

        [System.ComponentModel.Description("You can add Buttons to the bottom of the grid by clicking the '...' button")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Category("Common Properties")]
        public ObservableCollection<Torritix_Button> Buttons
        {
            get
            {
                return (ObservableCollection<Torritix_Button>)this.GetValue(Torritix_DataGrid.ButtonsProperty);
            }

            set
            {
                this.SetValue(Torritix_DataGrid.ButtonsProperty, value);
            }
        }

        [System.ComponentModel.Category("Common Properties")]
        public ImageSource Icon
        {
            get { return (ImageSource)this.GetValue(Torritix_DataGrid.IconProperty); }
            set { this.SetValue(Torritix_DataGrid.IconProperty, value); }
        }

        [System.ComponentModel.Category("Common Properties")]
        public bool IsExpandable
        {
            get { return (bool)this.GetValue(Torritix_DataGrid.IsExpandableProperty); }
            set { this.SetValue(Torritix_DataGrid.IsExpandableProperty, value); }
        }

        /// <summary>
        /// Acts only on non-null values: it first scrolls the item into view and then selects it.
        /// Setting null leaves the scroll position and the selection as they are. Because WPF calls
        /// this only when the value changes, setting the same item a second time does not scroll
        /// back to it.
        /// </summary>
        private static void OnScrollToRowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                Torritix_DataGrid dataGrid = (Torritix_DataGrid)d;
                dataGrid.ScrollIntoView(e.NewValue);
                dataGrid.SelectedItem = e.NewValue;
            }
        }

        public object ScrollToRow
        {
            get
            {
                return this.GetValue(Torritix_DataGrid.ScrollToRowProperty);
            }
            set
            {
                this.SetValue(Torritix_DataGrid.ScrollToRowProperty, value);
            }
        }

        static Torritix_DataGrid()
        {
            Torritix_DataGrid.DataGridLocking = new RoutedCommand();
            Torritix_DataGrid.IsLockedProperty = DependencyProperty.RegisterAttached("IsLocked", typeof(bool), typeof(Torritix_DataGrid), new FrameworkPropertyMetadata(false));
            Torritix_DataGrid.SubheaderContentProperty = DependencyProperty.RegisterAttached("SubheaderContent", typeof(object), typeof(Torritix_DataGrid), new FrameworkPropertyMetadata(null));
            // The default Header is the literal string "Header".
            Torritix_DataGrid.HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(Torritix_DataGrid), new FrameworkPropertyMetadata("Header"));
            // No metadata, so the default is null; the instance constructor supplies the
            // collection.
            Torritix_DataGrid.ButtonsProperty = DependencyProperty.Register("Buttons", typeof(ObservableCollection<Torritix_Button>), typeof(Torritix_DataGrid));
            Torritix_DataGrid.IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(Torritix_DataGrid), new FrameworkPropertyMetadata(null));
            Torritix_DataGrid.IsExpandableProperty = DependencyProperty.Register("IsExpandable", typeof(bool), typeof(Torritix_DataGrid), new FrameworkPropertyMetadata(false));      
            Torritix_DataGrid.ScrollToRowProperty = DependencyProperty.Register("ScrollToRow", typeof(object), typeof(Torritix_DataGrid), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnScrollToRowChanged)));
            // Points the default style key at this type, so the grid uses the theme style keyed to
            // Torritix_DataGrid and not DataGrid's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_DataGrid), new FrameworkPropertyMetadata(typeof(Torritix_DataGrid)));
        }

        /// <summary>
        /// Eventhandler for a click on the 'Lock/Unlock' context menu item
        /// </summary>
        private void DataGridLocking_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Moves the column across the frozen boundary, then adjusts FrozenColumnCount after
            // the move so the IsLocked resync sees the final order. For example, with columns
            // A,B,C,D and 2 frozen, locking C gives A,B,C,D with 3 frozen, and unlocking A gives
            // B,A,C,D with 1 frozen.
            int columnIndex = (int)e.Parameter;
            DataGridColumn column = this.Columns[columnIndex];
            // The column is removed first, so both insert indexes below refer to the shortened
            // list.
            this.Columns.RemoveAt(columnIndex);

            // Index at or past the boundary means lock, anything below means unlock. In the unlock
            // case only FrozenColumnCount-1 frozen columns remain after the removal, so inserting
            // at that index places the column right after them. Locking the last unfrozen column
            // also reorders: with A,B,C,D and 2 frozen, locking D gives A,B,D,C with 3 frozen.
            if (columnIndex >= FrozenColumnCount)
            {
                // Insert before the first unfrozen column
                this.Columns.Insert(FrozenColumnCount, column);
                FrozenColumnCount++;
            }
            else
            {
                // Insert as the last frozen column
                this.Columns.Insert(FrozenColumnCount - 1, column);
                FrozenColumnCount--;
            }

            // Marking the event handled stops the command from routing on to ancestors.
            e.Handled = true;
        }

        private void DataGridLocking_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command is always enabled, whatever index it is given.
            e.CanExecute = true;
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // Only a change of FrozenColumnCount triggers this resync. Columns added or reordered
            // without that change keep their old IsLocked value, which defaults to false.
            if (e.Property == Torritix_DataGrid.FrozenColumnCountProperty)
            {
               // Every column is rewritten, not just the one that crossed the boundary, so
               // IsLocked always matches the current count.
               for (int i = 0; i < this.Columns.Count; i++)
                {
                    if (i < this.FrozenColumnCount)
                    {
                        Torritix_DataGrid.SetIsLocked(this.Columns[i], true);
                    }
                    else
                    {
                        Torritix_DataGrid.SetIsLocked(this.Columns[i], false);
                    }
                }
            }
        }
    }
}
