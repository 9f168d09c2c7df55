/*
 * A Border that slides and fades itself in or out when IsOpened changes, by animating a
 * TranslateTransform set as its RenderTransform together with its Opacity. SetupAnimationValues
 * chooses the axis and target offset from SlideDirection and the current actual size, plus the
 * target opacity and the visibility to apply afterwards, and PlayStoryboard builds a two-animation
 * storyboard toward those targets. The targets are recomputed on every measure, on Loaded when
 * closed, and on every IsOpened change, and the fields carry them from SetupAnimationValues to the
 * storyboard and its Completed handler. Opening makes the border Visible before it animates;
 * closing collapses it only when the storyboard completes.
 */
namespace ControlLibrary.Primitives
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    #endregion Using Directives

    public class SlideBorder : Border
    {
        #region Fields

        /// <summary>
        /// Property path of the translate axis to animate, X or Y.
        /// </summary>
        private string _animProperty;
        /// <summary>
        /// Target offset in pixels: 0 when open, plus or minus the actual width or height when
        /// closed.
        /// </summary>
        private double _amount;
        /// <summary>
        /// Target opacity, 1 when open and 0 when closed.
        /// </summary>
        private double _opacity;
        /// <summary>
        /// Visibility applied when the storyboard completes: Visible when open, Collapsed when
        /// closed.
        /// </summary>
        private Visibility _visibility;

        /// <summary>
        /// The callback runs on every actual change of IsOpened and starts a new storyboard each
        /// time.
        /// </summary>
        public static readonly DependencyProperty IsOpenedProperty =
            DependencyProperty.Register("IsOpened", typeof(bool), typeof(SlideBorder),
            new PropertyMetadata(false, OnIsOpenedPropertyChanged));

        public static readonly DependencyProperty IsAnimatedProperty =
            DependencyProperty.Register("IsAnimated", typeof(bool), typeof(SlideBorder), new PropertyMetadata(true));

        public static readonly DependencyProperty SpeedMultiplierProperty =
            DependencyProperty.Register("SpeedMultiplier", typeof(double), typeof(SlideBorder), new PropertyMetadata(1.0));

        /// <summary>
        /// Closed offsets per direction: Up moves to negative Y, Down to positive Y, Left to
        /// positive X and Right to negative X.
        /// </summary>
        public static readonly DependencyProperty SlideDirectionProperty =
            DependencyProperty.Register("SlideDirection", typeof(SlideDirections), typeof(SlideBorder), new PropertyMetadata(SlideDirections.Up));

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SlideBorder"/> class.
        /// </summary>
        public SlideBorder()
        {
            // The _trans field initializer runs before this body, so the transform exists here;
            // the animation paths require RenderTransform to stay a TranslateTransform.
            this.RenderTransform = this._trans;

            Loaded += new RoutedEventHandler(SlideBorder_Loaded);
        }

        #endregion Constructor

        #region Private methods

        private void SlideBorder_Loaded(object sender, RoutedEventArgs e)
        {
            // A border that loads open is left as it is; one that loads closed is hidden at once,
            // then slides to its closed offset and collapses when the storyboard completes.
            if (!this.IsOpened)
            {
                this.Opacity = 0;
                this.SetupAnimationValues();
                this.PlayStoryboard();
            }
        }

        #endregion Private methods

        #region Private static methods

        private static void OnIsOpenedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var slideBorder = (SlideBorder)d;

            slideBorder.SetupAnimationValues();
            slideBorder.PlayStoryboard();
        }

        #endregion Private static methods

        #region Private methods

        private void SetupAnimationValues()
        {
            // If SlideDirection matches none of these branches, the path and offset keep their
            // previous values.
            if (this.SlideDirection == SlideDirections.Up)
            {
                this._animProperty = "(RenderTransform).(TranslateTransform.Y)";
                // ActualHeight comes from the last arrange, so with a height of 120 the closed
                // offset is -120; before the first arrange it is 0.
                this._amount = this.IsOpened ? 0 : -this.ActualHeight;
            }
            else if (this.SlideDirection == SlideDirections.Down)
            {
                this._animProperty = "(RenderTransform).(TranslateTransform.Y)";
                this._amount = this.IsOpened ? 0 : this.ActualHeight;
            }
            else if (this.SlideDirection == SlideDirections.Left)
            {
                this._animProperty = "(RenderTransform).(TranslateTransform.X)";
                this._amount = this.IsOpened ? 0 : this.ActualWidth;
            }
            else if (this.SlideDirection == SlideDirections.Right)
            {
                this._animProperty = "(RenderTransform).(TranslateTransform.X)";
                this._amount = this.IsOpened ? 0 : -this.ActualWidth;
            }

            if (this.IsOpened)
            {
                this._opacity = 1;
                this._visibility = Visibility.Visible;
                // Opening sets Visible immediately so the slide in can be seen; closing leaves the
                // border visible until scrollStoryboard_Completed collapses it.
                this.Visibility = this._visibility;
            }
            else
            {
                this._opacity = 0.0;
                this._visibility = Visibility.Collapsed;
            }
        }

        private void PlayStoryboard()
        {
            // Control points (0,0) and (0.19,1) make the motion start fast and settle slowly.
            var sp = new KeySpline(0, 0, 0.19, 1);
            // 800 ms divided by SpeedMultiplier, so 2.0 gives 400 ms and 0.5 gives 1600 ms. A
            // multiplier of 0 gives infinity, which TimeSpan.FromMilliseconds rejects with an
            // OverflowException. With IsAnimated false the time is 0, so the border switches at once.
            var time = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(this.IsAnimated ? 800 / this.SpeedMultiplier : 0));
            // One key frame with no start value, so the slide begins from the property's current
            // value and an interrupted slide carries on from where it is.
            var frame = new SplineDoubleKeyFrame(this._amount, time, sp);

            var slideAnimation = new DoubleAnimationUsingKeyFrames();
            slideAnimation.KeyFrames.Add(frame);
            Storyboard.SetTarget(slideAnimation, this);
            Storyboard.SetTargetProperty(slideAnimation, new PropertyPath(this._animProperty));

            var fadeAnimation = new DoubleAnimationUsingKeyFrames();
            var fadeFrame = new SplineDoubleKeyFrame(this._opacity, time, sp);
            fadeAnimation.KeyFrames.Add(fadeFrame);
            Storyboard.SetTarget(fadeAnimation, this);
            Storyboard.SetTargetProperty(fadeAnimation, new PropertyPath(Border.OpacityProperty));

            var storyboard = new Storyboard();
            storyboard.Children.Add(slideAnimation);
            storyboard.Children.Add(fadeAnimation);
            
            // HoldEnd keeps the offset and opacity at their targets afterwards, and those held
            // values take precedence over local values such as the Opacity set in
            // SlideBorder_Loaded.
            storyboard.FillBehavior = FillBehavior.HoldEnd;
            // Each storyboard gets its own Completed subscription.
            storyboard.Completed += new EventHandler(scrollStoryboard_Completed);
            storyboard.Begin(this);
        }

        private void scrollStoryboard_Completed(object sender, EventArgs e)
        {
            // Reads _visibility when the storyboard finishes, not when it began, so a
            // SetupAnimationValues call in between decides the result.
            this.Visibility = this._visibility;
        }

        #endregion Private methods

        #region Protected methods

        protected override Size MeasureOverride(Size constraint)
        {
            var desiredSize = base.MeasureOverride(constraint);
            // Refreshes the targets on each measure so the next storyboard uses the current size;
            // a running animation is not restarted.
            this.SetupAnimationValues();
            return desiredSize;
        }

        #endregion Protected methods

        #region Public Properties

        [Category("Common Properties")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool IsOpened
        {
            get
            {
                return (bool)this.GetValue(IsOpenedProperty);
            }
            set
            {
                this.SetValue(IsOpenedProperty, value);
            }
        }

        [Category("Common Properties")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool IsAnimated
        {
            get
            {
                return (bool)this.GetValue(IsAnimatedProperty);
            }
            set
            {
                this.SetValue(IsAnimatedProperty, value);
            }
        }

        [Category("Common Properties")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public double SpeedMultiplier
        {
            get
            {
                return (double)this.GetValue(SpeedMultiplierProperty);
            }
            set
            {
                this.SetValue(SpeedMultiplierProperty, value);
            }
        }

        [Category("Common Properties")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public SlideDirections SlideDirection
        {
            get
            {
                return (SlideDirections)this.GetValue(SlideDirectionProperty);
            }
            set
            {
                this.SetValue(SlideDirectionProperty, value);
            }
        }

        /// <summary>
        /// Shared by the constructor, which makes it the RenderTransform that the storyboards
        /// animate.
        /// </summary>
        private TranslateTransform _trans = new TranslateTransform();

        #endregion Public Properties
    }
}
