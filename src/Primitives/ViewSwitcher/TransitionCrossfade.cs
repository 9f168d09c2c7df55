/*
 * Crossfades from PrevScreen to NextScreen. Both play methods set PrevScreen to opacity 1 and
 * NextScreen to 0, then run the same storyboard. That storyboard takes PrevScreen to 0 and
 * NextScreen to 1 over 600 ms. When it completes, the end opacities are written as local values
 * and TransitionComplete is called.
 */
using System.Windows;
using System.Windows.Media.Animation;

namespace ControlLibrary.Primitives.ViewSwitcher
{
    public class TransitionCrossfade : Transition
    {
        public override void PlayTransitionForward(System.Windows.Media.VisualBrush prevBrush, System.Windows.Media.VisualBrush nextBrush)
        {
            base.PlayTransitionForward(prevBrush, nextBrush);
            PrevScreen.Opacity = 1;
            NextScreen.Opacity = 0;

            Animate();
        }

        public override void PlayTransitionBackward(System.Windows.Media.VisualBrush prevBrush, System.Windows.Media.VisualBrush nextBrush)
        {
            base.PlayTransitionForward(prevBrush, nextBrush);
            PrevScreen.Opacity = 1;
            NextScreen.Opacity = 0;
            Animate();
        }

        private void Animate()
        {
            Storyboard storyboard = new Storyboard();

            // Control points (0,0) and (0,1) make the curve rise steeply at first, so most of the
            // fade happens early and then eases into the end value.
            KeySpline keySpline = new KeySpline(0, 0, 0, 1);
            KeyTime keyTime = KeyTime.FromTimeSpan(System.TimeSpan.FromMilliseconds(600));

            // Each animation has a single key frame, so it starts from the property's current
            // value; that is why the opacities are set to 1 and 0 before Animate runs.
            SplineDoubleKeyFrame splineDoubleKeyFrame = new SplineDoubleKeyFrame(0, keyTime, keySpline);

            DoubleAnimationUsingKeyFrames animationPrev = new DoubleAnimationUsingKeyFrames();
            animationPrev.KeyFrames.Add(splineDoubleKeyFrame);

            Storyboard.SetTarget(animationPrev, PrevScreen);
            Storyboard.SetTargetProperty(animationPrev, new PropertyPath(UIElement.OpacityProperty));
            storyboard.Children.Add(animationPrev);


            // A separate key frame, with the same timing and curve but a target of 1, fades
            // NextScreen in.
            splineDoubleKeyFrame = new SplineDoubleKeyFrame(1, keyTime, keySpline);
            DoubleAnimationUsingKeyFrames animationNext = new DoubleAnimationUsingKeyFrames();
            animationNext.KeyFrames.Add(splineDoubleKeyFrame);

            Storyboard.SetTarget(animationNext, NextScreen);
            Storyboard.SetTargetProperty(animationNext, new PropertyPath(UIElement.OpacityProperty));
            storyboard.Children.Add(animationNext);

            //set fill mode to stop to avoid flashing
            storyboard.FillBehavior = FillBehavior.Stop;

            //register callback for complete
            storyboard.Completed += (Storyboard_Completed);
            Begin(storyboard);
        }
        //callback
        void Storyboard_Completed(object sender, System.EventArgs e)
        {
            // Because FillBehavior.Stop releases the animated values at completion, these local
            // values hold the end state; without them the screens would return to 1 and 0.
            NextScreen.Opacity = 1;
            PrevScreen.Opacity = 0;
            TransitionComplete();
        }
    }

}
