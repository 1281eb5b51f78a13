<%@ Page Language="C#" AutoEventWireup="true" CodeFile="LogIn.aspx.cs" Inherits="LogIn" %>
<%@ Register Src="~/UserControls/Message.ascx" TagPrefix="uc" TagName="Message" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Log In</title>
    <link href="Styles/Site.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server" class="login">
        <img src="images/logo/CeaseFireLogo.jpg" class="logo" alt="CeaseFire" />
        <uc:Message ID="Message1" runat="server" ShowCloseButton="true" />
        <asp:TextBox ID="txtLoginID" runat="server" placeholder="Login ID" />
        <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" placeholder="Password" />
        <asp:Button ID="btnLogIn" runat="server" Text="Log In" OnClick="btnLogIn_Click" />
    </form>
</body>
</html>
