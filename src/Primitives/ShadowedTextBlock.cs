/*
 * Draws its Text twice: first in the Shadow brush, shifted by ShadowXOffset and ShadowYOffset,
 * then in Foreground at the origin, so the main text lies on top. The font family, style, weight,
 * stretch and size come from the inherited Control properties. A change to any of the four
 * properties registered here only calls InvalidateVisual. Each render then sets Width and Height
 * to the measured text size, which drives the element's layout size.
 */
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Markup;
using System.ComponentModel.Design;

namespace ControlLibrary.Primitives
{
    public class ShadowedTextBlock : Control
    {
        static ShadowedTextBlock()
        {
            // The dependency property fields are static readonly with no initializers, so they
            // must be assigned here, in the static constructor.
            TextProperty = DependencyProperty.Register("Text",
                typeof(string), typeof(ShadowedTextBlock), new PropertyMetadata("Shadowed Text",
                new PropertyChangedCallback(OnContentChanged)));
            ShadowProperty = DependencyProperty.Register("Shadow", typeof(SolidColorBrush),
                    typeof(ShadowedTextBlock), new PropertyMetadata(new SolidColorBrush(Color.FromArgb(175, 0, 0, 0)),
                    new PropertyChangedCallback(OnContentChanged)));
            ShadowXOffsetProperty = DependencyProperty.Register("ShadowXOffset",
                typeof(double), typeof(ShadowedTextBlock), new PropertyMetadata(2.0,
                new PropertyChangedCallback(OnContentChanged)));
            ShadowYOffsetProperty = DependencyProperty.Register("ShadowYOffset",
                typeof(double), typeof(ShadowedTextBlock), new PropertyMetadata(2.0,
                new PropertyChangedCallback(OnContentChanged)));

            // With a null style key, no theme style is looked up for this type; the control's look
            // comes only from OnRender.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ShadowedTextBlock), new FrameworkPropertyMetadata(null));
        }

        public static readonly DependencyProperty TextProperty;
        public static readonly DependencyProperty ShadowProperty;
        public static readonly DependencyProperty ShadowXOffsetProperty;
        public static readonly DependencyProperty ShadowYOffsetProperty;
        
        [Category("Common Properties")]
        [Description("The Text that you want displayed.")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }


        public SolidColorBrush Shadow
        {
            get { return (SolidColorBrush)GetValue(ShadowProperty); }
            set { SetValue(ShadowProperty, value); }
        }

        [Description("The horizontal offset of the shadow")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("Common Properties")]
        public double ShadowXOffset
        {
            get { return (double)GetValue(ShadowXOffsetProperty); }
            set { SetValue(ShadowXOffsetProperty, value); }
        }

        [Description("The vertical offset of the shadow.")]
        [Category("Common Properties")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public double ShadowYOffset
        {
            get { return (double)GetValue(ShadowYOffsetProperty); }
            set { SetValue(ShadowYOffsetProperty, value); }
        }

        protected override void OnRender(DrawingContext dc)
        {
            // A null Text draws nothing and leaves Width and Height as they were; an empty string
            // still goes through and measures as empty text.
            if (Text == null) return;

            Typeface typeface = new Typeface
                (FontFamily, FontStyle, FontWeight, FontStretch);

            // CultureInfo("") is the invariant culture. The two FormattedText objects differ only
            // in brush, so the shadow has exactly the same shape as the main text.
            FormattedText ft = new FormattedText(Text,
                            new System.Globalization.CultureInfo(""),
                            FlowDirection.LeftToRight,
                            typeface, this.FontSize, Foreground);

            FormattedText ft1 = new FormattedText(Text,
                            new System.Globalization.CultureInfo(""),
                            FlowDirection.LeftToRight,
                            typeface, this.FontSize, Shadow);



            // The shadow is drawn first so the main text paints over it. Positive offsets move the
            // shadow right and down, by 2 and 2 with the defaults.
            dc.DrawText(ft1, new Point(ShadowXOffset, ShadowYOffset));
            dc.DrawText(ft, new Point(0, 0));


            // Width and Height are set from the main text only, so with the default offsets the
            // shadow's last 2 units on the right and bottom lie beyond that size.
            this.Width = ft.Width;
            this.Height = ft.Height;

            this.Focusable = false;
        }

        private static void OnContentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ShadowedTextBlock st = (ShadowedTextBlock)d;

            st.InvalidateVisual();
        }
    }
}
