<%@ Page Language="C#" %>
<%@ Register Src="~/WebUserControl.ascx" TagPrefix="uc" TagName="WebUserControl" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>ControlLibrary: WebUserControl</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:WebUserControl ID="WebUserControl1" runat="server" />
    </form>
</body>
</html>
