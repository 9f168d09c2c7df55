/*
 * A Button subclass that carries hover and pressed brushes and an icon as dependency properties
 * for its default style, which the static constructor keys to this type. Changing either brush
 * invalidates the button's rendering so the new color shows.
 */
namespace ControlLibrary.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public class Torritix_TaskbarButton : Button
    {
        public static readonly DependencyProperty HoverColorProperty;
        public static readonly DependencyProperty PressedColorProperty;
        public static readonly DependencyProperty IconProperty;

        public Brush HoverColor
        {
            get { return (Brush)this.GetValue(HoverColorProperty); }
            set { this.SetValue(HoverColorProperty, value); }
        }

        public Brush PressedColor
        {
            get { return (Brush)this.GetValue(PressedColorProperty); }
            set { this.SetValue(PressedColorProperty, value); }
        }

        public ImageSource Icon
        {
            get { return (ImageSource)this.GetValue(IconProperty); }
            set { this.SetValue(IconProperty, value); }
        }

        static Torritix_TaskbarButton()
        {
            // Both brushes default to white at alpha 50 of 255, roughly 20 percent opacity, and
            // each default instance is shared by every button that does not set its own.
            HoverColorProperty = DependencyProperty.Register("HoverColor", typeof(Brush), typeof(Torritix_TaskbarButton), new PropertyMetadata(new SolidColorBrush(Color.FromArgb(50, 255, 255, 255)), new PropertyChangedCallback(OnPropertiesChanged)));
            PressedColorProperty = DependencyProperty.Register("PressedColor", typeof(Brush), typeof(Torritix_TaskbarButton), new PropertyMetadata(new SolidColorBrush(Color.FromArgb(50, 255, 255, 255)), new PropertyChangedCallback(OnPropertiesChanged)));
            // The icon has no change callback, so setting it does not call InvalidateVisual.
            IconProperty = DependencyProperty.Register("Icon", typeof(ImageSource), typeof(Torritix_TaskbarButton));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_TaskbarButton), new FrameworkPropertyMetadata(typeof(Torritix_TaskbarButton)));
        }

        /// <summary>
        /// This callback is registered only on this type's brush properties, so d is always a
        /// Torritix_TaskbarButton; InvalidateVisual queues a new render pass.
        /// </summary>
        private static void OnPropertiesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as UIElement).InvalidateVisual();
        }
    }
}
