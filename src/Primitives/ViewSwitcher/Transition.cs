namespace ControlLibrary.Primitives.ViewSwitcher
{
    using System;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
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
        private Storyboard _storyboard;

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

        /// <summary>
        /// Stops the storyboard still playing, if any; a stopped storyboard raises no Completed, so
        /// it can no longer signal completion of a later switch.
        /// </summary>
        public void Stop()
        {
            if (_storyboard != null)
                _storyboard.Stop(this);
            _storyboard = null;
        }

        /// <summary>
        /// Begins the storyboard as controllable, so that Stop can end it.
        /// </summary>
        protected void Begin(Storyboard storyboard)
        {
            _storyboard = storyboard;
            storyboard.Begin(this, true);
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
