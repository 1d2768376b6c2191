<%@ Page Language="C#" AutoEventWireup="true" Inherits="manage_Room_Object" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>物品</title></head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="LblTitle" runat="server" Text="添加物品" /></h3>
<a href="ObjectManage.aspx">返回</a>
<p>物品名称：<asp:TextBox ID="OrnamentName" runat="server" /></p>
<p>所属分类：<asp:DropDownList ID="ObjectClass" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="ObjectClass" ErrorMessage="请选择分类" /></p>
<p>图片地址：<asp:TextBox ID="OrnamentSrc" runat="server" /></p>
<p>价格：<asp:TextBox ID="Price" runat="server" /></p>
<p>等级：<asp:TextBox ID="Rank" runat="server" /></p>
<p>积分：<asp:TextBox ID="Point" runat="server" /></p>
<p>排序：<asp:TextBox ID="OrderID" runat="server" /></p>
<p><asp:CheckBox ID="Shelves" runat="server" Text="上架" /></p>
<p>有效期：<asp:TextBox ID="Validity" runat="server" /> 天</p>
<p>物品说明：<asp:TextBox ID="ItemInfo" runat="server" TextMode="MultiLine" /></p>
<asp:Button ID="EBtnSubmit" runat="server" Text="保存" OnClick="EBtnSubmit_Click" />
</form>
</body>
</html>
