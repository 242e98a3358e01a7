// The shop's side of the example: the orders it remembers and the plug-in's settings as it stores them.
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Xml.Serialization;
using PluginsInterface;

public static class Shop
{
    public static readonly IPaymentInterface Plugin = new BankSamanPlugin.BankSamanPayment();
    public static readonly Dictionary<int, OrderData> Orders = new Dictionary<int, OrderData>();

    public static string Settings()
    {
        List<ConfigItem> Items = Plugin.DescribeSettings();
        foreach (ConfigItem Item in Items) Item.ItemValue = ConfigurationManager.AppSettings[Item.ItemName];
        StringWriter Xml = new StringWriter();
        new XmlSerializer(typeof(List<ConfigItem>)).Serialize(Xml, Items);
        return Xml.ToString();
    }
}
