<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="student_detailsedit.aspx.cs" Inherits="dorronia.student_detailsedit" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Edit a student</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager_1" runat="server"></asp:ScriptManager>
        <p><a href="default.aspx">Home</a> | <asp:Label ID="lblUser" runat="server"></asp:Label> |
            <asp:LinkButton ID="Linkdownload" runat="server" Text="Download CSV" OnClick="linkDownload_Click" /> |
            <asp:LinkButton ID="linkLogout" runat="server" Text="Sign out" OnClick="linkLogout_Click" /></p>
        <h2>Edit a student</h2>
        <asp:UpdatePanel ID="UpdatePanel4" runat="server">
            <ContentTemplate>
            <p><asp:DropDownList ID="ddlstdNm" runat="server"></asp:DropDownList> <asp:Button ID="btnShow" runat="server" Text="Show" OnClick="btnShow_Click" /></p>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
            <div id="divConsvData" runat="server" visible="false">
            <p>Address: <asp:TextBox ID="txtstdadd" runat="server"></asp:TextBox></p>
            <p>Village: <asp:TextBox ID="txtvillage" runat="server"></asp:TextBox></p>
            <p>Gram panchayat: <asp:TextBox ID="txtgrmpnch" runat="server"></asp:TextBox></p>
            <p>Contact number: <asp:TextBox ID="txtcontnum" runat="server"></asp:TextBox></p>
            <p>Application date: <asp:TextBox ID="txtapplidt" runat="server" placeholder="dd/mm/yyyy"></asp:TextBox></p>
            <p>Applied for: <asp:DropDownList ID="ddlappliedfor" runat="server">
                <asp:ListItem Value=""></asp:ListItem>
                <asp:ListItem>Nursery</asp:ListItem>
                <asp:ListItem>LKG</asp:ListItem>
                <asp:ListItem>UKG</asp:ListItem>
                <asp:ListItem>Class 1</asp:ListItem>
                <asp:ListItem>Class 2</asp:ListItem>
                <asp:ListItem>Class 3</asp:ListItem>
                <asp:ListItem>Class 4</asp:ListItem>
                <asp:ListItem>Class 5</asp:ListItem>
                <asp:ListItem>Class 6</asp:ListItem>
                <asp:ListItem>Class 7</asp:ListItem>
                <asp:ListItem>Class 8</asp:ListItem>
                <asp:ListItem>Class 9</asp:ListItem>
                <asp:ListItem>Class 10</asp:ListItem>
            </asp:DropDownList></p>
            <p>Admission fees paid: <asp:TextBox ID="txtadmissionfeespaid" runat="server"></asp:TextBox></p>
            <p>Month paid: <asp:DropDownList ID="ddlmonthamtpaid" runat="server">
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
            <p>Year paid: <asp:DropDownList ID="ddlyearamtpaid" runat="server">
                <asp:ListItem Value=""></asp:ListItem>
                <asp:ListItem>2024</asp:ListItem>
                <asp:ListItem>2025</asp:ListItem>
                <asp:ListItem>2026</asp:ListItem>
                <asp:ListItem>2027</asp:ListItem>
                <asp:ListItem>2028</asp:ListItem>
            </asp:DropDownList></p>
            <p>Monthly amount paid: <asp:TextBox ID="txtmonthlypaidamt" runat="server"></asp:TextBox></p>
            <p>Special contribution paid: <asp:TextBox ID="txtspecialcontripaidmt" runat="server"></asp:TextBox></p>
            <p>Discontinued from: <asp:TextBox ID="txtdiscontdfrm" runat="server" placeholder="dd/mm/yyyy"></asp:TextBox></p>
            </div>
            <p><asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" Visible="false" /></p>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
