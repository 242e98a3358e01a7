// Stand-in for the bank's ReferencePayment SOAP service (a billing service): answers verifyTransaction from an
// in-memory ledger that starts empty, so every transaction is unknown (-14) until a test's own call records one.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Xml;

namespace SB24
{
    public class ReferencePaymentStandIn : IDisposable
    {
        readonly Dictionary<string, double> Ledger = new Dictionary<string, double>();
        readonly HttpListener Listener = new HttpListener();

        public ReferencePaymentStandIn(string Prefix)
        {
            Listener.Prefixes.Add(Prefix);
            Listener.Start();
            Listener.BeginGetContext(Answer, null);
        }

        public void RecordPayment(string RefNum, string MerchantID, double Amount)
        {
            lock (Ledger) Ledger[RefNum + "\n" + MerchantID] = Amount;
        }

        void Answer(IAsyncResult Call)
        {
            HttpListenerContext Context;
            try { Context = Listener.EndGetContext(Call); } catch (Exception) { return; }
            Listener.BeginGetContext(Answer, null);

            XmlDocument Request = new XmlDocument();
            Request.Load(Context.Request.InputStream);
            XmlNodeList Args = Request.SelectSingleNode("//*[local-name()='verifyTransaction']").SelectNodes("*");
            double Result;
            lock (Ledger)
                if (!Ledger.TryGetValue(Args[0].InnerText + "\n" + Args[1].InnerText, out Result)) Result = -14;

            byte[] Body = Encoding.UTF8.GetBytes(
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">" +
                "<soap:Body soap:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"><ns:verifyTransactionResponse xmlns:ns=\"urn:Foo\">" +
                "<result>" + XmlConvert.ToString(Result) + "</result>" +
                "</ns:verifyTransactionResponse></soap:Body></soap:Envelope>");
            Context.Response.ContentType = "text/xml; charset=utf-8";
            Context.Response.OutputStream.Write(Body, 0, Body.Length);
            Context.Response.Close();
        }

        public void Dispose()
        {
            Listener.Close();
        }

        static void Main(string[] args)
        {
            new ReferencePaymentStandIn(args[0]);
            Console.WriteLine("ReferencePayment stand-in on " + args[0]);
            System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
        }
    }
}
