/*
 * Draws two parallel lines side by side, one in Line1 and one in Line2, running vertically down
 * the element's full height or horizontally across its full width. Every dependency property
 * registers the same OnPropertiesChanged callback. That callback rebuilds both pens through
 * UpdateProperties and then requests a re-render. OnRender only reads the cached pens and offset,
 * and the constructor builds the pens once so they match the defaults before any property is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Markup;
using System.ComponentModel.Design;

namespace ControlLibrary.Primitives
{
    public class Divider : FrameworkElement
    {
        public Brush Line1
        {
            get { return (Brush)GetValue(Line1Property); }
            set { SetValue(Line1Property, value); }
        }

        public Brush Line2
        {
            get { return (Brush)GetValue(Line2Property); }
            set { SetValue(Line2Property, value); }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("Common Properties")]
        public double LineThickness
        {
            get { return (double)GetValue(LineThicknessProperty); }
            set { SetValue(LineThicknessProperty, value); }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("Common Properties")]
        public PenLineCap EndLineCap
        {
            get { return (PenLineCap)GetValue(EndLineCapProperty); }
            set { SetValue(EndLineCapProperty, value); }
        }

        [Category("Common Properties")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public PenLineCap StartLineCap
        {
            get { return (PenLineCap)GetValue(StartLineCapProperty); }
            set { SetValue(StartLineCapProperty, value); }
        }

        [Category("Common Properties")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        [Category("Common Properties")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool IsDashedLine
        {
            get { return (bool)GetValue(IsDashedLineProperty); }
            set { SetValue(IsDashedLineProperty, value); }
        }

        [Category("Common Properties")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("Describes the length of alternating dashes and gaps. The values are in terms of multiples of the LineThickness. For example, an array of 1,2 specifies a dash of length (1 * LineThickness) followed by a gap of length (2 * LineThickness). \r\n\r\nNegative values in the array are interpreted as their absolute value. \r\n")]
        public string Dashes
        {
            get { return (string)GetValue(DashesProperty); }
            set { SetValue(DashesProperty, value); }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Category("Common Properties")]
        public double DashOffset
        {
            get { return (double)GetValue(DashOffsetProperty); }
            set { SetValue(DashOffsetProperty, value); }
        }


        public static readonly DependencyProperty Line1Property =
           DependencyProperty.Register("Line1", typeof(Brush), typeof(Divider),
               new PropertyMetadata(new SolidColorBrush(Color.FromArgb(255, 80, 80, 80)), OnPropertiesChanged));

        public static readonly DependencyProperty Line2Property =
           DependencyProperty.Register("Line2", typeof(Brush), typeof(Divider),
               new PropertyMetadata(new SolidColorBrush(Color.FromArgb(255, 255, 255, 255)), OnPropertiesChanged));

        public static readonly DependencyProperty LineThicknessProperty =
           DependencyProperty.Register("LineThickness", typeof(double), typeof(Divider),
               new PropertyMetadata(1d, OnPropertiesChanged));


        public static readonly DependencyProperty EndLineCapProperty =
           DependencyProperty.Register("EndLineCap", typeof(PenLineCap), typeof(Divider),
               new PropertyMetadata(PenLineCap.Flat, OnPropertiesChanged));

        public static readonly DependencyProperty StartLineCapProperty =
           DependencyProperty.Register("StartLineCap", typeof(PenLineCap), typeof(Divider),
               new PropertyMetadata(PenLineCap.Flat, OnPropertiesChanged));

        public static readonly DependencyProperty OrientationProperty =
           DependencyProperty.Register("Orientation", typeof(Orientation), typeof(Divider),
               new PropertyMetadata(Orientation.Vertical, OnPropertiesChanged));

        public static readonly DependencyProperty IsDashedLineProperty =
           DependencyProperty.Register("IsDashedLine", typeof(bool), typeof(Divider),
               new PropertyMetadata(false, OnPropertiesChanged));

        /// <summary>
        /// Used only when IsDashedLine is true: a zero-length dash followed by a gap of two
        /// LineThickness units, so the pattern repeats every 2 × LineThickness.
        /// </summary>
        public static readonly DependencyProperty DashesProperty =
           DependencyProperty.Register("Dashes", typeof(string), typeof(Divider),
               new PropertyMetadata("0,2", OnPropertiesChanged));

        /// <summary>
        /// Like the dash lengths, the offset is in multiples of LineThickness, so 0.5 shifts the
        /// pattern by half the thickness.
        /// </summary>
        public static readonly DependencyProperty DashOffsetProperty =
           DependencyProperty.Register("DashOffset", typeof(double), typeof(Divider),
               new PropertyMetadata(0.50D, OnPropertiesChanged));

        /// <summary>
        /// Both pens are replaced, not modified, by each UpdateProperties call; OnRender only reads
        /// them.
        /// </summary>
        private Pen _pen1 = new Pen();
        private Pen _pen2 = new Pen();
        /// <summary>
        /// Pen1 is centred at -_slip and pen2 at +_slip from the element's zero edge. With
        /// thickness 1 and slip 0.5, pen1 covers -1 to 0 and pen2 covers 0 to 1, so the first line
        /// is drawn just outside the element's bounds.
        /// </summary>
        private double _slip = 0.5;

        public Divider()
            : base()
        {
            // Without this call the pens would stay brushless new Pens until some property
            // changed, and nothing would be drawn.
            UpdateProperties();
        }


        /// <summary>
        /// The lines use ActualHeight or ActualWidth from layout, so before layout, or at zero
        /// size, they have zero length. Pen2 is drawn after pen1 and covers it wherever they
        /// overlap.
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (this.Orientation == Orientation.Vertical)
            {
                drawingContext.DrawLine(_pen1, new Point(-1 * _slip, 0), new Point(-1 * _slip, ActualHeight));
                drawingContext.DrawLine(_pen2, new Point(_slip, 0), new Point(_slip, ActualHeight));
            }
            else
            {
                drawingContext.DrawLine(_pen1, new Point(0, -1 * _slip), new Point(ActualWidth, -1 * _slip));
                drawingContext.DrawLine(_pen2, new Point(0, _slip), new Point(ActualWidth, _slip));
            }

        }

        /// <summary>
        /// The cast is unchecked because this callback is registered only on Divider properties.
        /// UpdateProperties must run before InvalidateVisual so the next OnRender sees the new
        /// pens.
        /// </summary>
        private static void OnPropertiesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Divider divider = (Divider)d;
            divider.UpdateProperties();
            divider.InvalidateVisual();
        }

        private void UpdateProperties()
        {
            List<double> dashes = new List<double>();
            // Dashes are read only for a dashed line, and in the invariant culture, as in "4.5,2".
            string[] list = this.IsDashedLine == true ? this.Dashes.Split(',') : new string[0];

            foreach (string dash in list)
            {
                dashes.Add(Convert.ToDouble(dash, System.Globalization.CultureInfo.InvariantCulture));
            }

            // Building new pens each time ensures that brush, thickness and caps always reflect
            // the current property values together.
            _pen1 = new Pen(this.Line1, this.LineThickness);
            _pen2 = new Pen(this.Line2, this.LineThickness);

            _pen1.EndLineCap = this.EndLineCap;
            _pen2.EndLineCap = this.EndLineCap;

            _pen1.StartLineCap = this.StartLineCap;
            _pen2.StartLineCap = this.StartLineCap;

            // True for 0, 2, 4 and so on; a fractional thickness such as 1.5 leaves a remainder of
            // 1.5 and gets 0.5.
            if (this.LineThickness % 2 == 0)
            {
                _slip = 0;
            }
            else
            {
                _slip = 0.5;
            }
            // When the line is not dashed, the fresh pens keep their default solid style and the
            // empty dash list goes unused.
            if (this.IsDashedLine == true)
            {
                // Both pens get the same pattern and offset, so the dashes of the two lines stay
                // aligned.
                _pen1.DashStyle = new DashStyle(dashes, DashOffset);
                _pen2.DashStyle = new DashStyle(dashes, DashOffset);
            }
        }
    }
}
