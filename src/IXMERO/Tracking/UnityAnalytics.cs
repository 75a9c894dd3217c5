/*
 * Sends tracking events to Unity Analytics, filtering out three event types and routing purchases
 * to the transaction call and funnel steps to a renamed custom event. The result is returned as a
 * label such as Unity(Ok).
 */
using System.Collections.Generic;
using UnityEngine.Analytics;

namespace IXMERO.Tracking
{
    public class UnityAnalytics : AnalyticsService  
    {
        public bool ProcessEvent(TrackingEvent trackingEvent)
        {
            // Heartbeat, challenge stat and screen activity events are not sent to this service.
            if (trackingEvent is AssetDownloadHeartBeatEvent || 
                trackingEvent is ChallengeStatEvent ||
                trackingEvent is ScreenActivityEvent)
            {
                return false;
            }
            return true;
        }

        public string SendCustomEvent(string eventType, Dictionary<string, object> parameters)
        {
            AnalyticsResult result = SendInternal(eventType, parameters);
            return string.Format("Unity({0})", result.ToString());
        }

        private AnalyticsResult SendInternal(string eventType, Dictionary<string, object> parameters)
        {
            switch (eventType)
            {
                case "purchase_f":
                    return SendTransaction(parameters);
                case "funnel_f":
                    // Funnel events carry no parameters, only the fn_ name built from funnel_step.
                    return Analytics.CustomEvent(Formatter.GetFunnel(parameters["funnel_step"]));
                default:
                    return Analytics.CustomEvent(eventType, parameters);
            }
        }

        /// <summary>
        /// Missing keys give null: the strings stay null, and Convert.ToDecimal turns a null price
        /// into 0. A price stored as a string is parsed with the current culture.
        /// </summary>
        private AnalyticsResult SendTransaction(Dictionary<string, object> parameters)
        {
            return Analytics.Transaction(
                (string)ReturnValue("iap_sku", parameters),
                System.Convert.ToDecimal(ReturnValue("displayed_price", parameters)),
                (string)ReturnValue("price_locale", parameters),
                (string)ReturnValue("receipt_id", parameters),
                null
            );
        }

        public void SetUserId(string id)
        {
            Analytics.SetUserId(id);
        }

        /// <summary>
        /// Yields null for an absent key instead of throwing KeyNotFoundException.
        /// </summary>
        private object ReturnValue(string key, Dictionary<string, object> parameters)
        {
            if (parameters.ContainsKey(key))
                return parameters[key];

            return null;
        }
    }
}
