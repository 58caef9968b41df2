<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="remuneration_details.aspx.cs" Inherits="dorronia.remuneration_details" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Staff remuneration</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager_1" runat="server"></asp:ScriptManager>
        <p><a href="default.aspx">Home</a> | <asp:Label ID="lblUser" runat="server"></asp:Label> |
            <asp:LinkButton ID="Linkdownload" runat="server" Text="Download CSV" OnClick="linkDownload_Click" /> |
            <asp:LinkButton ID="linkLogout" runat="server" Text="Sign out" OnClick="linkLogout_Click" /></p>
        <h2>Staff remuneration</h2>
        <asp:UpdatePanel ID="UpdatePanel4" runat="server">
            <ContentTemplate>
            <p>Staff member: <asp:DropDownList ID="ddlNmstaff" runat="server"></asp:DropDownList></p>
            <p>Remuneration: <asp:TextBox ID="txtremuneration" runat="server"></asp:TextBox></p>
            <p>Date paid: <asp:TextBox ID="txtremunerationdt" runat="server" placeholder="dd/mm/yyyy"></asp:TextBox></p>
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
            <p>Mode of payment: <asp:DropDownList ID="ddlmodeofpayment" runat="server">
                <asp:ListItem Value=""></asp:ListItem>
                <asp:ListItem>Cash</asp:ListItem>
                <asp:ListItem>Cheque</asp:ListItem>
                <asp:ListItem>Bank Transfer</asp:ListItem>
                <asp:ListItem>UPI</asp:ListItem>
            </asp:DropDownList></p>
            <p>Transaction number: <asp:TextBox ID="txttransactionno" runat="server"></asp:TextBox></p>
            <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" /></p>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
