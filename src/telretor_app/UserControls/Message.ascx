<%@ Control Language="C#" AutoEventWireup="true" CodeFile="Message.ascx.cs" Inherits="Message" %>
<asp:Panel ID="MessageBox" runat="server">
    <a id="CloseButton" runat="server" class="close">&times;</a>
    <asp:Literal ID="litMessage" runat="server" />
</asp:Panel>
