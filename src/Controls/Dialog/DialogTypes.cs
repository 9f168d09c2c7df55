/*
 * Lists dialog layouts by which of header, footer and icon they leave out.
 */
namespace ControlLibrary.Controls.Dialog
{
    public enum DialogTypes
    {
        Normal,
        NoHeader,
        NoFooter,
        NoHeaderOrFooter,
        NoHeaderOrFooterOrIcon
    }
}
