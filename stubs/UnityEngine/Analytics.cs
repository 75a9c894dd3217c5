// Stand-in for UnityEngine.Analytics: nothing is sent; each custom event, transaction and user id is
// recorded in Analytics.events / Analytics.transactions / Analytics.userId, and every call answers Ok.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    /// <summary>
    /// Only Ok exists here; Unity's AnalyticsResult also has values such as NotInitialized and
    /// TooManyItems that its calls can return.
    /// </summary>
    public enum AnalyticsResult { Ok }

    public static class Analytics
    {
        public static readonly List<KeyValuePair<string, IDictionary<string, object>>> events = new List<KeyValuePair<string, IDictionary<string, object>>>();
        public static readonly List<object[]> transactions = new List<object[]>();
        public static string userId;

        public static AnalyticsResult CustomEvent(string customEventName)
        {
            return CustomEvent(customEventName, new Dictionary<string, object>());
        }

        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            events.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, eventData));
            return AnalyticsResult.Ok;
        }

        public static AnalyticsResult Transaction(string productId, decimal amount, string currency, string receiptPurchaseData, string signature)
        {
            transactions.Add(new object[] { productId, amount, currency, receiptPurchaseData, signature });
            return AnalyticsResult.Ok;
        }

        public static AnalyticsResult SetUserId(string id)
        {
            userId = id;
            return AnalyticsResult.Ok;
        }
    }
}
