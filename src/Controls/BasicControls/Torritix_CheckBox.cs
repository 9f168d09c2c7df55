namespace ControlLibrary.Controls.BasicControls
{
    #region Using Directives

    using System.Windows;
    using System.Windows.Controls;

    #endregion Using Directives

    /// <summary>
    /// This class only redirects the default style key. A theme style keyed by Torritix_CheckBox
    /// applies instead of the CheckBox style.
    /// </summary>
    public class Torritix_CheckBox : CheckBox
    {
        #region Constructor

        static Torritix_CheckBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Torritix_CheckBox), new FrameworkPropertyMetadata(typeof(Torritix_CheckBox)));
        }
        #endregion Constructor
    }
}
