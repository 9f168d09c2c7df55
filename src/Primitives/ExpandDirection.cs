namespace ControlLibrary.Primitives
{
    /// <summary>
    /// The direction in which space is allocated to each slot in a one dimensional layout, 
    /// such as a StackPanel.
    /// </summary>
    public enum ExpandDirection
    {
        /// <summary>
        /// Width is zero, so an unset value means Width.
        /// </summary>
        Width,
        Height
    }
}
