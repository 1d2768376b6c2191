<%@ Page Language="C#" AutoEventWireup="true" Inherits="manage_Room_RoomGuid" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>小屋管理</title></head>
<body>
<form id="formGuide" runat="server">
<h3>小屋管理</h3>
<ul>
<li><a href="ClassManage.aspx">物品分类管理</a></li>
<li><a href="AddClass.aspx">添加物品分类</a></li>
<li><a href="ObjectManage.aspx">物品管理</a></li>
<li><a href="Object.aspx">添加物品</a></li>
<li><a href="HouseManage.aspx">会员小屋管理</a></li>
</ul>
</form>
</body>
</html>
