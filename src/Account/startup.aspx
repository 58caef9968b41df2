<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="startup.aspx.cs" Inherits="dorronia.Account.startup" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>startup</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
