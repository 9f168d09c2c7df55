<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="WebUserControl.ascx.cs" Inherits="ControlLibrary.ControlsToExport.WebUserControl" %>
<asp:Calendar ID="Calendar1" runat="server"></asp:Calendar>
