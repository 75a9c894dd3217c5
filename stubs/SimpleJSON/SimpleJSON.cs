// Stand-in for the SimpleJSON library (SimpleJSON.JSON.Parse, JSONNode): a read-only JSON tree over
// Newtonsoft.Json's JToken. A key that is not there gives null.
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
    public static class JSON
    {
        /// <summary>Throws on text that is not JSON.</summary>
        public static JSONNode Parse(string aJSON) { return new JSONNode(JToken.Parse(aJSON)); }
    }

    public class JSONNode
    {
        readonly JToken token;

        internal JSONNode(JToken token) { this.token = token; }

        static JSONNode Wrap(JToken t) { return t == null ? null : new JSONNode(t); }

        public JSONNode this[string aKey] { get { return Wrap((token as JObject)?[aKey]); } }

        /// <summary>The text of a string, number or bool; "" for null, objects and arrays.</summary>
        public string Value
        {
            get
            {
                switch (token.Type)
                {
                    case JTokenType.String: return (string)token;
                    case JTokenType.Integer: case JTokenType.Float: return ((JValue)token).ToString(CultureInfo.InvariantCulture);
                    case JTokenType.Boolean: return (bool)token ? "true" : "false";
                    default: return "";
                }
            }
        }

        public int AsInt { get { double d; return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0; } }

        public static implicit operator string(JSONNode d) { return d == null ? null : d.Value; }

        public override string ToString() { return token.ToString(Newtonsoft.Json.Formatting.None); }
    }
}
