/*
 * A view-switch transition that slides the outgoing screen half the parent's width away while
 * fading it out, and slides the incoming screen in from half a width while fading it in, over 600
 * ms on one ease curve. Forward moves content leftward and backward moves it rightward; otherwise
 * the two paths mirror each other. Each Play method calls the base, takes half the parent width,
 * sets start positions and opacities, then builds and begins a storyboard. That storyboard's
 * Completed handler writes the end values and calls TransitionComplete. The two
 * TranslateTransforms are registered in a local NameScope so the storyboard can find them by name.
 */
namespace ControlLibrary.Primitives.ViewSwitcher
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;


    public class TransitionLeftRightFade : Transition
    {

        #region Fields
        /// <summary>
        /// Half of the parent's ActualWidth, recomputed on every play and read again by the
        /// completion handlers. For example, a parent 800 wide gives 400, so a forward switch
        /// starts next at X=400 and ends prev at X=-400.
        /// </summary>
        double _width;

        TranslateTransform _prevTrans = new TranslateTransform();
        TranslateTransform _nextTrans = new TranslateTransform();

        #endregion

        #region Constructor
        public TransitionLeftRightFade()
        {
            // Store the translate transform in the render transform property to not conflict with other animations (e.g., Opacity fade)
            PrevScreen.RenderTransform = _prevTrans;
            NextScreen.RenderTransform = _nextTrans;

            // Two TranslateTransforms that need to be programatically accessed and animated from code; register as "PrevTrans" and "NextTrans".
            NameScope.SetNameScope(this, new NameScope());
            // These names must match the SetTargetName strings in both Animate methods; the lookup
            // happens when the storyboard begins, with this element as its container.
            this.RegisterName("PrevTrans", _prevTrans);
            this.RegisterName("NextTrans", _nextTrans);
        }

        #endregion

        #region Methods

        // Left-to-right sliding transition.
        public override void PlayTransitionForward
            (VisualBrush prevBrush, VisualBrush nextBrush)
        {
            base.PlayTransitionForward(prevBrush, nextBrush);
            // Requires the transition to be hosted under a FrameworkElement parent that has
            // already been laid out, because a zero ActualWidth gives a slide of zero, leaving
            // only the fade.
            _width = ((FrameworkElement)this.Parent).ActualWidth / 2;

            // Resets the start state, since a previous completion left prev at -_width and
            // transparent.
            _prevTrans.X = 0f;
            _nextTrans.X = _width;

            PrevScreen.Opacity = 1f;
            NextScreen.Opacity = 0f;

            AnimateForward();
        }

        // Animate.
        void AnimateForward()
        {
            // Create and configure a storyboard.
            Storyboard sb = new Storyboard();

            // Control points (0.5,0) and (0,1) make every frame start and end slowly, with the
            // fastest motion in the middle.
            KeySpline keySpline = new KeySpline(0.5, 0, 0, 1);
            KeyTime kt = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(600));

            // Sliding Offscreen Prev
            SplineDoubleKeyFrame offscreenSlideFrame = new SplineDoubleKeyFrame(-this._width, kt, keySpline);
            DoubleAnimationUsingKeyFrames prevSlideAnim = new DoubleAnimationUsingKeyFrames();
            prevSlideAnim.KeyFrames.Add(offscreenSlideFrame);
            Storyboard.SetTargetName(prevSlideAnim, "PrevTrans");
            Storyboard.SetTargetProperty(prevSlideAnim, new PropertyPath(TranslateTransform.XProperty));
            sb.Children.Add(prevSlideAnim);

            // Fade prev
            SplineDoubleKeyFrame offscreenFadeFrame = new SplineDoubleKeyFrame(0, kt, keySpline);
            DoubleAnimationUsingKeyFrames prevFadeAnim = new DoubleAnimationUsingKeyFrames();
            prevFadeAnim.KeyFrames.Add(offscreenFadeFrame);
            // The screens are targeted directly as objects, whereas the transforms are targeted by
            // their registered names.
            Storyboard.SetTarget(prevFadeAnim, PrevScreen);
            Storyboard.SetTargetProperty(prevFadeAnim, new PropertyPath(UIElement.OpacityProperty));
            sb.Children.Add(prevFadeAnim);

            // Sliding onscreen Next
            SplineDoubleKeyFrame onscreenSlideFrame = new SplineDoubleKeyFrame(0, kt, keySpline);
            DoubleAnimationUsingKeyFrames nextSlideAnim = new DoubleAnimationUsingKeyFrames();
            nextSlideAnim.KeyFrames.Add(onscreenSlideFrame);
            Storyboard.SetTargetName(nextSlideAnim, "NextTrans");
            Storyboard.SetTargetProperty(nextSlideAnim, new PropertyPath(TranslateTransform.XProperty));
            sb.Children.Add(nextSlideAnim);

            // Fade Next
            SplineDoubleKeyFrame onscreenFadeFrame = new SplineDoubleKeyFrame(1, kt, keySpline);
            DoubleAnimationUsingKeyFrames nextFadeAnim = new DoubleAnimationUsingKeyFrames();
            nextFadeAnim.KeyFrames.Add(onscreenFadeFrame);
            Storyboard.SetTarget(nextFadeAnim, NextScreen);
            Storyboard.SetTargetProperty(nextFadeAnim, new PropertyPath(UIElement.OpacityProperty));
            sb.Children.Add(nextFadeAnim);

            // Configure and start.
            sb.FillBehavior = FillBehavior.Stop;
            sb.Completed += StoryboardForward_Completed;
            // Begins the storyboard with this transition as the containing object, which is what
            // lets the PrevTrans and NextTrans names resolve.
            this.Begin(sb);
        }

        // Clean up after the animation.
        void StoryboardForward_Completed(object sender, EventArgs e)
        {
            // These are the storyboard's end values, kept as base values once FillBehavior.Stop
            // releases the animations.
            _prevTrans.X = -_width;
            _nextTrans.X = 0;

            this.NextScreen.Opacity = 1f;
            this.PrevScreen.Opacity = 0f; // Hide previous screen beneath Offscreen to provide a clean fade illusion

            // Hands completion to the base Transition; ViewSwitcher listens to its
            // TransitionCompleted event to unwrap its views.
            this.TransitionComplete();
        }

        // Right-to-left sliding transition.
        public override void PlayTransitionBackward
            (VisualBrush prevBrush, VisualBrush nextBrush)
        {
            base.PlayTransitionBackward(prevBrush, nextBrush);
            _width = ((FrameworkElement)this.Parent).ActualWidth / 2;

            _prevTrans.X = 0f;
            // Mirror of the forward case: next starts at -_width and prev heads to +_width, so
            // content moves rightward.
            _nextTrans.X = -_width;

            PrevScreen.Opacity = 1f;
            NextScreen.Opacity = 0f;

            AnimateBackward();
        }

        // Animate.
        void AnimateBackward()
        {
            // Create and configure a storyboard.
            Storyboard sb = new Storyboard();

            KeySpline keySpline = new KeySpline(0.5, 0, 0, 1);
            KeyTime kt = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(600));

            // Prev Translate
            SplineDoubleKeyFrame prevSlideFrame = new SplineDoubleKeyFrame(this._width, kt, keySpline);
            DoubleAnimationUsingKeyFrames prevSlideAnim = new DoubleAnimationUsingKeyFrames();
            prevSlideAnim.KeyFrames.Add(prevSlideFrame);
            Storyboard.SetTargetName(prevSlideAnim, "PrevTrans");
            Storyboard.SetTargetProperty(prevSlideAnim, new PropertyPath(TranslateTransform.XProperty));
            sb.Children.Add(prevSlideAnim);

            // Prev screen Fade
            SplineDoubleKeyFrame prevFadeFrame = new SplineDoubleKeyFrame(0, kt, keySpline);
            DoubleAnimationUsingKeyFrames prevFadeAnim = new DoubleAnimationUsingKeyFrames();
            prevFadeAnim.KeyFrames.Add(prevFadeFrame);
            Storyboard.SetTarget(prevFadeAnim, PrevScreen);
            Storyboard.SetTargetProperty(prevFadeAnim, new PropertyPath(UIElement.OpacityProperty));
            sb.Children.Add(prevFadeAnim);

            // Next Translate
            SplineDoubleKeyFrame nextSlideFrame = new SplineDoubleKeyFrame(0, kt, keySpline);
            DoubleAnimationUsingKeyFrames nextSlideAnim = new DoubleAnimationUsingKeyFrames();
            nextSlideAnim.KeyFrames.Add(nextSlideFrame);
            Storyboard.SetTargetName(nextSlideAnim, "NextTrans");
            Storyboard.SetTargetProperty(nextSlideAnim, new PropertyPath(TranslateTransform.XProperty));
            sb.Children.Add(nextSlideAnim);

            // Next screen Fade
            SplineDoubleKeyFrame nextFadeFrame = new SplineDoubleKeyFrame(1, kt, keySpline);
            DoubleAnimationUsingKeyFrames nextFadeAnim = new DoubleAnimationUsingKeyFrames();
            nextFadeAnim.KeyFrames.Add(nextFadeFrame);
            Storyboard.SetTarget(nextFadeAnim, NextScreen);
            Storyboard.SetTargetProperty(nextFadeAnim, new PropertyPath(UIElement.OpacityProperty));
            sb.Children.Add(nextFadeAnim);

            // Configure and start.
            sb.FillBehavior = FillBehavior.Stop;
            sb.Completed += StoryboardBackward_Completed;
            this.Begin(sb);
        }

        void StoryboardBackward_Completed(object sender, EventArgs e)
        {
            // Mirror of the forward end state: prev is left at +_width and transparent, next at 0
            // and opaque.
            _prevTrans.X = _width;
            _nextTrans.X = 0;

            this.NextScreen.Opacity = 1f;
            this.PrevScreen.Opacity = 0f; // Hide previous screen beneath Offscreen to provide a clean fade illusion

            this.TransitionComplete();
        }
        #endregion

    }
}
