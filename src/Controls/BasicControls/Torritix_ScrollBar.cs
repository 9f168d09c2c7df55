/*
 * Declares a plain Control subclass whose empty static constructor leaves the default style key
 * unchanged.
 */
namespace ControlLibrary.Controls.BasicControls
{
    using System.Windows;
    using System.Windows.Controls;

	public class Torritix_ScrollBar : Control
    {
        static Torritix_ScrollBar()
        {

        } 
    }
}
