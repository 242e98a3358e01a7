/*
 * Implements a payment plugin that sends the shopper's browser to a card gateway and checks the
 * result when the browser comes back. DescribeSettings declares the two merchant settings.
 * ProcessPayment reads the merchant ID from the serialized settings XML and builds an absolute
 * return URL that carries the payment method and order IDs. It then puts a hidden form in the page
 * header and registers a startup script that auto-submits it. ProcessResponse runs on the return
 * page: it checks the posted reservation number against the order, then asks the ReferencePayment
 * web service to verify the reference number and compares the returned amount with the order
 * subtotal.
 */
using System;
using System.Web;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using PluginsInterface;
using System.Text;

namespace BankSamanPlugin
{
    /// <summary>
    /// The host calls ProcessPayment on the checkout page and ProcessResponse later on
    /// PaymentReturnPage.aspx, passing the same serialized settings to both.
    /// </summary>
    public class BankSamanPayment : IPaymentInterface
    {
        public string PluginName
        {
            get { return "Bank Saman Payment Plugin"; }
        }

        /// <summary>
        /// The item names "MerchantID" and "MerchantPassword" must match the names the processing
        /// methods look up in the deserialized list; both default to an empty string.
        /// </summary>
        public List<ConfigItem> DescribeSettings()
        {
            List<ConfigItem> Accounts = new List<ConfigItem>();
            Accounts.Add(new ConfigItem(SettingTypes.Text, "MerchantID", "شناسه پذیرنده", string.Empty));
            Accounts.Add(new ConfigItem(SettingTypes.Text, "MerchantPassword", "رمز پذیرنده", string.Empty));
            return Accounts;
        }

        public bool ProcessPayment(Page SourcePage, OrderData Order, string SerializedSettings)
        {
            String MerchantID = string.Empty;
            String MerchantPassword = string.Empty;
            // A name missing from the XML leaves its value as an empty string, and if a name
            // appears twice the last item wins.
            List<ConfigItem> Accounts = (List<ConfigItem>)PluginsInterface.SerializationUtils.XmlTo(SerializedSettings, typeof(List<ConfigItem>));

            foreach (ConfigItem Account in Accounts)
            {
                if (Account.ItemName == "MerchantID") MerchantID = Account.ItemValue;
                if (Account.ItemName == "MerchantPassword") MerchantPassword = Account.ItemValue;
            }

            String URL = HttpContext.Current.Request.Url.AbsoluteUri.Remove(HttpContext.Current.Request.Url.AbsoluteUri.IndexOf(HttpContext.Current.Request.Url.AbsolutePath));
            // ResolveUrl expands "~" to the application root, and the query string lets the return
            // page find the payment method and order.
            String CompletePath = SourcePage.ResolveUrl("~/PaymentReturnPage.aspx") + "?PaymentMethodID=" + Order.PaymentMethod_ID + "&Order_ID=" + Order.Order_ID;

            // RedirectURL:        e.g. http://www.example.com/Payload/PaymentReturnPage.aspx
            String RedirectURL = URL + CompletePath;

            // ResNum is the order ID, which ProcessResponse later compares with the posted ResNum.
            String PostData = GetForm(Order.Order_SubTotal.ToString(), MerchantID, Order.Order_ID.ToString(), RedirectURL);
            String PostJS = GetPostJS("_xclick");

            // InsertData
            LiteralControl literal = new LiteralControl(PostData);
            // The form must be in the page before the startup script runs, since the script finds
            // it by the name "_xclick".
            SourcePage.Header.Controls.Add(literal);

            // The true argument makes ASP.NET wrap the script in script tags, and the key stops it
            // being registered twice on one page.
            ScriptManager.RegisterStartupScript(SourcePage, SourcePage.GetType(), "_BankSamanFormHandlerScript", PostJS, true);

            // Returning true only means the redirect form was set up; the payment itself happens
            // after the browser posts to the gateway.
            return true;
        }

        public PaymentResponse ProcessResponse(Page SourcePage, OrderData Order, string SerializedSettings)
        {
            PaymentResponse res = new PaymentResponse();

            String MerchantID = string.Empty;
            String MerchantPassword = string.Empty;
            List<ConfigItem> Accounts = (List<ConfigItem>)PluginsInterface.SerializationUtils.XmlTo(SerializedSettings, typeof(List<ConfigItem>));
            foreach (ConfigItem Account in Accounts)
            {
                if (Account.ItemName == "MerchantID") MerchantID = Account.ItemValue;
            }

            // These fields are posted by the gateway to the return page; any of them is null if
            // absent.
            string ResNum = SourcePage.Request.Form["ResNum"];
            string RefNum = SourcePage.Request.Form["RefNum"];
            string State = SourcePage.Request.Form["State"];

            int TransactionAmount = Order.Order_SubTotal;

            SB24Service.ReferencePayment Service = new SB24Service.ReferencePayment();

            // An OK state whose ResNum differs from this order's ID, e.g. order 1005 with ResNum
            // "1006", fails with -14 without calling the service.
            if ("OK".Equals(State) && !Order.Order_ID.ToString().Equals(ResNum))
            {
                res.Successful = false;
                res.ResponseCode = -14;
                res.ResponseMessage = GetErrorDescription(res.ResponseCode);
                res.Transaction_ID = RefNum;
            }
            else if ("OK".Equals(State))
            {
                // The code treats a positive result as the verified amount and a negative one as a
                // gateway error code.
                double Success = Service.verifyTransaction(RefNum, MerchantID);
                // The cast truncates any fraction, so 50000.0 matches a subtotal of 50000.
                if ((int)Success == TransactionAmount)
                {
                    res.Successful = true;
                    res.ResponseCode = 0;
                    res.ResponseMessage = "OK";
                    res.Transaction_ID = RefNum;
                }
                else
                {
                    res.Successful = false;
                    // A positive but different amount becomes -2, and a negative result is kept as
                    // its own code. A result of 0 gives code 0, which has an empty description.
                    res.ResponseCode = Success > 0 ? -2 : (int)Success;
                    res.ResponseMessage = GetErrorDescription(res.ResponseCode);
                    res.Transaction_ID = RefNum;
                }
            }
            else
            {
                res.Successful = false;
                // Any state other than "OK", including a missing one, lands here; the raw state
                // text becomes the message and no Transaction_ID is set.
                res.ResponseCode = -255; // Manual
                res.ResponseMessage = State;
            }
            return res;
        }

        /// <summary>
        /// Produces the client script that locates the form named "_xclick" and submits it.
        /// </summary>
        String GetPostJS(String strFormId)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("var ctlForm = document.forms.namedItem(\"_xclick\");");
            sb.Append("ctlForm.submit();");

            return sb.ToString();
        }

        /// <summary>
        /// string.Format fills placeholders {0} to {3} in order with amount, merchant ID,
        /// reservation number and return URL.
        /// </summary>
        String GetForm(String TotalAmount, String MerchantID, String ReservationNumber, String RedirectURL)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<form id=\"_xclick\" name=\"_xclick\" action=\"https://acquirer.sb24.com/CardServices/controller\" method=\"post\">");       
            sb.Append("<input type=\"hidden\" name=\"Amount\" value=\"{0}\">");
            sb.Append("<input type=\"hidden\" name=\"MID\" value=\"{1}\">");
            sb.Append("<input type=\"hidden\" name=\"ResNum\" value=\"{2}\">");
            sb.Append("<input type=\"hidden\" name=\"RedirectURL\" value=\"{3}\">");
            sb.Append("</form>");

            return string.Format(sb.ToString(), TotalAmount, MerchantID, ReservationNumber, RedirectURL);
        }

        /// <summary>
        /// Maps gateway codes -1 through -18 to text; any other code, such as 0 or -255, returns an
        /// empty string.
        /// </summary>
        private String GetErrorDescription(int Message_ID)
        {
            string strResCode = string.Empty;

            switch (Message_ID)
            {
                case -1:
                    strResCode = "خطای داخلی شبکه مالی";
                    break;
                case -2:
                    strResCode = "سپرده ها برابر نیستند";
                    break;
                case -3:
                    strResCode = "ورودی ها حاوی کاراکترهای غیرمجاز هستند";
                    break;
                case -4:
                    strResCode = "کد پذیرنده و یا کلمه عبور آن اشتباه است";
                    break;
                case -5:
                    strResCode = "Database Exception";
                    break;
                case -6:
                    strResCode = "سند قبلا برگشت کامل یافته است";
                    break;
                case -7:
                    strResCode = "رسید دیجیتالی تهی است";
                    break;
                case -8:
                    strResCode = "طول ورودی ها بیشتر از حد مجاز است";
                    break;
                case -9:
                    strResCode = "وجود کاراکترهای غیرمجاز در مبلغ برگشتی";
                    break;
                case -10:
                    strResCode = "رسید دیجیتالی حاوی کاراکترهای غیرمجاز است";
                    break;
                case -11:
                    strResCode = "طول ورودی ها کمتر از حد مجاز است";
                    break;
                case -12:
                    strResCode = "مبلغ برگشتی منفی است";
                    break;
                case -13:
                    strResCode = "مبلغ برگشتی برای برگشت جزئی بیش از مبلغ برگشت نخورده رسیده دیجیتالی است";
                    break;
                case -14:
                    strResCode = "چنین تراکنشی تعریف نشده است";
                    break;
                case -15:
                    strResCode = "مبلغ برگشتی بصورت اعشاری داده شده است";
                    break;
                case -16:
                    strResCode = "خطای داخلی سیستم";
                    break;
                case -17:
                    strResCode = "برگشت زدن جزئی تراکنشی که با کارتی غیر از بانک سامان انجام شده است";
                    break;
                case -18:
                    strResCode = "IP Address پذیرنده نامعتبر است";
                    break;
            }

            return strResCode;
        }

    }
}
