/*
 * Resolves the player's country from their external IP through a web lookup service. IPtoCountry
 * first fills the static ExternalIP, then for each lookup calls Start to send the request, waits
 * on Request, and calls ProcessResult. ProcessResult turns the response into a country name and
 * stores it in GameConfig when it parses as a VALRITOCountry member.
 */
using System;
using UnityEngine;

namespace IXMERO.Geo
{
    public class FreeGeoIP : GeoLookup
    {
        public override string GetUrl()
        {
            // The {0} placeholder receives GeoLookup.ExternalIP in Start.
            return "freegeoip.net/json/{0}";
        }

        /// <summary>
        /// Spaces are removed so names match VALRITOCountry members, e.g. "United States" becomes
        /// "UnitedStates".
        /// </summary>
        protected override string ProcessResultInternal(string response)
        {
            Info info = JsonUtility.FromJson<Info>(response);
            return string.Join(string.Empty, info.country_name.Split(' '));
        }

        private class Info
        {
            public string ip = string.Empty;
            public string country_code = string.Empty;
            public string country_name = string.Empty;
        }
    }

    public abstract class GeoLookup
    {
        /// <summary>
        /// Filled by IPtoCountry before any lookup starts; stays empty if no IP service answered.
        /// </summary>
        public static string ExternalIP = string.Empty;

        /// <summary>
        /// Save-file name also checked by IPtoCountry and SetNativeLocale; when that file exists,
        /// no lookup runs.
        /// </summary>
        public const string Country = "LQTCountry";

        public abstract string GetUrl();
        protected abstract string ProcessResultInternal(string result);

        public WWW Request
        {
            get;
            set;
        }

        public virtual void Start()
        {
            Request = new WWW(string.Format(GetUrl(), ExternalIP));
        }

        /// <summary>
        /// Call only after Request has finished, since this reads Request.text.
        /// </summary>
        public void ProcessResult()
        {
            SetCountry(ProcessResultInternal(Request.text));
        }

        /// <summary>
        /// A name that is not an VALRITOCountry member leaves the current country as it was.
        /// </summary>
        protected static void SetCountry(string country)
        {
            try
            {
                GameConfig.instance.country = (VALRITOCountry)Enum.Parse(typeof(VALRITOCountry), country);
            }
            catch (Exception) { }
        }
    }
}
