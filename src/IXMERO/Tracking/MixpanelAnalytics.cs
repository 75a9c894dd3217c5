/*
 * Sends tracking events to Mixpanel. Funnel events are renamed from their step, and other events
 * go out with their parameters converted to Mixpanel values. Every send returns the label
 * Mixpanel.
 */
using System.Collections.Generic;
using mixpanel;

namespace IXMERO.Tracking
{
    public static class Formatter
    {
        /// <summary>
        /// The value must be a string or null, since any other type throws InvalidCastException; a
        /// step of tutorial gives fn_tutorial.
        /// </summary>
        public static string GetFunnel(object value)
        {
            return string.Format("fn_{0}", (string)value);
        }
    }

    public class MixpanelAnalytics : AnalyticsService
    {
        public bool ProcessEvent(TrackingEvent trackingEvent)
        {
            // Accepts every event.
            return true;
        }

        public string SendCustomEvent(string eventType, Dictionary<string, object> parameters)
        {
            switch (eventType)
            {
                case "funnel_f":
                    // Only the step name is sent; all other funnel parameters are dropped.
                    return SendInternal(Formatter.GetFunnel(parameters["funnel_step"]), new Value());
                default:
                    return SendInternal(eventType, CastValues(parameters));
            }
        }

        private string SendInternal(string eventName, Value value)
        {
            Mixpanel.Track(eventName, value);
            return string.Format("Mixpanel");
        }

        /// <summary>
        /// Keeps only string, float and int values; others such as double, bool or long are
        /// silently left out.
        /// </summary>
        private Value CastValues(Dictionary<string, object> parameters)
        {
            Value values = new Value();
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                if (pair.Value is string)
                {
                    values[pair.Key] = (string)pair.Value;
                }
                else if (pair.Value is float)
                {
                    values[pair.Key] = (float)pair.Value;
                }
                else if (pair.Value is int)
                {
                    values[pair.Key] = (int)pair.Value;
                }
            }
            return values;
        }

        public void SetUserId(string id)
        {
            Mixpanel.Identify(id);
        }
    }
}
