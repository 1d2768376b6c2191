<%@ Page Language="C#" AutoEventWireup="true" Inherits="manage_Room_HouseManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>会员小屋管理</title></head>
<body>
<form id="form1" runat="server">
<h3>会员小屋管理</h3>
<a href="RoomGuid.aspx">返回</a>
<table border="1">
<tr><th>ID</th><th>会员ID</th><th>物品ID</th></tr>
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate>
<tr><td><%# Eval("id") %></td><td><%# Eval("UserID") %></td><td><%# Eval("ItemID") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p>共 <asp:Label ID="Allnum" runat="server" /> 条
<asp:Label ID="Toppage" runat="server" /> <asp:Label ID="Nextpage" runat="server" />
<asp:Label ID="Downpage" runat="server" /> <asp:Label ID="Endpage" runat="server" />
第 <asp:Label ID="Nowpage" runat="server" />/<asp:Label ID="PageSize" runat="server" /> 页
每页 <asp:Label ID="pagess" runat="server" /> 条
转到 <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" /> 页</p>
</form>
</body>
</html>
