/*
 * Enumerates four directions: up, down, left and right.
 */
namespace ControlLibrary.Primitives
{
    public enum SlideDirections
    {
        Up,
        Down,
        Left,
        Right
    }
}
