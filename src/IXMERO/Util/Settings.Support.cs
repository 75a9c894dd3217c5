using UnityEngine;

namespace IXMERO.Util
{
    /// <summary>
    /// The support pages' addresses and the option screen's switches, read from the settings file
    /// Resources/IXMERO/Settings; an address the file leaves out is empty, a switch it leaves out is on.
    /// </summary>
    public static partial class Settings
    {
        class Support
        {
            public string supportUrl = string.Empty;
            public string termsUrl = string.Empty;
            public string privacyUrl = string.Empty;
            public string usefulTipsUrl = string.Empty;
            public bool showCouponButton = true;
            public bool showServerList = true;
        }

        static Support _support;

        static Support support
        {
            get
            {
                if (_support == null)
                {
                    TextAsset file = Resources.Load<TextAsset>("IXMERO/Settings");
                    _support = (file != null ? UtilFunc.JsonDeserialize<Support>(file.text) : null) ?? new Support();
                }
                return _support;
            }
        }

        public static string GetSupportUrl() { return support.supportUrl; }
        public static string GetTermsUrl() { return support.termsUrl; }
        public static string GetPrivacyUrl() { return support.privacyUrl; }
        public static string GetUsefulTipsUrl() { return support.usefulTipsUrl; }

        public static bool ShowCouponButton() { return support.showCouponButton; }

        public static bool ShowServerList() { return support.showServerList; }
    }
}
