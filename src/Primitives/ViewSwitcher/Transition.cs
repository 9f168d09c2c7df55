namespace ControlLibrary.Primitives.ViewSwitcher
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;


    /// <summary>
    /// Base of the ViewSwitcher transitions: two stacked full-size screens, the previous view
    /// underneath and the next on top, painted with the views' brushes while a switch plays.
    /// </summary>
    public abstract class Transition : Grid
    {
        #region Constructor
        protected Transition()
        {
            PrevScreen = new Rectangle();
            NextScreen = new Rectangle();
            Children.Add(PrevScreen);
            Children.Add(NextScreen);
        }
        #endregion

        #region Properties
        protected Rectangle PrevScreen { get; private set; }

        protected Rectangle NextScreen { get; private set; }
        #endregion

        #region Events
        /// <summary>
        /// Raised when the transition has finished, so the switcher can restore its views.
        /// </summary>
        public event EventHandler TransitionCompleted;
        #endregion

        #region Methods
        public virtual void PlayTransitionForward(VisualBrush prevBrush, VisualBrush nextBrush)
        {
            Paint(prevBrush, nextBrush);
        }

        public virtual void PlayTransitionBackward(VisualBrush prevBrush, VisualBrush nextBrush)
        {
            Paint(prevBrush, nextBrush);
        }

        protected void TransitionComplete()
        {
            if (TransitionCompleted != null)
                TransitionCompleted(this, EventArgs.Empty);
        }

        private void Paint(VisualBrush prevBrush, VisualBrush nextBrush)
        {
            PrevScreen.Fill = prevBrush;
            NextScreen.Fill = nextBrush;
        }
        #endregion
    }
}
