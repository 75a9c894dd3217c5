/*
 * Shows guide quest progress as a "rewarded/max" label and a slider set to the rewarded fraction.
 * It refreshes when enabled and on every achievement network event while enabled. For example, 3
 * rewarded of 12 shows "3/12" and 0.25.
 */
using UnityEngine;

namespace IXMERO.UI.GuideQuest
{
	public class GuideQuestProgress : MonoBehaviour
	{
		public UILabel label;
		public UISlider progress;

		private void OnEnable()
		{
			UpdateProgress();
			EventGenerator.instance.OnAchievementNetworkEvent += OnAchievement;
		}

		private void OnDisable()
		{
			EventGenerator.instance.OnAchievementNetworkEvent -= OnAchievement;
		}

		#region Delegates
		private void OnAchievement(AchievementNetworkEventType eventType, ErrorCodes errorCode)
		{
			UpdateProgress();
		}
		#endregion

		public void UpdateProgress()
		{
			var progress = GuideQuestUtil.GetProgress();

			label.text = string.Format("{0}/{1}", progress.rewarded, progress.max);
			this.progress.value = progress.rewardedProgress;
		}
	}
}
