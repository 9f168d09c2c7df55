namespace ControlLibrary.Primitives
{
    #region Using Directives

    using System;
    using System.Windows;
    using System.Windows.Media;

    #endregion Using Directives

    /// <summary>
    /// A rounded rectangle that a Renderer draws itself: the shape is never measured or arranged,
    /// it is told the space it has through AvailableSize and SizeHasChanged.
    /// </summary>
    public class RectangularShape : FrameworkElement
    {
        #region Fields

        /// <summary>
        /// Every property registered here recomputes the layout and raises PropertiesChanged.
        /// Margin is not among them, so a Margin change takes effect only at the next
        /// SizeHasChanged.
        /// </summary>
        public static readonly DependencyProperty FillProperty =
            DependencyProperty.Register("Fill", typeof(Brush), typeof(RectangularShape),
            new PropertyMetadata(null, OnPropertiesChanged));

        public static readonly DependencyProperty StrokeProperty =
            DependencyProperty.Register("Stroke", typeof(Brush), typeof(RectangularShape),
            new PropertyMetadata(null, OnPropertiesChanged));

        public static readonly DependencyProperty StrokeThicknessProperty =
            DependencyProperty.Register("StrokeThickness", typeof(double), typeof(RectangularShape),
            new PropertyMetadata(1d, OnPropertiesChanged));

        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(RectangularShape),
            new PropertyMetadata(new CornerRadius(), OnPropertiesChanged));

        #endregion Fields

        #region Events

        /// <summary>
        /// Raised after any of the shape's own properties changes, so its Renderer redraws.
        /// </summary>
        public event EventHandler PropertiesChanged;

        #endregion Events

        #region Public Properties

        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// The space the Renderer gives the shape; read by SizeHasChanged.
        /// </summary>
        public Size AvailableSize { get; set; }

        /// <summary>
        /// AvailableSize less the Margin, inset by half the stroke so that the stroke stays inside.
        /// </summary>
        public Rect RenderRect { get; private set; }

        /// <summary>
        /// The rounded rectangle over RenderRect, each corner with its own radius.
        /// </summary>
        public Geometry Geometry { get; private set; }

        /// <summary>
        /// Null when Stroke is null; rebuilt on each SizeHasChanged.
        /// </summary>
        public Pen StrokePen { get; private set; }

        public Brush FillInternal
        {
            get { return this.Fill; }
        }

        /// <summary>
        /// True when all four corner radii are equal, including all zero.
        /// </summary>
        public bool IsSimple
        {
            get
            {
                var r = this.CornerRadius;
                return r.TopLeft == r.TopRight && r.TopLeft == r.BottomRight && r.TopLeft == r.BottomLeft;
            }
        }

        /// <summary>
        /// False once the margin and stroke leave no area. For example, width 10 with Margin 4 on
        /// each side and StrokeThickness 2 gives 10 - 8 - 2 = 0.
        /// </summary>
        public bool ShouldDisplay
        {
            get { return this.Visibility == Visibility.Visible && this.RenderRect.Width > 0 && this.RenderRect.Height > 0; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Must be called after AvailableSize changes, because setting that property alone
        /// recomputes nothing. Example: size 100×50, Margin 5, StrokeThickness 2 gives RenderRect
        /// (6, 6, 88, 38).
        /// </summary>
        public void SizeHasChanged()
        {
            var margin = this.Margin;
            var thickness = this.StrokeThickness;
            // Clamped at zero because Rect rejects a negative size, so a space that is too small
            // gives an empty rect.
            var width = Math.Max(0, this.AvailableSize.Width - margin.Left - margin.Right - thickness);
            var height = Math.Max(0, this.AvailableSize.Height - margin.Top - margin.Bottom - thickness);
            this.RenderRect = new Rect(margin.Left + thickness / 2, margin.Top + thickness / 2, width, height);
            this.StrokePen = this.Stroke == null ? null : new Pen(this.Stroke, this.StrokeThickness);
            this.Geometry = CreateGeometry(this.RenderRect, this.CornerRadius);
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Also runs before AvailableSize is set, and the rect is then empty.
        /// </summary>
        private static void OnPropertiesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var shape = (RectangularShape)d;
            shape.SizeHasChanged();
            if (shape.PropertiesChanged != null)
                shape.PropertiesChanged(shape, EventArgs.Empty);
        }

        private static Geometry CreateGeometry(Rect rect, CornerRadius radius)
        {
            var geometry = new StreamGeometry();
            using (var context = geometry.Open())
            {
                // Filled and closed, so the last arc ends where the figure began.
                context.BeginFigure(new Point(rect.Left + radius.TopLeft, rect.Top), true, true);
                context.LineTo(new Point(rect.Right - radius.TopRight, rect.Top), true, false);
                Corner(context, new Point(rect.Right, rect.Top + radius.TopRight), radius.TopRight);
                context.LineTo(new Point(rect.Right, rect.Bottom - radius.BottomRight), true, false);
                Corner(context, new Point(rect.Right - radius.BottomRight, rect.Bottom), radius.BottomRight);
                context.LineTo(new Point(rect.Left + radius.BottomLeft, rect.Bottom), true, false);
                Corner(context, new Point(rect.Left, rect.Bottom - radius.BottomLeft), radius.BottomLeft);
                context.LineTo(new Point(rect.Left, rect.Top + radius.TopLeft), true, false);
                Corner(context, new Point(rect.Left + radius.TopLeft, rect.Top), radius.TopLeft);
            }
            // Frozen, so it cannot change; each change builds a new geometry.
            geometry.Freeze();
            return geometry;
        }

        private static void Corner(StreamGeometryContext context, Point end, double radius)
        {
            // Uses the small arc in the figure's clockwise direction, so each corner is a quarter
            // turn.
            context.ArcTo(end, new Size(radius, radius), 0, false, SweepDirection.Clockwise, true, false);
        }

        #endregion Private Methods
    }
}
