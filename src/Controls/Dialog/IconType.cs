namespace ControlLibrary.Controls.Dialog
{
    /// <summary>
    /// Used to select the icon type that needs to be displayed in the dialog
    /// </summary>
    public enum IconType
    {
        Information,
        Warning,
        Failure,
        Success,
        /// <summary>
        /// None is last, so the default value zero is Information.
        /// </summary>
        None
    }
}
