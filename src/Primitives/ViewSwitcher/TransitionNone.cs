/*
 * A transition with no animation: both directions skip the base Play methods, ignore the brushes
 * and call TransitionComplete at once, so a switch finishes inside the Play call.
 */
namespace ControlLibrary.Primitives.ViewSwitcher
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;


    public class TransitionNone : Transition
    {

        #region Methods

        // Non-sliding transition.
        public override void PlayTransitionForward
            (VisualBrush prevBrush, VisualBrush nextBrush)
        {
            TransitionComplete();
        }

        public override void PlayTransitionBackward
            (VisualBrush prevBrush, VisualBrush nextBrush)
        {
            TransitionComplete();
        }
        #endregion

    }
}
