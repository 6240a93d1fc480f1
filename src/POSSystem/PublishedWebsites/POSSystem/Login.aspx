<%-- Stand-in for the POS staff sign-in, which is not part of this code: any Staff ID signs in. --%>
<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="Login" %>
<!DOCTYPE html>
<html>
<head>
    <title>Sign in</title>
</head>
<body>
    <form method="post" action="Login.aspx">
        <label for="txtStaffID">Staff ID</label>
        <input type="text" id="txtStaffID" name="txtStaffID" />
        <input type="submit" value="Sign in" />
    </form>
</body>
</html>
