<%@ Page Language="C#" %>
<script runat="server">
PluginsInterface.PaymentResponse Result;
void Page_Load(object sender, EventArgs e)
{
    Result = Shop.Plugin.ProcessResponse(this, Shop.Orders[int.Parse(Request.QueryString["Order_ID"])], Shop.Settings());
}
</script>
<html>
<body>
<pre>
Successful: <%: Result.Successful %>
ResponseCode: <%: Result.ResponseCode %>
ResponseMessage: <%: Result.ResponseMessage %>
Transaction_ID: <%: Result.Transaction_ID %>
</pre>
</body>
</html>
