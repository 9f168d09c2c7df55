namespace ControlLibrary.Primitives.ViewSwitcher
{
    using System.Windows.Controls;

    /// <summary>
    /// Holds a view while a transition plays, so the view keeps its index among the children.
    /// </summary>
    public class ViewSwitcherChildContainer : Grid
    {
    }
}
