// Stand-in for the publisher's sign-in and platform SDK (NPA): its listener interfaces, results and codes.
// Each listener hears back through one method; a result carries its request tag, its error code and the
// answer as JSON (always "errorCode" and "errorText", then the fields of a successful answer).
using System.Collections.Generic;
using SimpleJSON;

namespace NPA
{
    public enum NPErrorCode
    {
        NPErrorCodeSuccess = 0,
        NPErrorCodeNeededToSelectLoginType = 1,
        NPErrorCodeNeededToRecover = 2,
        NPSSAPINoNeedToRecover = 3,
        NPErrorCodeNeededToCheckNetworkState = 4,
        NPErrorCodeNeededToTurnOnNetwork = 5,
        NPErrorCodeDenyGame = 6,
        /// <summary>A platform sign-in (Google Play, Facebook) that the player has not made.</summary>
        NPErrorCodeNotLoggedIn = 7,
    }

    /// <summary>The auth-crash codes: NPAccount.isAuthCrashError is true for these.</summary>
    public enum NPAuthFailCode
    {
        NPAuthFailCode_InvalidNPToken = 2001,
        NPAuthFailCode_InvalidCredentialsToken = 2002,
    }

    public enum NPLoginType
    {
        NPLoginTypeNotLogined = 0,
        NPLoginTypeDefault = 1,
        NPLoginTypeGuest = 2,
        NPLoginTypeGooglePlus = 3,
        NPLoginTypeFacebook = 4,
    }

    public enum NPPushAgreementType { PushDisagree = 0, PushAgree = 1 }

    public enum NPRequestTypeTag
    {
        NPRequestTypeFBFetchDeferredAppLink,
        NPRequestTypeEnterToy,
        NPRequestTypeLogin,
        NPRequestTypeRecoverUser,
        NPRequestTypeGetUserInfo,
        NPRequestTypeGetCountry,
        NPRequestTypeLogout,
        NPRequestTypeUnregisterService,
        NPRequestTypeOnPush,
        NPRequestTypeOffPush,
        NPRequestTypeShowNotice,
        NPRequestTypeShowBanner,
        NPRequestTypeShowPlate,
        NPRequestTypeGameServiceScreen,
        ConnectGamePlatform,
        DisconnectGamePlatform,
        LoadCurrentPlayerScore,
    }

    public class NPResult
    {
        public NPRequestTypeTag requestTag;
        public int errorCode;
        public JSONNode resultJson;
    }

    public class NPCloseResult
    {
        public NPRequestTypeTag requestTag;
    }

    /// <summary>The customer-service form's fields by name.</summary>
    public class NPCSInfo : Dictionary<string, string> { }

    /// <summary>What every listener is.</summary>
    public interface INPListenerType { }

    public interface INPListener : INPListenerType { void OnResult(NPResult npResult); }

    public interface INPOnCloseListener : INPListenerType { void OnClose(NPCloseResult closeResult); }

    /// <summary>A push notification arriving (none arrives in the stand-in).</summary>
    public interface INPRecvNotificationListener : INPListenerType { }

    public interface INPBannerListener : INPListenerType { void OnBannerClose(NPCloseResult closeResult); }

    public interface INPPlateListener : INPListenerType { void OnPlateClose(NPCloseResult closeResult); }
}

namespace NPA.NPCommon
{
    /// <summary>The device's language; ToString gives its code, e.g. "en".</summary>
    public class NPLocale
    {
        readonly string code;
        public NPLocale(string code) { this.code = code; }
        public override string ToString() { return code; }
    }
}
