<%@ Page Language="C#" %>
<script runat="server">
void Page_Load(object sender, EventArgs e)
{
    PluginName.Text = Shop.Plugin.PluginName;
    SettingList.DataSource = Shop.Plugin.DescribeSettings();
    SettingList.DataBind();
    if (Request.QueryString["Order_ID"] == null) return;
    PluginsInterface.OrderData Order = new PluginsInterface.OrderData();
    Order.Order_ID = int.Parse(Request.QueryString["Order_ID"]);
    Order.Order_SubTotal = int.Parse(Request.QueryString["amount"]);
    Order.PaymentMethod_ID = 1;
    Shop.Orders[Order.Order_ID] = Order;
    Shop.Plugin.ProcessPayment(this, Order, Shop.Settings());
}
</script>
<html>
<head runat="server"><title>Pay</title></head>
<body>
<form runat="server">
<asp:ScriptManager runat="server" />
<h1><asp:Literal ID="PluginName" runat="server" /></h1>
<asp:GridView ID="SettingList" runat="server" />
</form>
</body>
</html>
