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
        /// A TimeValue change parses the new text. An HourValue or MinuteValue change resets both
        /// spinners to zero, whatever the new value is.
        /// </summary>
        private static void SetTimeValueStatic(DependencyObject D, DependencyPropertyChangedEventArgs E)
        {
            if (E.Property == TimeValueProperty)
                ((D as Torritix_TimeCtrl)).SetTime(E.NewValue as string);
            else
                ((D as Torritix_TimeCtrl)).SetTime();
        }

        /// <summary>
        /// Splits at the first colon, so "9:05" sets hour 9 and minute 5.
        /// </summary>
        private void SetTime(string NewTime)
        {
            // Null or colon-free text leaves both spinners unchanged.
            if (NewTime != null && NewTime.Contains(':'))
            {
                // A non-numeric or empty part, as in "12:", makes Convert.ToInt32 throw.
                uiHrCol.Value = System.Convert.ToInt32(NewTime.Substring(0, NewTime.IndexOf(':')));
                uiMinCol.Value = System.Convert.ToInt32(NewTime.Substring(NewTime.IndexOf(':') + 1));
            }
        }

        private void SetTime()
        {
            uiHrCol.Value = 0; 
            uiMinCol.Value = 0;
        }

        public Torritix_TimeCtrl()
        {
            InitializeComponent();
        }
    }
}
