/*
 * Runs one rewarded video tied to a shop item. Start shows it only when the shop allows an
 * equipment purchase and a monster purchase with argument 1. A successful finish schedules the
 * shop purchase through AdMediation, and a failure is only logged.
 */
using UnityEngine;
using IXMERO.Ads.Mediators.Requests;
using IXMERO.Ads;

namespace IXMERO.Ads
{
	public class RewardVideoFlow
	{
		AdRequest display;

        int shopId;
        string placementName;

        public RewardVideoFlow(int shopId, string placementName)
        {
            this.shopId = shopId;
            this.placementName = placementName;
        }

		public void Start()
		{
			if (ShopManager.instance.IsCanPurchaseEquipment() &&
                ShopManager.instance.IsCanPurchaseMonster(1))
            {
				display = AdMediation.Get().GetRewardVideoDisplay(placementName);
				display.FinishCallback += OnFinishDisplaying;
				display.Start();
			}
		}

		void OnFinishDisplaying(bool success, string description)
		{
			// Unsubscribed first, so a later finish on the same display does not reward twice.
			display.FinishCallback -= OnFinishDisplaying;

            if (success)
                Reward();
            else
                display.Log("reward video display failed");
		}
        
		void Reward()
		{
            // If AdMediation has not started yet, the reward is dropped without any message.
            if (AdMediation.Instance != null)
            {
                display.Log("started shop purchase");
                AdMediation.Instance.SchedulePurchase(shopId);
            }
		}
	}
}
