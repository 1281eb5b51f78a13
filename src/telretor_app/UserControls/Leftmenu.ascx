<%@ Control Language="C#" AutoEventWireup="true" CodeFile="Leftmenu.ascx.cs" Inherits="Leftmenu" %>
<div class="sidebar">
    <img id="ImgCompanyLogo" runat="server" class="logo" alt="" />
    <ul id="ulMenu" runat="server" class="nav flex-column"></ul>
</div>
<script>
    document.querySelectorAll(".sidebar [data-toggle='collapse']").forEach(function (link) {
        link.onclick = function () {
            document.getElementById(link.getAttribute("href").substring(1)).classList.toggle("show");
            return false;
        };
    });
</script>
