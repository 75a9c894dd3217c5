/*
 * The IronSource implementation of Mediator. It creates offerwall helpers and reward-video
 * displays bound to this mediator and passes pause and availability queries to IronSource.Agent.
 * Start only stores the app key. The SDK itself is initialised in SetUserId, so a user id has to
 * be set before any ad is shown.
 */
using IXMERO.Ads.Mediators.IronSourceHelper;
using IXMERO.Ads.Mediators.IronSourceRequests;
using IXMERO.Ads.Mediators.Requests;
using UnityEngine;

namespace IXMERO.Ads.Mediators
{
    public class IronSourceMediator : Mediator
    {
        public IronSourceMediator()
        {

        }

        public override OfferwallHelperTemplate GetOfferwallDisplay()
        {
            return new OfferwallHelper();
        }

        public override AdDisplay GetRewardVideoDisplay(string placementName)
        {
            return new RewardVideoDisplay(this, placementName);
        }

        public override void Start()
        {
            // GetAppId returns the live key.
            AppId = GetAppId();

            Log("STARTED");
        }

        public override void SetUserId(string id)
        {
            UserId = id;
            IronSource.Agent.setUserId(UserId);
            // Every SetUserId call runs init again, for both rewarded video and offerwall.
            IronSource.Agent.init(AppId, IronSourceAdUnits.REWARDED_VIDEO, IronSourceAdUnits.OFFERWALL);
        }

        public override AdMediation.Name GetName()
        {
            return AdMediation.Name.IronSource;
        }

		/// <summary>
		/// Lets IronSource track the app's pause state; AdMediation calls this from
		/// OnApplicationPause.
		/// </summary>
		public override void OnPause (bool pause)
		{
			IronSource.Agent.onApplicationPause(pause);
		}

        public override bool IsOfferwallAvailable()
        {
            return IronSource.Agent.isOfferwallAvailable();
        }

        public override bool IsRewardVideoAvailable()
        {
            return IronSource.Agent.isRewardedVideoAvailable();
        }
        
        static string GetAppId()
        {
            return GetLiveAppId();
        }

        static string GetLiveAppId()
        {
            return "YOUR_IRONSOURCE_LIVE_APP_KEY";
        }

        static string GetDevAppId()
        {
            return "YOUR_IRONSOURCE_DEV_APP_KEY";
        }
	}
}
