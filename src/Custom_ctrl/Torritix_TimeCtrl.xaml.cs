using System.Linq;
using System.Windows;
using System.Windows.Controls;


namespace ControlLibrary.Custom_ctrl
{
    /// <summary>
    /// Interaction logic for Torritix_TimeCtrl.xaml
    /// </summary>
    public partial class Torritix_TimeCtrl : UserControl
    {
        public static readonly DependencyProperty TimeValueProperty = DependencyProperty.Register("TimeValue", typeof(string),
                typeof(Torritix_TimeCtrl), new UIPropertyMetadata(new PropertyChangedCallback(SetTimeValueStatic)));

        public string TimeValue
        {
            get { return (string)GetValue(TimeValueProperty); }
            set { SetValue(TimeValueProperty, value); }
        }

        public static readonly DependencyProperty HourValueProperty = DependencyProperty.Register("HourValue", typeof(string),
                typeof(Torritix_TimeCtrl), new UIPropertyMetadata(new PropertyChangedCallback(SetTimeValueStatic)));

        public string HourValue
        {
            get { return (string)GetValue(HourValueProperty); }
            set { SetValue(HourValueProperty, value); }
        }

        public static readonly DependencyProperty MinuteValueProperty = DependencyProperty.Register("MinuteValue", typeof(string),
                typeof(Torritix_TimeCtrl), new UIPropertyMetadata(new PropertyChangedCallback(SetTimeValueStatic)));

        public string MinuteValue
        {
            get { return (string)GetValue(MinuteValueProperty); }
            set { SetValue(MinuteValueProperty, value); }
        }


        /// <summary>
        /// A TimeValue change parses the new text. An HourValue or MinuteValue change sets the
        /// spinners from HourValue and MinuteValue; one that is unset leaves its spinner as it is.
        /// </summary>
        private static void SetTimeValueStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var timeCtrl = d as Torritix_TimeCtrl;
            if (e.Property == TimeValueProperty)
                timeCtrl.SetTime(e.NewValue as string);
            else
                timeCtrl.SetTime(timeCtrl.HourValue + ":" + timeCtrl.MinuteValue);
        }

        /// <summary>
        /// Splits at the colons, so "9:05" and "9:05:30" set hour 9 and minute 5; seconds are ignored.
        /// </summary>
        private void SetTime(string newTime)
        {
            // Null or colon-free text leaves both spinners unchanged.
            if (newTime != null && newTime.Contains(':'))
            {
                // A non-numeric or empty part, as in "12:", leaves its spinner unchanged.
                var parts = newTime.Split(':');
                int part;
                if (int.TryParse(parts[0], out part))
                    uiHrCol.Value = part;
                if (int.TryParse(parts[1], out part))
                    uiMinCol.Value = part;
            }
        }

        public Torritix_TimeCtrl()
        {
            InitializeComponent();
        }
    }
}
