/*
 * A Panel that draws its RectangularShape children itself in OnRender, using each shape's fill,
 * pen and either a rounded rectangle or its geometry, while other children are measured and
 * arranged as ordinary elements. Measure sizes the panel to the largest non-shape child only;
 * arrange hands the final size to each shape through AvailableSize followed by SizeHasChanged and
 * stretches every other child over the whole area. Each shape's PropertiesChanged event is wired
 * to InvalidateVisual, so a changed shape triggers a redraw of the panel without a new layout
 * pass.
 */
namespace ControlLibrary.Primitives
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    #endregion Using Directives

    /// <summary>
    /// Renders multiple RectangularShape controls lightening fast.  Add RectangularShapes to this control.
    /// </summary>
    [Description("Renders multiple RectangularShape controls lightening fast.  Add RectangularShapes to this control.")]
    public class Renderer : Panel
    {
        #region Constructor
        public Renderer()
        {
            this.Focusable = false;
        }
        #endregion Constructor

        #region Protected Methods
        /// <summary>
        /// Shapes add nothing to the desired size, so a panel holding only shapes asks for 0 by 0
        /// and draws them in whatever size its parent gives.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            var desiredSize = new Size(0, 0);
            double width = 0;
            double height = 0;

            //account for all non RectangularShapes
            foreach (var child in this.Children)
            {
                if (child is RectangularShape)
                    continue;

                var element = (UIElement)child;
                // Measuring with infinite space makes each child report its natural size; children
                // of 100x20 and 40x60 give a desired size of 100x60.
                element.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));

                var childSize = element.DesiredSize;
                width = Math.Max(childSize.Width, width);
                height = Math.Max(childSize.Height, height);
            }

            desiredSize.Width = width;
            desiredSize.Height = height;

            return desiredSize;
        }
        protected override Size ArrangeOverride(Size arrangeSize)
        {
            // The base arrange returns the size it was given, so final equals arrangeSize.
            var final = base.ArrangeOverride(arrangeSize);
            foreach (var child in this.Children)
            {
                if (child is RectangularShape)
                {
                    ((RectangularShape)child).AvailableSize = final;
                    ((RectangularShape)child).SizeHasChanged();
                    continue;
                }
                var uiElementChild = (UIElement)child;
                // Every non-shape child gets the full rectangle at the origin, so such children
                // overlap one another.
                uiElementChild.Arrange(new Rect(0, 0, arrangeSize.Width, arrangeSize.Height));
            }
            return final;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var size = this.RenderSize;
            // Below 4 pixels in either dimension nothing is drawn; for example a 3x200 panel draws
            // no shapes.
            if (size.Width < 4 || this.RenderSize.Height < 4)
            {
                return;
            }

            // Shapes are drawn in Children order, so later ones paint over earlier ones; a panel's
            // own drawing lies beneath its child visuals.
            foreach (var child in this.Children)
            {
                if (child as RectangularShape == null)
                    continue;

                var shape = (RectangularShape)child;
                DrawShape(drawingContext, shape);
            }
        }

        private void DrawShape(DrawingContext drawingContext, RectangularShape shape)
        {
            if (!shape.ShouldDisplay)
                return;

            if (shape.IsSimple)
            {
                // Both corner radii come from CornerRadius.TopLeft, so this path draws the same
                // rounding at every corner; shapes that are not simple use their Geometry instead.
                drawingContext.DrawRoundedRectangle(shape.FillInternal, shape.StrokePen, shape.RenderRect, shape.CornerRadius.TopLeft, shape.CornerRadius.TopLeft);
                return;
            }

            drawingContext.DrawGeometry(shape.FillInternal, shape.StrokePen, shape.Geometry);
        }

        /// <summary>
        /// Only the rendering is invalidated, not measure or arrange.
        /// </summary>
        private void Shapes_Invalidated(object sender, EventArgs e)
        {
            this.InvalidateVisual();
        }

        /// <summary>
        /// This runs for every child added or removed. Unsubscribing before subscribing keeps
        /// shapes that are already present from collecting duplicate handlers; a removed shape is
        /// unsubscribed.
        /// </summary>
        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);

            foreach (var child in Children)
            {
                if (child is RectangularShape)
                {
                    ((RectangularShape)child).PropertiesChanged -= Shapes_Invalidated;
                    ((RectangularShape)child).PropertiesChanged += Shapes_Invalidated;
                }
            }

            // A removed shape no longer invalidates this renderer.
            if (visualRemoved is RectangularShape)
                ((RectangularShape)visualRemoved).PropertiesChanged -= Shapes_Invalidated;
        }

        #endregion Protected Methods
    }
}
