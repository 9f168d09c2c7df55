/*
 * A TextBox subclass with a Header and a TextHasFocus flag, driven by two routed commands that
 * each instance binds in its constructor. ResetCommand clears the text. HasFocusCommand sets
 * TextHasFocus and subscribes to the application main window's PreviewMouseDown; that handler
 * clears the flag, focuses the box and unsubscribes, so the flag stays true until the next mouse
 * press anywhere in the main window. Both commands can always execute.
 */
namespace ControlLibrary.Controls
{
    #region Using Directives

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    #endregion Using Directives

    public class Torritix_AutoCompleteTextBox : System.Windows.Controls.TextBox
    {
        #region Fields

        /// <summary>
        /// The commands are static and shared, but each instance adds its own CommandBindings, so a
        /// command routed to a given box runs that box's handlers.
        /// </summary>
        public static readonly RoutedCommand ResetCommand = new RoutedCommand();
        public static readonly RoutedCommand HasFocusCommand = new RoutedCommand();

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(Torritix_AutoCompleteTextBox),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Not tied to keyboard focus: only HasFocus_Executed sets it and only a later press in the
        /// main window clears it.
        /// </summary>
        public static readonly DependencyProperty TextHasFocusProperty =
            DependencyProperty.Register("TextHasFocus", typeof(bool), typeof(Torritix_AutoCompleteTextBox), new FrameworkPropertyMetadata(false));

        #endregion Fields

        #region Constructor

        static Torritix_AutoCompleteTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_AutoCompleteTextBox), new FrameworkPropertyMetadata(typeof(Torritix_AutoCompleteTextBox)));
        }

        public Torritix_AutoCompleteTextBox()
        {
            this.CommandBindings.Add(new CommandBinding(Torritix_AutoCompleteTextBox.ResetCommand, Reset_Executed, Reset_CanExecute));
            this.CommandBindings.Add(new CommandBinding(Torritix_AutoCompleteTextBox.HasFocusCommand, HasFocus_Executed, HasFocus_CanExecute));
        }

        #endregion Constructor

        #region Private Methods

        private void Reset_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void Reset_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.Text = null;
            // Marking the command handled stops it routing on to enclosing elements.
            e.Handled = true;
        }

        private void HasFocus_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void HasFocus_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            this.TextHasFocus = true;

            // Application.Current.MainWindow must be set when the command runs; the subscription
            // lasts until the next press in that window.
            Application.Current.MainWindow.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(MainWindow_PreviewMouseDown);
            e.Handled = true;
        }

        private void MainWindow_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            TextHasFocus = false;
            // Moves keyboard focus back to this box during the tunnelling phase of the press.
            this.Focus();
            // A new delegate built from the same method and instance compares equal to the one
            // added in HasFocus_Executed, so this removes that subscription.
            Application.Current.MainWindow.PreviewMouseDown -= new System.Windows.Input.MouseButtonEventHandler(MainWindow_PreviewMouseDown);
        }
        #endregion Private Methods

        #region Public Properties
        /// <summary>
        /// Gets or sets the header content for this AutoComplete
        /// </summary>
        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public bool TextHasFocus
        {
            get { return (bool)GetValue(TextHasFocusProperty); }
            set { SetValue(TextHasFocusProperty, value); }
        }
        #endregion Public Properties
    }
}
