<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="default.aspx.cs" Inherits="dorronia._default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>School office</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2><asp:Label ID="Label1" runat="server" Text="School office"></asp:Label></h2>
        <ul>
            <li><a id="A1" runat="server" href="~/student_details.aspx">Register a student</a></li>
            <li><a id="A2" runat="server" href="~/student_detailsedit.aspx">Edit a student</a></li>
            <li><a id="A3" runat="server" href="~/student_monthly_fees.aspx">Monthly fees</a></li>
            <li><a id="A4" runat="server" href="~/staff_details.aspx">Register a staff member</a></li>
            <li><a id="A5" runat="server" href="~/staff_detailsedit.aspx">Edit a staff member</a></li>
            <li><a id="A6" runat="server" href="~/remuneration_details.aspx">Staff remuneration</a></li>
            <li><a id="A7" runat="server" href="~/Account/Login.aspx">Sign in</a></li>
        </ul>
    </form>
</body>
</html>
