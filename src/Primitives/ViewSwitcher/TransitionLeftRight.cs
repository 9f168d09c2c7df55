namespace ControlLibrary.Primitives.ViewSwitcher
{
    using System;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Media.Animation;


    /// <summary>
    /// Slides the old view out by the full panel width while the new view slides in from the
    /// other side, over 600 ms, without fading.
    /// </summary>
    public class TransitionLeftRight : Transition
    {
        #region Constructor
        public TransitionLeftRight()
        {
            PrevScreen.RenderTransform = new TranslateTransform();
            NextScreen.RenderTransform = new TranslateTransform();
        }
        #endregion

        #region Methods

        // The old view leaves to the left and the new one comes in from the right.
        public override void PlayTransitionForward(VisualBrush prevBrush, VisualBrush nextBrush)
        {
            base.PlayTransitionForward(prevBrush, nextBrush);
            Animate(-((FrameworkElement)this.Parent).ActualWidth);
        }

        // The mirror: the old view leaves to the right and the new one comes in from the left.
        public override void PlayTransitionBackward(VisualBrush prevBrush, VisualBrush nextBrush)
        {
            base.PlayTransitionBackward(prevBrush, nextBrush);
            Animate(((FrameworkElement)this.Parent).ActualWidth);
        }

        // Moves the old view from 0 to offset and the new view from -offset to 0.
        void Animate(double offset)
        {
            TranslateTransform prevTrans = (TranslateTransform)PrevScreen.RenderTransform;
            TranslateTransform nextTrans = (TranslateTransform)NextScreen.RenderTransform;
            prevTrans.X = 0;
            nextTrans.X = -offset;

            Storyboard sb = new Storyboard();
            sb.Children.Add(Slide(PrevScreen, offset));
            sb.Children.Add(Slide(NextScreen, 0));

            // Stop drops the animated values, so the end positions are set on completion.
            sb.FillBehavior = FillBehavior.Stop;
            sb.Completed += (sender, e) =>
            {
                prevTrans.X = offset;
                nextTrans.X = 0;
                this.TransitionComplete();
            };
            this.Begin(sb);
        }

        static DoubleAnimationUsingKeyFrames Slide(UIElement screen, double to)
        {
            DoubleAnimationUsingKeyFrames anim = new DoubleAnimationUsingKeyFrames();
            anim.KeyFrames.Add(new SplineDoubleKeyFrame(to, KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(600)), new KeySpline(0.5, 0, 0, 1)));
            Storyboard.SetTarget(anim, screen);
            Storyboard.SetTargetProperty(anim, new PropertyPath("(UIElement.RenderTransform).(TranslateTransform.X)"));
            return anim;
        }
        #endregion
    }
}
