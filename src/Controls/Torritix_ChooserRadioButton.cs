/*
 * A RadioButton that adds an untyped Header dependency property, defaulting to null, and sets
 * DefaultStyleKey to its own type, so WPF looks up a theme style keyed by this class instead of
 * the RadioButton style.
 */
namespace ControlLibrary.Controls
{
    using System.Windows;
    using System.Windows.Controls;


    public class Torritix_ChooserRadioButton : RadioButton
    { 
        public static readonly DependencyProperty HeaderProperty;

        static Torritix_ChooserRadioButton()
        {
            HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(Torritix_ChooserRadioButton),new FrameworkPropertyMetadata(null));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_ChooserRadioButton), new FrameworkPropertyMetadata(typeof(Torritix_ChooserRadioButton)));
        }

        public object Header 
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
    }
}
