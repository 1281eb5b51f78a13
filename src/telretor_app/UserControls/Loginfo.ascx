<%@ Control Language="C#" AutoEventWireup="true" CodeFile="Loginfo.ascx.cs" Inherits="LogInfo" %>
<nav class="navbar">
    <asp:Label ID="lblCompanyName" runat="server" CssClass="navbar-brand" />
    <div class="dropdown">
        <asp:Label ID="lblMenuName" runat="server" CssClass="dropdown-toggle" />
        <div class="dropdown-menu"><asp:Literal ID="ulMenu" runat="server" /></div>
    </div>
    <div class="dropdown">
        <asp:Label ID="lblLoginName" runat="server" CssClass="avatar" />
        <asp:Image ID="imgUser" runat="server" CssClass="avatar" AlternateText="" />
        <div class="dropdown-menu">
            <asp:Label ID="lblEmployeeName" runat="server" CssClass="dropdown-item" />
            <a id="lnkLogOut" runat="server" class="dropdown-item" onserverclick="lnkLogOut_ServerClick">Log out</a>
        </div>
    </div>
</nav>
