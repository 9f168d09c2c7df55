using System.Windows.Input;

namespace ControlLibrary.Commands
{
    /// <summary>
    /// The caption commands that a Torritix_Window binds; buttons in its content send them.
    /// </summary>
    public static class WindowCommands
    {
        public static readonly RoutedCommand CloseCommand = new RoutedCommand("Close", typeof(WindowCommands));
        public static readonly RoutedCommand MinimizeCommand = new RoutedCommand("Minimize", typeof(WindowCommands));
        public static readonly RoutedCommand MaximizeCommand = new RoutedCommand("Maximize", typeof(WindowCommands));
    }
}
