/*
 * A panel that shows one child at a time, picked by SelectedIndex, and animates each change
 * through a Transition that it adds as an extra child. A change first finishes any running switch,
 * then PlayTransition wraps the old and new children in ViewSwitcherChildContainer at their own
 * indexes and passes VisualBrushes of both views to the Transition while the containers are
 * hidden. On completion, Transition_TransitionCompleted unwraps both containers, hides the old
 * view, shows the new one and removes the Transition. Setting SelectedIndex to -1 hides the
 * current view with no animation. Every child is stacked and sized to the whole panel.
 */
namespace ControlLibrary.Primitives.ViewSwitcher
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;


    public class ViewSwitcher : System.Windows.Controls.Panel
    {

        #region Enums
        /// <summary>
        /// Read only when Transition is null at the first switch; the Transition it creates is
        /// kept, so changing AnimationType later has no effect unless Transition is cleared.
        /// </summary>
        public enum AnimationTypes { None, Crossfade, LeftRight, LeftRightFade };
        #endregion

        #region Fields
        /// <summary>
        /// Index shown before the last switch, or until the selection was cleared; the completion
        /// handler uses it to unwrap and hide that view.
        /// </summary>
        private int _prevIndex;
        #endregion

        #region Constructor
        // Constructor.
        public ViewSwitcher()
        {
        }
        #endregion

        #region Public Attributes

        /// <summary>
        /// Defaults to 0, so the first child counts as selected before any change;
        /// OnVisualChildrenChanged is what makes it visible.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex",
                                      typeof(int),
                                      typeof(ViewSwitcher),
                                      new FrameworkPropertyMetadata(0,
                                      new PropertyChangedCallback(OnSelectedIndexChanged)));

        [Category("Common Properties")]
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        public static readonly DependencyProperty AnimationTypeProperty =
            DependencyProperty.Register("AnimationType",
                                      typeof(AnimationTypes),
                                      typeof(ViewSwitcher),
                                      new FrameworkPropertyMetadata(AnimationTypes.None));

        [Category("Common Properties")]
        public AnimationTypes AnimationType
        {
            get { return (AnimationTypes)GetValue(AnimationTypeProperty); }
            set { SetValue(AnimationTypeProperty, value); }
        }

        public static readonly DependencyProperty TransitionProperty =
            DependencyProperty.Register("Transition",
                                      typeof(Transition),
                                      typeof(ViewSwitcher),
                                new FrameworkPropertyMetadata(new PropertyChangedCallback(OnTransitionChanged)));

        public Transition Transition
        {
            get { return (Transition)GetValue(TransitionProperty); }
            set { SetValue(TransitionProperty, value); }
        }

        protected static void OnTransitionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ViewSwitcher instance = d as ViewSwitcher;
            if (instance != null)
            {
                // Moves the completion subscription from the old Transition to the new one; this
                // also runs when PlayTransition assigns an automatically created Transition.
                instance.ConfigureTransitionCompletedEvent((Transition)e.OldValue);
            }
        }

        private void ConfigureTransitionCompletedEvent(Transition prevTrans)
        {
            if (prevTrans != null)
                prevTrans.TransitionCompleted -= Transition_TransitionCompleted;
            if (this.Transition != null)
                this.Transition.TransitionCompleted += Transition_TransitionCompleted;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Every change goes through Transition_TransitionCompleted first; that handler only
        /// unwraps children that are still containers, so calling it when no switch is running does
        /// nothing.
        /// </summary>
        protected static void OnSelectedIndexChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ViewSwitcher instance = d as ViewSwitcher;

            if (instance != null)
            {
                // Clear all views.
                if (instance.SelectedIndex == -1 && (int)e.OldValue != -1)
                {
                    // Finishes any running switch, then unwraps and hides the view shown until now,
                    // skipping the transition.
                    instance.Transition_TransitionCompleted(null, null);
                    // For example, if view 2 is shown and SelectedIndex becomes -1, the first call
                    // settles any pending switch; with _prevIndex = 2 the second call hides child
                    // 2 and shows nothing.
                    instance._prevIndex = (int)e.OldValue;
                    instance.Transition_TransitionCompleted(null, null);
                    return;
                }

                // Abort transitions that are currently running.
                instance.Transition_TransitionCompleted(null, null);

                // Render transition.
                instance.PlayTransition((int)e.OldValue, (int)e.NewValue);
            }
        }

        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved)
        {
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);

            // Each newly added child starts collapsed, including the containers and the Transition
            // that PlayTransition inserts; the code below then re-shows whatever sits at
            // SelectedIndex, along with the Transition.
            if (visualAdded != null)
                ((UIElement)visualAdded).Visibility = Visibility.Collapsed;

            // If no view is selected, skip the rest of this.
            if (this.SelectedIndex == -1)
                return;

            // Show the visible element.
            if (this.SelectedIndex < this.Children.Count && this.Children[this.SelectedIndex] != null)
                this.Children[this.SelectedIndex].Visibility = Visibility.Visible;

            // Show the transition object.
            if (this.Transition != null && this.Transition.Parent == this)
                this.Transition.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// An index of -1 stands for an empty view, represented by a fresh FrameworkElement that is
        /// never added to the panel, so its brush draws nothing.
        /// </summary>
        private void PlayTransition(int oldIndex, int newIndex)
        {
            _prevIndex = oldIndex;

            FrameworkElement oldElem;
            if (oldIndex == -1)
                oldElem = new FrameworkElement();
            else
                oldElem = (FrameworkElement)Children[oldIndex];

            FrameworkElement newElem;
            if (newIndex == -1)
                newElem = new FrameworkElement();
            else
                newElem = (FrameworkElement)Children[newIndex];

            // Creates a Transition only when none is set; assigning it triggers
            // OnTransitionChanged, which subscribes to its completion.
            if (Transition == null)
            {
                if (AnimationType == AnimationTypes.None)
                    Transition = new TransitionNone();
                if (AnimationType == AnimationTypes.Crossfade)
                    Transition = new TransitionCrossfade();
                if (AnimationType == AnimationTypes.LeftRight)
                    Transition = new TransitionLeftRight();
                if (AnimationType == AnimationTypes.LeftRightFade)
                    Transition = new TransitionLeftRightFade();
            }

            // The completion handler removes the Transition from Children, so it is added again,
            // as the last child, on each switch.
            if (Transition.Parent == null)
                Children.Add(Transition);

            // Put opening container in place.
            ViewSwitcherChildContainer oldContainer = new ViewSwitcherChildContainer();
            if (oldIndex != -1)
            {
                // Removing the view and inserting its container at the same index keeps positions
                // stable, so SelectedIndex and _prevIndex still point at the wrapped view.
                Children.Remove(oldElem);
                oldContainer.Children.Add(oldElem);
                Children.Insert(oldIndex, oldContainer);
            }

            // Put closing container in place.
            ViewSwitcherChildContainer newContainer = new ViewSwitcherChildContainer();
            if (newIndex != -1)
            {
                Children.Remove(newElem);
                newContainer.Children.Add(newElem);
                Children.Insert(newIndex, newContainer);
            }

            // Start with both elements visible (but offscreen)
            oldElem.Visibility = Visibility.Visible;
            newElem.Visibility = Visibility.Visible;

            // Play selected transition.
            if (newIndex > oldIndex)
                Transition.PlayTransitionForward(CreateBrush(oldElem), CreateBrush(newElem));
            else
                Transition.PlayTransitionBackward(CreateBrush(oldElem), CreateBrush(newElem));

            // Hide the containers while the transition renders their brushes.
            oldContainer.Visibility = Visibility.Hidden;
            newContainer.Visibility = Visibility.Hidden;
        }


        /// <summary>
        /// Runs both as the Transition's completion handler and directly with null arguments.
        /// </summary>
        private void Transition_TransitionCompleted(object sender, System.EventArgs e)
        {
            // A switch cut short must not complete later and unwrap the views of the next one.
            if (Transition != null)
                Transition.Stop();

            // Unwraps by taking the container's only child, removing the container and reinserting
            // the child at the same index; the container check makes repeat calls do nothing.
            if (_prevIndex != -1 && _prevIndex < Children.Count && Children[_prevIndex] is ViewSwitcherChildContainer)
            {
                UIElement prevElem = ((ViewSwitcherChildContainer)this.Children[_prevIndex]).Children[0];
                ((ViewSwitcherChildContainer)this.Children[_prevIndex]).Children.RemoveAt(0);
                this.Children.RemoveAt(_prevIndex);
                this.Children.Insert(_prevIndex, prevElem);
            }

            // With no view selected there is nothing more to unwrap or show.
            if (this.SelectedIndex != -1 && this.Children[this.SelectedIndex] is ViewSwitcherChildContainer)
            {
                UIElement nextElem = ((ViewSwitcherChildContainer)this.Children[this.SelectedIndex]).Children[0];
                ((ViewSwitcherChildContainer)this.Children[this.SelectedIndex]).Children.RemoveAt(0);
                this.Children.RemoveAt(this.SelectedIndex);
                this.Children.Insert(this.SelectedIndex, nextElem);
            }

            // Hide the previous object.
            if (_prevIndex != -1 && _prevIndex < Children.Count)
                this.Children[_prevIndex].Visibility = Visibility.Hidden;

            // Show the visible element (just in case).
            if (this.SelectedIndex != -1)
                this.Children[this.SelectedIndex].Visibility = Visibility.Visible;

            // hide Transition.
            this.Children.Remove(Transition);
        }

        // Size to the largest desired size of the children.
        protected override Size MeasureOverride(Size availableSize)
        {
            // Every child, including the Transition, is measured against the full available size.
            Size finalSize = new Size(0, 0);

            foreach (UIElement elem in this.Children)
            {
                elem.Measure(availableSize);
                finalSize.Width = System.Math.Max(finalSize.Width, elem.DesiredSize.Width);
                finalSize.Height = System.Math.Max(finalSize.Height, elem.DesiredSize.Height);
            }

            // Adapt to fit int.max size given to lists.  Within reason.
            finalSize.Width = double.IsPositiveInfinity(availableSize.Width) ? finalSize.Width : availableSize.Width;
            finalSize.Height = double.IsPositiveInfinity(availableSize.Height) ? finalSize.Height : availableSize.Height;

            return finalSize;
        }

        // Resize each element to the maximum size by default.
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Every child gets the same rectangle at the origin, so views and the Transition
            // overlap, and only visibility decides which one shows.
            foreach (UIElement elem in this.Children)
                elem.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));
            return finalSize;
        }
        #endregion

        #region Utilities

        private VisualBrush CreateBrush(FrameworkElement elem)
        {
            VisualBrush vb = new VisualBrush(elem);
            // With absolute units the brush shows the element's region from the origin out to the
            // panel's current size, rather than stretching the element's own bounds to fill the
            // brush.
            vb.Viewbox = new Rect(0, 0, this.ActualWidth, this.ActualHeight);
            vb.ViewboxUnits = BrushMappingMode.Absolute;
            return vb;
        }

        #endregion
    }
}
