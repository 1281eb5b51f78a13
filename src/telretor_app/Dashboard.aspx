<%@ Page Language="C#" %>
<%@ Register Src="~/UserControls/Loginfo.ascx" TagPrefix="uc" TagName="LogInfo" %>
<%@ Register Src="~/UserControls/Leftmenu.ascx" TagPrefix="uc" TagName="Leftmenu" %>
<%@ Register Src="~/UserControls/Footer.ascx" TagPrefix="uc" TagName="Footer" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Dashboard</title>
    <link href="node_modules/material-icons/iconfont/filled.css" rel="stylesheet" />
    <link href="Styles/Site.css" rel="stylesheet" />
</head>
<body>
    <form id="form1" runat="server">
        <uc:LogInfo ID="LogInfo1" runat="server" />
        <uc:Leftmenu ID="Leftmenu1" runat="server" />
        <main class="content"><h1>Dashboard</h1></main>
        <uc:Footer ID="Footer1" runat="server" />
    </form>
</body>
</html>
