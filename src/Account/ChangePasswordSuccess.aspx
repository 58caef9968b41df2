<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ChangePasswordSuccess.aspx.cs" Inherits="dorronia.Account.ChangePasswordSuccess" %>
<!DOCTYPE html>
<html>
<head>
    <title>Password changed</title>
</head>
<body>
    <p>Your password has been changed successfully.</p>
</body>
</html>
