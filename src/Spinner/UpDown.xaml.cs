/*
 * An integer spinner user control built around a text element named ValueCol set up by
 * InitializeComponent. Typed input is filtered per keystroke against a signed integer pattern, and
 * each text change is parsed, clamped to the Minimum to Maximum range, stored in Value and
 * announced through ValueChanged. Both the Value setter and the Value property-changed callback
 * write the number back into ValueCol.Text, with 0 to 9 shown with a leading zero. The Up and Down
 * handlers step Value by Increment only while it is below Maximum or above Minimum, and each
 * raises its own routed event.
 */
namespace ControlLibrary.Spinner
{
    #region Using Directives

    using System;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    #endregion Using Directives

    public partial class UpDown : UserControl
    {
        #region Fields

        /// <summary>
        /// Defaults are Maximum 100, Increment 1, Minimum 0, IsReadOnly true and Value 0; only
        /// Value has a change callback.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(Int32), typeof(UpDown), new UIPropertyMetadata(100));
        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register("Increment", typeof(Int32), typeof(UpDown), new UIPropertyMetadata(1));
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(Int32), typeof(UpDown), new UIPropertyMetadata(0));
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(Boolean), typeof(UpDown), new UIPropertyMetadata(true));
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(Int32), typeof(UpDown), new PropertyMetadata(0, PropertyChanged));

        // Declare custom event for ValueChanged.
        private static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UpDown));
        
        // Declare custom event for IncreaseClicked.
        private static readonly RoutedEvent IncreaseClickedEvent = EventManager.RegisterRoutedEvent("IncreaseClicked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UpDown));
        
        // Declare custom event for DecreasedClicked.
        private static readonly RoutedEvent DecreasedClickedEvent = EventManager.RegisterRoutedEvent("DecreasedClicked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UpDown));
        
        /// <summary>
        /// Matches an optional minus sign followed by one or more digits across the whole text, so
        /// "-12" passes while "", "-" and "1.5" fail.
        /// </summary>
        private readonly Regex _numMatch = new Regex("^-?[0-9]+$");

        #endregion Fields

        #region Constructor

        public UpDown()
        {
            this.InitializeComponent();
            // The change callback runs only when Value changes, so the default 0 never reaches it
            // and the text is set here.
            this.ValueCol.Text = "0";
        }

        #endregion Constructor

        #region Private Methods

        private void ResetText(TextBox tb)
        {
            // Falls back to Minimum when it is above 0 and otherwise to "0"; Minimum 5 gives "5",
            // Minimum -3 gives "0".
            tb.Text = 0 < this.Minimum ? this.Minimum.ToString() : "0";
            // Selecting everything lets the next keystroke replace the reset text.
            tb.SelectAll();
        }

        private void value_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var tb = (TextBox)sender;
            // Builds the text as it would read after the insertion; with "12" and the caret at 0,
            // typing "-" gives "-12" and is accepted, while typing "a" at caret 1 gives "1a2" and
            // is blocked.
            var fut = tb.Text.Insert(tb.CaretIndex, e.Text);
            e.Handled = !this._numMatch.IsMatch(fut);
        }
        #endregion Private Methods

        #region Public Properties

        public int Maximum
        {
            get
            {
                return (int)this.GetValue(UpDown.MaximumProperty);
            }

            set
            {
                this.SetValue(UpDown.MaximumProperty, value);
            }
        }

        public int Increment
        {
            get
            {
                return (int)this.GetValue(UpDown.IncrementProperty);
            }

            set
            {
                this.SetValue(UpDown.IncrementProperty, value);
            }
        }

        public int Minimum
        {
            get
            {
                return (int)this.GetValue(UpDown.MinimumProperty);
            }

            set
            {
                this.SetValue(UpDown.MinimumProperty, value);
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return (bool)this.GetValue(UpDown.IsReadOnlyProperty);
            }

            set
            {
                this.SetValue(UpDown.IsReadOnlyProperty, value);
            }
        }

        public int Value
        {
            get
            {
                return (int)this.GetValue(UpDown.ValueProperty);
            }

            set
            {
                // For 0 the text becomes "00", which parses back to 0, so the stored value stays
                // 0.
                if (value == 0)
                {
                    this.ValueCol.Text = "0" + value.ToString();
                    value = Int32.Parse(this.ValueCol.Text);
                }
                else
                {
                    this.ValueCol.Text = value.ToString();
                }
                // Bindings and direct SetValue calls skip this wrapper, so for them only
                // PropertyChanged updates the text.
                this.SetValue(UpDown.ValueProperty, value);
            }
        }

        private static void PropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e)
        {
            // Any change of Value rewrites the text, so 7 becomes "07" however it was set.
            var upDown = target as UpDown;
            // Values from 0 to 9 get a leading "0", so 7 shows as "07", 12 as "12" and -5 as "-5".
            var value = Convert.ToInt32(e.NewValue);
            if (0 <= value && value < 10)
            {
                upDown.ValueCol.Text = "0" + e.NewValue;
            }
            else
            {
                upDown.ValueCol.Text = e.NewValue.ToString();
            }
        }

        #endregion Public Properties

        #region Events
        /// <summary>
        /// For ValueChanged
        /// </summary>
        public event RoutedEventHandler ValueChanged
        {
            add
            {
                this.AddHandler(UpDown.ValueChangedEvent, value);
            }
            remove
            {
                this.RemoveHandler(UpDown.ValueChangedEvent, value);
            }
        }
        /// <summary>
        /// For Up_Click
        /// </summary>
        public event RoutedEventHandler IncreaseClicked
        {
            add
            {
                this.AddHandler(UpDown.IncreaseClickedEvent, value);
            }
            remove
            {
                this.RemoveHandler(UpDown.IncreaseClickedEvent, value);
            }
        }
        /// <summary>
        /// For Down_Click
        /// </summary>
        public event RoutedEventHandler DecreasedClicked
        {
            add
            {
                this.AddHandler(UpDown.DecreasedClickedEvent, value);
            }
            remove
            {
                this.RemoveHandler(UpDown.DecreasedClickedEvent, value);
            }
        }

        #endregion Events

        #region Protected Methods

        private void value_TextChanged(object sender, TextChangedEventArgs e)
        {
            var tb = (TextBox)sender;
            // Text that fails the pattern, such as an empty box, is replaced by ResetText before
            // it is parsed.
            if (!this._numMatch.IsMatch(tb.Text))
            {
                this.ResetText(tb);
            }
            // A digit string beyond the Int32 range still passes the pattern, and Convert.ToInt32
            // then throws an OverflowException.
            this.Value = Convert.ToInt32(tb.Text);
            // Clamping goes back through the Value setter, so with Maximum 100 typing "150" leaves
            // Value and the text at 100.
            if (this.Value < this.Minimum)
            {
                this.Value = this.Minimum;
            }
            if (this.Value > this.Maximum)
            {
                this.Value = this.Maximum;
            }
            // ValueChanged is raised on every text change, even when the parsed value is
            // unchanged.
            this.RaiseEvent(new RoutedEventArgs(UpDown.ValueChangedEvent));
        }

        private void Up_Click(object sender, RoutedEventArgs e)
        {
            // At Maximum the click does nothing and IncreaseClicked is not raised.
            if (this.Value < this.Maximum)
            {
                this.Value += this.Increment;
                this.RaiseEvent(new RoutedEventArgs(UpDown.IncreaseClickedEvent));
            }
        }

        private void Down_Click(object sender, RoutedEventArgs e)
        {
            // At Minimum the click does nothing and DecreasedClicked is not raised.
            if (this.Value > this.Minimum)
            {
                this.Value -= this.Increment;
                this.RaiseEvent(new RoutedEventArgs(UpDown.DecreasedClickedEvent));
            }
        }

        #endregion Protected Methods
    }
}
