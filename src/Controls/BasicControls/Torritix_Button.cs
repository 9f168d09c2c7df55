/*
 * A WPF button that looks up its default style by its own type and ties IsEmphasized to IsDefault.
 * The static constructor replaces IsDefault's metadata with a callback that copies each new
 * IsDefault value into IsEmphasized. IsEmphasized can still be set directly, but any later change
 * to IsDefault overwrites it.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace ControlLibrary.Controls.BasicControls
{
    public class Torritix_Button : Button
    {
        public static readonly DependencyProperty IsEmphasizedProperty = DependencyProperty.Register("IsEmphasized", typeof(bool), typeof(Torritix_Button), new FrameworkPropertyMetadata(false));

        static Torritix_Button()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_Button),
                new FrameworkPropertyMetadata(typeof(Torritix_Button)));

            // The metadata keeps false as the default, so a button is not emphasized until
            // IsDefault becomes true.
            IsDefaultProperty.OverrideMetadata(typeof(Torritix_Button), new FrameworkPropertyMetadata(false,
                OnIsDefaultButtonChanged));
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("Common Properties")]
        [Description("This property makes the button orange to show the emphasised state")]
        public bool IsEmphasized
        {
            get { return (bool)GetValue(IsEmphasizedProperty); }
            set { SetValue(IsEmphasizedProperty, value); }
        }


        private static void OnIsDefaultButtonChanged(DependencyObject instance, DependencyPropertyChangedEventArgs args)
        {
            Torritix_Button button = instance as Torritix_Button;

            if (button != null)
            {
                if ((bool)args.NewValue)
                {
                    button.IsEmphasized = true;
                }
                else
                {
                    button.IsEmphasized = false;
                }
            }
        }
    }
}
