// Stand-in for the ironSource ads SDK (IronSource.Agent, IronSourceEvents, IronSourceConfig, IronSourceError,
// IronSourcePlacement, IronSourceAdUnits): no ad network is there. No video or offerwall is available and
// nothing is shown or rewarded unless a test sets the agent's rewardedVideoAvailable / rewardVideo /
// offerwallAvailable; a show then answers at once through IronSourceEvents, except a video shown without
// rewardVideo, which is closed unrewarded with no event.
using System;
using System.Collections.Generic;

public class IronSource
{
    private static IronSource _instance;
    public static IronSource Agent { get { return _instance ?? (_instance = new IronSource()); } }

    /// <summary>Test settings: a rewarded video can be shown, and showing it rewards the player (else it is closed unrewarded).</summary>
    public bool rewardedVideoAvailable, rewardVideo;
    /// <summary>Test setting: the offerwall can be shown (it opens and is closed at once).</summary>
    public bool offerwallAvailable;

    public string appKey, userId, dynamicUserId;
    public string[] adUnits;

    public void setUserId(string id) { userId = id; }
    public void setDynamicUserId(string id) { dynamicUserId = id; }
    public void init(string appKey, params string[] adUnits) { this.appKey = appKey; this.adUnits = adUnits; }
    public void onApplicationPause(bool isPaused) { }

    public bool isRewardedVideoAvailable() { return rewardedVideoAvailable; }
    public bool isRewardedVideoPlacementCapped(string placementName) { return false; }
    public bool isOfferwallAvailable() { return offerwallAvailable; }

    public void showRewardedVideo(string placementName)
    {
        if (!rewardedVideoAvailable)
            IronSourceEvents.onRewardedVideoAdShowFailedEvent?.Invoke(new IronSourceError(509, "Show Fail - No ads to show"));
        else if (rewardVideo)
            IronSourceEvents.onRewardedVideoAdRewardedEvent?.Invoke(new IronSourcePlacement(placementName, "reward", 1));
    }

    public void showOfferwall()
    {
        if (!offerwallAvailable)
        {
            IronSourceEvents.onOfferwallShowFailedEvent?.Invoke(new IronSourceError(509, "Show Fail - No ads to show"));
            return;
        }
        IronSourceEvents.onOfferwallOpenedEvent?.Invoke();
        IronSourceEvents.onOfferwallClosedEvent?.Invoke();
    }
}

public static class IronSourceEvents
{
    public static Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static Action<IronSourceError> onRewardedVideoAdShowFailedEvent;
    public static Action onOfferwallOpenedEvent;
    public static Action onOfferwallClosedEvent;
    public static Action<IronSourceError> onOfferwallShowFailedEvent;
    public static Action<Dictionary<string, object>> onOfferwallAdCreditedEvent;
    public static Action<IronSourceError> onGetOfferwallCreditsFailedEvent;
    public static Action<bool> onOfferwallAvailableEvent;
}

public static class IronSourceAdUnits
{
    public static string REWARDED_VIDEO { get { return "rewardedvideo"; } }
    public static string OFFERWALL { get { return "offerwall"; } }
}

public class IronSourceConfig
{
    private static IronSourceConfig _instance;
    public static IronSourceConfig Instance { get { return _instance ?? (_instance = new IronSourceConfig()); } }

    public void setOfferwallCustomParams(Dictionary<string, string> parameters) { }
}

public class IronSourceError
{
    private readonly int code;
    private readonly string description;

    public IronSourceError(int errorCode, string errorDescription) { code = errorCode; description = errorDescription; }
    public int getErrorCode() { return code; }
    public string getDescription() { return description; }
}

public class IronSourcePlacement
{
    private readonly string placementName, rewardName;
    private readonly int rewardAmount;

    public IronSourcePlacement(string placementName, string rewardName, int rewardAmount)
    {
        this.placementName = placementName;
        this.rewardName = rewardName;
        this.rewardAmount = rewardAmount;
    }
}
