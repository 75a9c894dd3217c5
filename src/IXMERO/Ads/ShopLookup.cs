/*
 * Maps shop ids to the ad kind behind them and reports whether such an entry can be shown: only id
 * 65636 uses the offerwall and only 4194305 uses reward video.
 */
using UnityEngine;

namespace IXMERO.Ads
{
    public static class ShopLookup
    {
        /// <summary>
        /// True when the id matches either ad list; an id in neither list reports false.
        /// </summary>
        public static bool UseAd(int shopId)
        {
            return UseOfferwall(shopId) || UseRewardVideo(shopId);
        }

        public static bool UseOfferwall(int shopId)
        {
            switch (shopId)
            {
                case 65636:
                    return true;
            }
            return false;
        }

        public static bool UseRewardVideo(int shopId)
        {
            switch (shopId)
            {
                case 4194305:
                    return true;
            }
            return false;
        }

        public static bool Show(int shopId)
        {
            // Ad-backed entries are shown only while the IronSource mediation reports that kind of
            // ad as available; any id in neither list falls through to true.
            if (UseOfferwall(shopId))
            {
                return AdMediation.Get(AdMediation.Name.IronSource).IsOfferwallAvailable();
            }
            else if (UseRewardVideo(shopId))
            {
                return AdMediation.Get(AdMediation.Name.IronSource).IsRewardVideoAvailable();
            }
            return true;
        }
    }
}
