// Stand-in for the publisher's sign-in and platform SDK (NPA.NPAccount): every call answers its listener at
// once, on the caller's thread, with success and the fields the handlers read. The test user (npsn, npToken,
// npaCode, pushAgree), the country and the locale come from data/Resources/NPA/settings.json, read on each
// call (built-in defaults where it is missing). Platform sign-ins (Google Play, Facebook) answer not signed in
// unless a test sets signedInGooglePlay / signedInFacebook; web views, banners, notices, plates, leaderboards
// and achievements show nothing, and a submitted score is kept in submittedScores by its board.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using NPA.NPCommon;
using SimpleJSON;
using UnityEngine;

namespace NPA
{
    public class NPAccount
    {
        public static readonly NPAccount Instance = new NPAccount();

        /// <summary>Test setting: the player is signed in to Google Play (login type GooglePlus, game platform).</summary>
        public static bool signedInGooglePlay;
        /// <summary>Test setting: the player is signed in to Facebook (login type Facebook).</summary>
        public static bool signedInFacebook;
        /// <summary>Test setting: a request listed here is answered with this error code instead.</summary>
        public static readonly Dictionary<NPRequestTypeTag, int> failWith = new Dictionary<NPRequestTypeTag, int>();

        static JSONNode Settings()
        {
            var asset = Resources.Load<TextAsset>("NPA/settings");
            try { return asset == null ? null : JSON.Parse(asset.text); } catch (Newtonsoft.Json.JsonException) { return null; }
        }

        static JToken Setting(JSONNode settings, string key, JToken fallback)
        {
            var v = settings == null ? null : settings[key];
            return v == null ? fallback : JToken.Parse(v.ToString());
        }

        static void Answer(INPListener listener, NPRequestTypeTag tag, int errorCode, JObject fields = null)
        {
            if (failWith.TryGetValue(tag, out var forced)) errorCode = forced;
            var json = new JObject { ["errorCode"] = errorCode, ["errorText"] = errorCode == 0 ? "" : ((NPErrorCode)errorCode).ToString() };
            if (errorCode == 0 && fields != null) json.Merge(fields);
            listener?.OnResult(new NPResult { requestTag = tag, errorCode = errorCode, resultJson = JSON.Parse(json.ToString()) });
        }

        static NPCloseResult Closed(NPRequestTypeTag tag) { return new NPCloseResult { requestTag = tag }; }

        static bool SignedIn(NPLoginType loginType)
        {
            if (loginType == NPLoginType.NPLoginTypeGooglePlus) return signedInGooglePlay;
            if (loginType == NPLoginType.NPLoginTypeFacebook) return signedInFacebook;
            return true;
        }

        public bool isAuthCrashError(int errorCode) { return System.Enum.IsDefined(typeof(NPAuthFailCode), errorCode); }

        public NPLocale getLocale() { return new NPLocale((string)Setting(Settings(), "locale", "en")); }

        public void FBFetchDeferredAppLink(INPListener listener) { Answer(listener, NPRequestTypeTag.NPRequestTypeFBFetchDeferredAppLink, 0); }
        public void FBLogEvent(string eventName) { }

        public void EnterToy(INPListener listener) { Answer(listener, NPRequestTypeTag.NPRequestTypeEnterToy, 0); }

        public void GetCountryFromServer(INPListener listener)
        {
            Answer(listener, NPRequestTypeTag.NPRequestTypeGetCountry, 0,
                new JObject { ["countryCode"] = Setting(Settings(), "countryCode", 840) });
        }

        /// <summary>The player picks a login type; the stand-in's player picks Guest. The answer's "loginType" is the type's number.</summary>
        public void Login(INPListener listener) { Login(NPLoginType.NPLoginTypeGuest, listener); }

        public void Login(NPLoginType loginType, INPListener listener)
        {
            Answer(listener, NPRequestTypeTag.NPRequestTypeLogin, SignedIn(loginType) ? 0 : (int)NPErrorCode.NPErrorCodeNotLoggedIn,
                new JObject { ["loginType"] = (int)loginType });
        }

        public void RecoverUser(INPListener listener) { Answer(listener, NPRequestTypeTag.NPRequestTypeRecoverUser, 0); }

        public void GetUserInfo(INPListener listener)
        {
            var s = Settings();
            Answer(listener, NPRequestTypeTag.NPRequestTypeGetUserInfo, 0, new JObject
            {
                ["npsn"] = Setting(s, "npsn", "100000001"),
                ["npToken"] = Setting(s, "npToken", "test-np-token"),
                ["npaCode"] = Setting(s, "npaCode", "TESTUSER01"),
                ["pushAgree"] = Setting(s, "pushAgree", 1),
            });
        }

        public void Logout(INPListener listener) { Answer(listener, NPRequestTypeTag.NPRequestTypeLogout, 0); }
        public void UnregisterService(INPListener listener) { Answer(listener, NPRequestTypeTag.NPRequestTypeUnregisterService, 0); }

        /// <summary>Registers for push notifications; none arrives.</summary>
        public void pushInit(INPRecvNotificationListener listener, string senderId) { }

        public void SetPushAgreement(NPPushAgreementType agreement, INPListener listener)
        {
            Answer(listener, agreement == NPPushAgreementType.PushAgree ? NPRequestTypeTag.NPRequestTypeOnPush : NPRequestTypeTag.NPRequestTypeOffPush, 0,
                new JObject { ["pushAgree"] = (int)agreement });
        }

        public void ShowWeb(string title, string url) { }
        public void ShowNotice(INPOnCloseListener listener) { listener?.OnClose(Closed(NPRequestTypeTag.NPRequestTypeShowNotice)); }
        public void ShowBanner(string groupId, INPBannerListener listener) { listener?.OnBannerClose(Closed(NPRequestTypeTag.NPRequestTypeShowBanner)); }
        public void ShowPlate(int plateId, NPCSInfo csInfo, INPPlateListener listener) { listener?.OnPlateClose(Closed(NPRequestTypeTag.NPRequestTypeShowPlate)); }

        /// <summary>Connects the game platform (Google Play games): fails with NotLoggedIn unless signedInGooglePlay.</summary>
        public void ConnectGamePlatform(INPListener listener)
        {
            Answer(listener, NPRequestTypeTag.ConnectGamePlatform, signedInGooglePlay ? 0 : (int)NPErrorCode.NPErrorCodeNotLoggedIn);
        }

        public void DisconnectGamePlatform(INPListener listener) { Answer(listener, NPRequestTypeTag.DisconnectGamePlatform, 0); }
        public void showAllLeaderBoard(INPListener listener) { Answer(listener, NPRequestTypeTag.NPRequestTypeGameServiceScreen, 0); }
        public void showAchievement(INPListener listener) { Answer(listener, NPRequestTypeTag.NPRequestTypeGameServiceScreen, 0); }
        public readonly Dictionary<string, long> submittedScores = new Dictionary<string, long>();
        public void submitScore(string leaderboardId, long score) { submittedScores[leaderboardId] = score; }
        public void unlockAchievement(string achievementId) { }

        /// <summary>Every score reads as 0 (as "result": {"score": {"rawScore": "0"}}).</summary>
        public void loadCurrentPlayerLeaderboardScore(string leaderboardId, int timeSpan, int collection, INPListener listener)
        {
            Answer(listener, NPRequestTypeTag.LoadCurrentPlayerScore, 0,
                new JObject { ["result"] = new JObject { ["score"] = new JObject { ["rawScore"] = "0" } } });
        }
    }
}
