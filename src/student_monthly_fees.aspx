<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="student_monthly_fees.aspx.cs" Inherits="dorronia.student_monthly_fees" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Monthly fees</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager_1" runat="server"></asp:ScriptManager>
        <p><a href="default.aspx">Home</a> | <asp:Label ID="lblUser" runat="server"></asp:Label> |
            <asp:LinkButton ID="Linkdownload" runat="server" Text="Download CSV" OnClick="linkDownload_Click" /> |
            <asp:LinkButton ID="linkLogout" runat="server" Text="Sign out" OnClick="linkLogout_Click" /></p>
        <h2>Monthly fees</h2>
        <asp:UpdatePanel ID="UpdatePanel4" runat="server">
            <ContentTemplate>
            <p>Student: <asp:DropDownList ID="ddlStdNm" runat="server"></asp:DropDownList></p>
            <p>Date paid: <asp:TextBox ID="txtmonthlyfeespaiddt" runat="server" placeholder="dd/mm/yyyy"></asp:TextBox></p>
            <p>Month: <asp:DropDownList ID="ddlmonthamtpaid" runat="server">
                <asp:ListItem Value=""></asp:ListItem>
                <asp:ListItem>January</asp:ListItem>
                <asp:ListItem>February</asp:ListItem>
                <asp:ListItem>March</asp:ListItem>
                <asp:ListItem>April</asp:ListItem>
                <asp:ListItem>May</asp:ListItem>
                <asp:ListItem>June</asp:ListItem>
                <asp:ListItem>July</asp:ListItem>
                <asp:ListItem>August</asp:ListItem>
                <asp:ListItem>September</asp:ListItem>
                <asp:ListItem>October</asp:ListItem>
                <asp:ListItem>November</asp:ListItem>
                <asp:ListItem>December</asp:ListItem>
            </asp:DropDownList></p>
            <p>Year: <asp:DropDownList ID="ddlyearamtpaid" runat="server">
                <asp:ListItem Value=""></asp:ListItem>
                <asp:ListItem>2024</asp:ListItem>
                <asp:ListItem>2025</asp:ListItem>
                <asp:ListItem>2026</asp:ListItem>
                <asp:ListItem>2027</asp:ListItem>
                <asp:ListItem>2028</asp:ListItem>
            </asp:DropDownList></p>
            <p>Monthly amount paid: <asp:TextBox ID="txtmonthlypaidamt" runat="server"></asp:TextBox></p>
            <p>Special contribution paid: <asp:TextBox ID="txtspecialcontripaidamt" runat="server"></asp:TextBox></p>
            <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /></p>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
