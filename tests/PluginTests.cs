using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using BankSamanPlugin;
using PluginsInterface;
using Xunit;

public class PluginTests : IClassFixture<PluginTests.ExampleShop>
{
    // Starts the example as `example/run` does, with the bank's stand-in held here on the address web.config names.
    public class ExampleShop : IDisposable
    {
        /// <summary>
        /// This climbs four folders from the test binary's folder, so the build output must sit
        /// four levels below the folder that holds example/.
        /// </summary>
        public readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        public readonly SB24.ReferencePaymentStandIn Bank;

        public ExampleShop()
        {
            Bank = new SB24.ReferencePaymentStandIn(new Uri(Setting("SB24Service.ReferencePayment")).GetLeftPart(UriPartial.Authority) + "/");
            Run("");
            // Tries 0 to 60 each swallow a WebException and wait a second. The 61st failure is
            // rethrown and fails the whole fixture.
            for (int Try = 0; ; Try++)
            {
                try { Get(0, 0); return; }
                catch (WebException) { if (Try == 60) throw; System.Threading.Thread.Sleep(1000); }
            }
        }

        public string Setting(string Key)
        {
            // First throws if no add element has exactly this key.
            return XDocument.Load(Path.Combine(Root, "example/web.config")).Descendants("add").First(a => (string)a.Attribute("key") == Key).Attribute("value").Value;
        }

        void Run(string Argument)
        {
            // The argument is appended straight after the script path, so it must begin with a
            // space: " stop" runs "run stop", and "" runs the plain start.
            ProcessStartInfo Start = new ProcessStartInfo("bash", Path.Combine(Root, "example/run") + Argument) { UseShellExecute = false };
            Start.EnvironmentVariables["SB24_STANDIN"] = "no";
            // The constructor blocks here until the script exits, so the script must return once
            // the site is launched.
            Process.Start(Start).WaitForExit();
        }

        public string Get(int OrderID, int Amount)
        {
            return new WebClient { Encoding = Encoding.UTF8 }.DownloadString("http://127.0.0.1:8080/Default.aspx?Order_ID=" + OrderID + "&amount=" + Amount);
        }

        public string Return(int OrderID, string ResNum, string RefNum, string State)
        {
            NameValueCollection Form = new NameValueCollection { { "ResNum", ResNum }, { "RefNum", RefNum }, { "State", State } };
            return Encoding.UTF8.GetString(new WebClient().UploadValues("http://127.0.0.1:8080/PaymentReturnPage.aspx?PaymentMethodID=1&Order_ID=" + OrderID, Form));
        }

        public void Dispose()
        {
            Run(" stop");
            Bank.Dispose();
        }
    }

    readonly ExampleShop Shop;
    readonly string MerchantID;

    public PluginTests(ExampleShop Shop)
    {
        this.Shop = Shop;
        MerchantID = Shop.Setting("MerchantID");
    }

    [Fact]
    public void ShowsItsNameAndSettings()
    {
        IPaymentInterface Plugin = new BankSamanPayment();
        Assert.Equal("Bank Saman Payment Plugin", Plugin.PluginName);
        // Each setting is flattened to "type name title value". The trailing space in both
        // expected strings means every ItemValue comes back empty or null.
        Assert.Equal(new[] { "Text MerchantID شناسه پذیرنده ", "Text MerchantPassword رمز پذیرنده " },
            Plugin.DescribeSettings().Select(c => c.ItemType + " " + c.ItemName + " " + c.ItemTitle + " " + c.ItemValue));
    }

    [Fact]
    public void PaymentPostsTheOrderToTheBank()
    {
        string Page = Shop.Get(42, 15000);
        // Amount and ResNum echo the query string, MID comes from web.config, and RedirectURL
        // carries PaymentMethodID=1 and the same order.
        Assert.Contains("<form id=\"_xclick\" name=\"_xclick\" action=\"https://acquirer.sb24.com/CardServices/controller\" method=\"post\">" +
            "<input type=\"hidden\" name=\"Amount\" value=\"15000\"><input type=\"hidden\" name=\"MID\" value=\"" + MerchantID + "\">" +
            "<input type=\"hidden\" name=\"ResNum\" value=\"42\"><input type=\"hidden\" name=\"RedirectURL\" " +
            "value=\"http://127.0.0.1:8080/PaymentReturnPage.aspx?PaymentMethodID=1&Order_ID=42\"></form>", Page);
        Assert.Contains("var ctlForm = document.forms.namedItem(\"_xclick\");ctlForm.submit();", Page);
    }

    [Fact]
    public void PaidOrderIsVerifiedByTheBank()
    {
        Shop.Get(43, 20000);
        Shop.Bank.RecordPayment("R43", MerchantID, 20000);
        Assert.Contains("Successful: True\nResponseCode: 0\nResponseMessage: OK\nTransaction_ID: R43\n", Shop.Return(43, "43", "R43", "OK"));
    }

    /// <summary>
    /// Expected continues after "ResponseCode: ". A cancel gives -255 with an empty Transaction_ID,
    /// and ResNum 45 against order 44 gives -14. A RefNum absent from the ledger gives -14, and
    /// P44, paid 29000 on a 30000 order, gives -2.
    /// </summary>
    [Theory]
    [InlineData("44", "R44", "Canceled By User", "-255\nResponseMessage: Canceled By User\nTransaction_ID: \n")]
    [InlineData("45", "R44", "OK", "-14\nResponseMessage: چنین تراکنشی تعریف نشده است\nTransaction_ID: R44\n")]
    [InlineData("44", "UNKNOWN", "OK", "-14\nResponseMessage: چنین تراکنشی تعریف نشده است\nTransaction_ID: UNKNOWN\n")]
    [InlineData("44", "P44", "OK", "-2\nResponseMessage: سپرده ها برابر نیستند\nTransaction_ID: P44\n")]
    public void UnpaidReturnsAreRefused(string ResNum, string RefNum, string State, string Expected)
    {
        // R44 is paid at the bank, so only the plug-in's own checks refuse the first two; P44 is paid short.
        Shop.Get(44, 30000);
        // Ledger writes overwrite by key, so recording again for every InlineData case leaves the
        // same entries.
        Shop.Bank.RecordPayment("R44", MerchantID, 30000);
        Shop.Bank.RecordPayment("P44", MerchantID, 29000);
        Assert.Contains("Successful: False\nResponseCode: " + Expected, Shop.Return(44, ResNum, RefNum, State));
    }
}
