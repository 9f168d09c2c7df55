namespace ControlLibrary.ControlsToExport {
    public partial class WebUserControl {
        protected global::System.Web.UI.WebControls.Calendar Calendar1;
    }
}
