<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="dorronia.Account.Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Sign in</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Sign in</h2>
        <p>User id: <asp:TextBox ID="txtUserName" runat="server"></asp:TextBox></p>
        <p>Password: <asp:TextBox ID="txtUserPass" runat="server" TextMode="Password"></asp:TextBox></p>
        <p><asp:Button ID="cmdLogin" runat="server" Text="Sign in" OnClick="cmdLogin_Click" /></p>
        <p><asp:LinkButton ID="LinkButtonCantLogIn" runat="server" Text="Can't log in?" OnClick="LinkButtonCantLogIn_Click" /></p>
        <p><asp:Label ID="lblMsg" runat="server"></asp:Label></p>
    </form>
</body>
</html>
