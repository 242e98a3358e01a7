// Stand-in for the shop's plug-in contract assembly, which no registry serves: only the members the plug-in uses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.UI;
using System.Xml.Serialization;

namespace PluginsInterface
{
    public interface IPaymentInterface
    {
        string PluginName { get; }
        List<ConfigItem> DescribeSettings();
        bool ProcessPayment(Page SourcePage, OrderData Order, string SerializedSettings);
        PaymentResponse ProcessResponse(Page SourcePage, OrderData Order, string SerializedSettings);
    }

    public enum SettingTypes { Text }

    public class ConfigItem
    {
        public SettingTypes ItemType { get; set; }
        public string ItemName { get; set; }
        public string ItemTitle { get; set; }
        public string ItemValue { get; set; }

        public ConfigItem() { }

        public ConfigItem(SettingTypes ItemType, string ItemName, string ItemTitle, string ItemValue)
        {
            this.ItemType = ItemType;
            this.ItemName = ItemName;
            this.ItemTitle = ItemTitle;
            this.ItemValue = ItemValue;
        }
    }

    public class OrderData
    {
        public int Order_ID { get; set; }
        public int PaymentMethod_ID { get; set; }
        public int Order_SubTotal { get; set; }
    }

    public class PaymentResponse
    {
        public bool Successful { get; set; }
        public int ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string Transaction_ID { get; set; }
    }

    public static class SerializationUtils
    {
        public static object XmlTo(string Xml, Type ObjectType)
        {
            return new XmlSerializer(ObjectType).Deserialize(new StringReader(Xml));
        }
    }
}
