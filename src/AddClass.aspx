<%@ Page Language="C#" AutoEventWireup="true" Inherits="manage_Room_AddClass" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>物品分类</title></head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="LblTitle" runat="server" Text="添加物品分类" /></h3>
<a href="ClassManage.aspx">返回</a>
<p>分类名称：<asp:TextBox ID="classname" runat="server" /></p>
<p>分类数量：<asp:TextBox ID="classnum" runat="server" /></p>
<asp:Button ID="EBtnSubmit" runat="server" Text="保存" OnClick="EBtnSubmit_Click" />
</form>
</body>
</html>
