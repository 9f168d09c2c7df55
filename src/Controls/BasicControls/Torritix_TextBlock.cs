/*
 * Subclasses TextBlock and, in the static constructor, points the default style key at its own
 * type, so WPF looks for a theme style keyed to Torritix_TextBlock.
 */
namespace ControlLibrary.Controls.BasicControls
{
    using System.Windows;
    using System.Windows.Controls;

    public class Torritix_TextBlock : TextBlock
    {
        static Torritix_TextBlock()
        {
            Torritix_TextBlock.DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_TextBlock), new FrameworkPropertyMetadata(typeof(Torritix_TextBlock)));
        }
    }
}
