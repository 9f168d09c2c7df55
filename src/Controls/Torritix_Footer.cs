using System.Windows;
using System.Windows.Controls;

namespace ControlLibrary.Controls
{
    public class Torritix_Footer : ContentControl
    {
        /// <summary>
        /// Points the default style key at this type, so the theme style for Torritix_Footer
        /// applies.
        /// </summary>
        static Torritix_Footer()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_Footer), new FrameworkPropertyMetadata(typeof(Torritix_Footer)));
        }
    }
}
