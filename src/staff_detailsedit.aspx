<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="staff_detailsedit.aspx.cs" Inherits="dorronia.staff_detailsedit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Edit a staff member</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager_1" runat="server"></asp:ScriptManager>
        <p><a href="default.aspx">Home</a> | <asp:Label ID="lblUser" runat="server"></asp:Label> |
            <asp:LinkButton ID="Linkdownload" runat="server" Text="Download CSV" OnClick="linkDownload_Click" /> |
            <asp:LinkButton ID="linkLogout" runat="server" Text="Sign out" OnClick="linkLogout_Click" /></p>
        <h2>Edit a staff member</h2>
        <asp:UpdatePanel ID="UpdatePanel4" runat="server">
            <ContentTemplate>
            <p><asp:DropDownList ID="ddlNmstaff" runat="server"></asp:DropDownList> <asp:Button ID="btnShow" runat="server" Text="Show" OnClick="btnShow_Click" /></p>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
            <div id="divConsvData" runat="server" visible="false">
            <p>Address: <asp:TextBox ID="txtaddress" runat="server"></asp:TextBox></p>
            <p>Engagement date: <asp:TextBox ID="txtengmntdt" runat="server" placeholder="dd/mm/yyyy"></asp:TextBox></p>
            <p>Category: <asp:DropDownList ID="ddlstaffcategory" runat="server">
                <asp:ListItem Value=""></asp:ListItem>
                <asp:ListItem>Teaching</asp:ListItem>
                <asp:ListItem>Non-Teaching</asp:ListItem>
            </asp:DropDownList></p>
            <p>Job details: <asp:TextBox ID="txtjobdetails" runat="server"></asp:TextBox></p>
            <p>Contact number: <asp:TextBox ID="txtstaffcontctno" runat="server"></asp:TextBox></p>
            <p>Subject: <asp:DropDownList ID="ddlSubject" runat="server">
                <asp:ListItem Value=""></asp:ListItem>
                <asp:ListItem>English</asp:ListItem>
                <asp:ListItem>Hindi</asp:ListItem>
                <asp:ListItem>Mathematics</asp:ListItem>
                <asp:ListItem>Science</asp:ListItem>
                <asp:ListItem>Social Studies</asp:ListItem>
                <asp:ListItem>Computer</asp:ListItem>
            </asp:DropDownList></p>
            </div>
            <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" Visible="false" /></p>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
