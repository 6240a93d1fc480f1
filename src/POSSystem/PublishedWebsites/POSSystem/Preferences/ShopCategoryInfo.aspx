<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ShopCategoryInfo.aspx.cs" Inherits="Preferences_ShopCategoryInfo" %>
<!DOCTYPE html>
<html>
<head>
    <title>Shop Category</title>
    <script type="text/javascript">
        var sNameHtml = {};

        function showButtons(i, bEdit)
        {
            document.getElementById("btnE_" + i).style.display = bEdit ? "none" : "";
            document.getElementById("btnD_" + i).style.display = bEdit ? "none" : "";
            document.getElementById("btnS_" + i).style.display = bEdit ? "" : "none";
            document.getElementById("btnRe_" + i).style.display = bEdit ? "" : "none";
        }

        function onEditRow(i)
        {
            var td = document.getElementById("tdShopCateName_" + i);
            var sName = td.textContent;
            sNameHtml[i] = td.innerHTML;
            td.innerHTML = "<input type=\"text\" id=\"txtShopCateName_" + i + "\" />";
            document.getElementById("txtShopCateName_" + i).value = sName;
            showButtons(i, true);
        }

        function onSaveRow(i)
        {
            window.location = "ShopCategoryInfo.aspx?act=s&ShopCategoryId=" + document.getElementById("tdShopCateId_" + i).textContent.trim() +
                "&ShopCategoryName=" + encodeURIComponent(document.getElementById("txtShopCateName_" + i).value);
        }

        function onRestoreRow(i)
        {
            document.getElementById("tdShopCateName_" + i).innerHTML = sNameHtml[i];
            showButtons(i, false);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Shop Category</h2>
        <label for="txtShopCat">Shop Category</label>
        <asp:TextBox ID="txtShopCat" runat="server" />
        <asp:Button ID="btnAddShopCat" runat="server" Text="Add" OnClick="btnAddShopCat_Click" />
        <div id="tbContent" runat="server"></div>
    </form>
</body>
</html>
