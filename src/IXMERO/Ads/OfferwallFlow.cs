/*
 * Runs one offerwall show. Start gets a new helper from the default mediator, subscribes and
 * starts it. On finish, a message box shows the failure text for ShowFailed and the reward text
 * otherwise. Then the handlers are removed and the helper is stopped. Each Start replaces the
 * stored helper.
 */
using UnityEngine;
using IXMERO.Ads.Mediators;
using IXMERO.Ads;

namespace IXMERO.Ads
{
	public class OfferwallFlow
	{
		OfferwallHelperTemplate helper;

		public void Start()
		{
			helper = AdMediation.Get().GetOfferwallDisplay();
			helper.FinishCallback += OnFinishDisplaying;
			helper.StatusCallback += OnStatusChanged;

			helper.Start();
		}

		void OnFinishDisplaying(bool success, OfferwallHelperTemplate.OfferwallError error, string description)
		{
            var messageData = new MessageBoxData();
			// Any error other than ShowFailed, including None on a normal close, shows the reward
			// text.
			switch (error)
			{
				case OfferwallHelperTemplate.OfferwallError.ShowFailed:
					messageData.messageText = StringTableManager.GetString(UIText.OfferwallFailedNotification);
				break;
				default:
					messageData.messageText = StringTableManager.GetString(UIText.OfferwallRewardNotification);
				break;
			}
			MessageBoxManager.instance.RequestOpen(ref messageData);

			// The flow detaches before stopping, so the helper holds no reference back to this
			// flow.
			helper.FinishCallback -= OnFinishDisplaying;
			helper.StatusCallback -= OnStatusChanged;
			helper.Stop();
		}

		void OnStatusChanged(OfferwallHelperTemplate.OfferwallStatus status)
		{
			
		}
	}
}
