<%@ Page Language="C#" AutoEventWireup="true" Inherits="manage_Room_ObjectManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>物品管理</title></head>
<body>
<form id="form1" runat="server">
<h3>物品管理</h3>
<a href="RoomGuid.aspx">返回</a> | <a href="Object.aspx">添加物品</a>
<table border="1">
<tr><th>选择</th><th>ID</th><th>物品名称</th><th>所属分类</th><th>价格</th><th>操作</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="Item" value="<%# Eval("id") %>" /></td>
<td><%# Eval("id") %></td><td><%# Eval("OrnamentName") %></td><td><%# ObjectClassname(Eval("ObjectClass").ToString()) %></td><td><%# Eval("Price") %></td>
<td><a href="Object.aspx?menu=edit&ID=<%# Eval("id") %>">修改</a>
<a href="ObjectManage.aspx?menu=del&id=<%# Eval("id") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:CheckBox ID="Checkall" runat="server" Text="全选" onclick="for(var b of document.getElementsByName('Item'))b.checked=document.getElementById('Checkall').checked" />
<asp:Button ID="Button3" runat="server" Text="删除选中" OnClick="Button3_Click" />
<p>共 <asp:Label ID="Allnum" runat="server" /> 条
<asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" />
<asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
第 <asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" /> 页
每页 <asp:Label ID="pagess" runat="server" /> 条
转到 <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" /> 页</p>
</form>
</body>
</html>
