// Stand-in for the Adjust tracking plug-in's manager (AdjustSpectrumManager): nothing leaves the machine;
// each purchase it is sent is recorded in purchases.
using System.Collections.Generic;

public class AdjustSpectrumManager
{
    static AdjustSpectrumManager _instance;
    public static AdjustSpectrumManager instance { get { return _instance ?? (_instance = new AdjustSpectrumManager()); } }

    public readonly List<object[]> purchases = new List<object[]>();

    public void TrackPurchaseEvent(string currencyCode, double price, string orderId, string shopCode, string productId)
    {
        purchases.Add(new object[] { currencyCode, price, orderId, shopCode, productId });
    }
}
