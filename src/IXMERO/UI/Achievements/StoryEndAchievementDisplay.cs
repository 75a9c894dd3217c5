/*
 * Shows the story-end dungeon achievement when the component is enabled and it is still
 * rewardable; otherwise it starts the world-clear tween at once. While enabled, it listens for
 * achievement reward events. When the story-end reward arrives and the achievement is marked
 * rewarded, a popup opens with its description and CloseAll runs on OK. The tween starts sooner
 * once a reward has been claimed.
 */
using IXMERO.GUI.Achievements;
using IXMERO.GUI.Hotlink;
using UnityEngine;
using IXMERO.Managers;
using IXMERO.Util;

namespace IXMERO.UI.Achievements {
	public class StoryEndAchievementDisplay : MonoBehaviour {
		public AchievementDisplay display;
		public ClearDirectRegionGUI clearRegionDisplay;

		AchievementRewardPopup rewardPopup = null;
		bool claimedReward = false;

		void Awake () {
			// The popup is built once, as a child of this object, and reused on every enable.
			var popupObj = ResourceManager.CreateGUIPrefab(GUIPrefabPaths.AchievementPopup, gameObject);
			popupObj.transform.localScale = new Vector3(1.25f,1.25f,1f);
			rewardPopup = popupObj.GetComponent<AchievementRewardPopup>();
		}
		
		void OnEnable () {
			var a = GetAchievement();
			if (this.HasRewardableAchievement(a)) {
				// An open input-blocking window is closed so the player can interact with the
				// shown achievement.
				GUIManager.instance.CloseWindow(WindowType.InputBreaker);
				display.gameObject.SetActive(true);
				display.Set(a);
			} else {
				display.gameObject.SetActive(false);
				CloseAll();
			}
			// The matching removal in OnDisable stops a hidden display from reacting to reward
			// events.
			EventGenerator.instance.OnAchievementRewardEvent += this.OnEventShowAchievementReward;
		}

		bool HasRewardableAchievement(Achievement a) {
			return (a != null && a.isRewardable);
		}

		Achievement GetAchievement() {
			return AchievementManager.instance.GetAchievement(AchievementType.Dungeon, AchievementLookup.StoryEnd);
		}

		void OnDisable () {
			EventGenerator.instance.OnAchievementRewardEvent -= this.OnEventShowAchievementReward;
		}

		void OnEventShowAchievementReward (int managedAchievementId)
		{
			// Reward events for every managed achievement arrive here, so all other ids are
			// ignored.
			if (managedAchievementId != AchievementLookup.StoryEnd)
				return;

			var a = GetAchievement();
			if (this.IsRewardedAchievement(a)) {
				rewardPopup.OpenPopup(a.desc);
				// CloseAll removes this handler again when it runs.
				rewardPopup.OnOkButton += CloseAll;
				display.Set(a);
				claimedReward = true;
			} else {
				CloseAll();
			}
		}
		
		bool IsRewardedAchievement(Achievement a) {
			return (a != null && a.isRewarded);
		}

		void CloseAll () {
			rewardPopup.OnOkButton -= CloseAll;
			// claimedReward is set only after a reward popup opens, so that path waits 2 seconds.
			// Other paths wait 5 unless an earlier reward was claimed, because the flag is never
			// cleared.
			clearRegionDisplay.uiWorldClearParent.delay = claimedReward ? 2f : 5f;
			AnimationUtil.PlayTween(clearRegionDisplay.uiWorldClearParent.gameObject, true);
		}
	}
}
