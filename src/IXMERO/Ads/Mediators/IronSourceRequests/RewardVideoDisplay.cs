/*
 * Shows an IronSource rewarded video for one placement. StartInternal shows it only when a video
 * is available and the placement is not capped. It then subscribes to the rewarded and show-failed
 * events, which lead to Success or Fail in AdRequest. The static showing field holds the last
 * display started. When the video is not ready, the method only logs and no finish callback fires.
 */
using IXMERO.Ads.Mediators;
using IXMERO.Ads.Mediators.Requests;
using System.Collections.Generic;
using UnityEngine;

namespace IXMERO.Ads.Mediators.IronSourceRequests
{
    public class RewardVideoDisplay : AdDisplay
    {
        /// <summary>
        /// Static, so only one display is tracked across all instances; it is replaced each time a
        /// show begins.
        /// </summary>
        static RewardVideoDisplay showing;

        public RewardVideoDisplay(Mediator mediator, string placementName)
            : base(mediator, placementName)
        {

        }

        protected override void StartInternal()
        {
            Debug.LogError("starting internal: "+placementName);
            if (IronSource.Agent.isRewardedVideoAvailable() && 
                !IronSource.Agent.isRewardedVideoPlacementCapped(placementName))
            {
                // A video closed before its reward never finishes, so its handlers go when the next one shows.
                if (showing != null)
                    showing.FinishInternal(false, string.Empty);
                showing = this;

                IronSourceEvents.onRewardedVideoAdRewardedEvent += SuccessInternal;
                IronSourceEvents.onRewardedVideoAdShowFailedEvent += FailInternal;

                // The mediator's user id is passed as the dynamic user id before each show.
                IronSource.Agent.setDynamicUserId(this.mediator.UserId);

                IronSource.Agent.showRewardedVideo(placementName);
            }
            else
            {
                Debug.LogError("reward video not ready");
            }
        }

        /// <summary>
        /// Shared by all displays; each AppendCounter call sends the new value as the "counter"
        /// custom parameter.
        /// </summary>
        static int i = 0;
        void AppendCounter()
        {
            i++;
            IronSourceConfig.Instance.setOfferwallCustomParams(new Dictionary<string, string>() { { "counter", i.ToString() } });
        }

        /// <summary>
        /// A rewarded event goes through Success and Finish, which removes these handlers before
        /// FinishCallback runs.
        /// </summary>
        void SuccessInternal(IronSourcePlacement placement)
        {
            Success();
        }

        void FailInternal(IronSourceError error)
        {
            // The message holds the error code, then the description, separated by a space.
            Fail(string.Format("{0} {1}", error.getErrorCode(), error.getDescription()));
        }

        /// <summary>
        /// Handlers are removed on every finish, and by the next show, so they don't pile up across shows.
        /// </summary>
        protected override void FinishInternal(bool success, string description)
        {
            IronSourceEvents.onRewardedVideoAdRewardedEvent -= SuccessInternal;
            IronSourceEvents.onRewardedVideoAdShowFailedEvent -= FailInternal;
        }
    }
}
