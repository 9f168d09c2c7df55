/*
 * Subclasses ScrollViewer unchanged; with no style key override it keeps the ScrollViewer default
 * style.
 */
using System.Windows.Controls;

namespace ControlLibrary.Controls.BasicControls
{
    public class Torritix_ScrollViewer : ScrollViewer
    {
        static Torritix_ScrollViewer ()
        {
            
        }
    }
}
