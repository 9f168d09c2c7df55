/*
 * Subclasses ListBox and leaves the default style key untouched, so it keeps ListBox's theme
 * style.
 */
namespace ControlLibrary.Controls.BasicControls
{
    using System.Windows.Controls;

    public class Torritix_ListBox : ListBox
    {
        static Torritix_ListBox()
        {
        }
    }
}
