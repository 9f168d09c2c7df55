/*
 * ASP.NET user control code-behind whose page-load handler runs no logic.
 */
using System;

namespace ControlLibrary.ControlsToExport {
    public partial class WebUserControl : System.Web.UI.UserControl {
        protected void Page_Load(object sender, EventArgs e) {
        }
    }
}
