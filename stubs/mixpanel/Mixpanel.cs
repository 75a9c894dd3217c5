// Stand-in for the Mixpanel SDK (mixpanel.Mixpanel, mixpanel.Value): nothing leaves the machine; each
// tracked event and identify call is recorded in Mixpanel.tracked / Mixpanel.distinctId.
using System.Collections.Generic;

namespace mixpanel
{
    /// <summary>A property set: string, float and int values by name.</summary>
    public class Value
    {
        public readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public object this[string key]
        {
            get { return properties.TryGetValue(key, out var v) ? v : null; }
            set { properties[key] = value; }
        }
    }

    public static class Mixpanel
    {
        /// <summary>The events tracked since the program started (or a test cleared it), in order.</summary>
        public static readonly List<KeyValuePair<string, Value>> tracked = new List<KeyValuePair<string, Value>>();
        public static string distinctId;

        public static void Track(string eventName, Value properties)
        {
            tracked.Add(new KeyValuePair<string, Value>(eventName, properties));
        }

        public static void Identify(string id)
        {
            distinctId = id;
        }
    }
}
