/*
 * Shows a button for the current guide quest among the Hidden-type achievements, with a step
 * label, and opens the guide quest popup when clicked, or on its own when a reward is waiting.
 * Awake subscribes to achievement completion, achievement network events and the button click.
 * Refresh runs from Awake, OnEnable, every network event and each Hidden-type completion, and
 * picks the current achievement by the same rule GuideQuestUtil.GetProgress uses. After a popup is
 * opened, its AchievementDisplay is cached so later refreshes push the current achievement into
 * it. OnDestroy removes the handlers and unregisters any open popup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using IXMERO;
using IXMERO.UI.Achievements;
namespace IXMERO.UI.GuideQuest
{
    public class GuideQuestButton : MonoBehaviour
    {
        public MenuButton button;
        public UILabel description;
        public ButtonLayout layout;
        public GameObject newMarker;

        /// <summary>
        /// Fixed to Hidden. It selects the achievements to scan and filters completion
        /// notifications.
        /// </summary>
        private AchievementType type = AchievementType.Hidden;
        private Achievement currentAchievement;

        /// <summary>
        /// Stays null until OnOpenQuest first opens the popup, so UpdateAchievementDisplay does
        /// nothing before then.
        /// </summary>
        private AchievementDisplay achievementDisplay;

        private void Awake()
        {
            button.state = ButtonState.On;

            AchievementManager.instance.AchievementCompletedNotification += OnAchievementCompleted;
            EventGenerator.instance.OnAchievementNetworkEvent += OnAchievement;

            UIEventListener.Get(button.gameObject).onClick += OnOpenQuest;

            Refresh();
        }

        private void Refresh()
        {
            var count = AchievementManager.instance.GetCount(type);

            // The loop stops at the first achievement that is rewardable or not yet subjected,
            // then shows the button. If none qualifies, currentAchievement is left as the last
            // entry checked and the button is hidden. With a count of zero, neither the field nor
            // the button changes.
            for (int i = 0; i < count; i++)
            {
                var achievement = AchievementManager.instance.GetAchievementAt(type, i);
                if (achievement != null)
                {
                    if (achievement.isRewardable || !achievement.isSubjected)
                    {
                        currentAchievement = achievement;
                        UpdateData();
                        ActivateInterface(true);
                        break;
                    }
                }
                currentAchievement = achievement;
                ActivateInterface(false);
            }

            UpdateProgress();
            UpdateAchievementDisplay();
        }

        private void UpdateData()
        {
            button.SetLabel(currentAchievement.desc.achieveName);

            newMarker.SetActive(currentAchievement.isRewardable);
        }

        private void UpdateProgress()
        {
            var progress = GuideQuestUtil.GetProgress();

            // The label shows the next step rather than the finished count. For example, 3
            // rewarded out of 10 gives 4 and 10 to the string-table format.
            description.text = string.Format(StringTableManager.GetString(UIText.GuideQuestOrder), (progress.rewarded + 1), progress.max);
        }

        private void ActivateInterface(bool activate)
        {
            button.gameObject.SetActive(activate);
            layout.enabled = activate;
        }

        private void UpdateAchievementDisplay()
        {
            if (achievementDisplay != null && currentAchievement != null)
            {
                achievementDisplay.Set(currentAchievement);
            }
        }

        #region Delegates
        private void OnAchievement(AchievementNetworkEventType eventType, ErrorCodes errorCode)
        {
            Refresh();
        }

        private void OnAchievementCompleted(Achievement achievement)
        {
            // The enum is cast to int to match the achieveType stored in the descriptor, so
            // completions of other types are ignored.
            if ((int)type == achievement.desc.achieveType)
            {
                Refresh();
            }
        }

        private void OnOpenQuest(GameObject go)
        {
            if (currentAchievement != null)
            {
                // The popup is created under the nearest UIPanel above this button.
                var panel = NGUITools.FindInParents<UIPanel>(gameObject);
                GuideQuestPopup popup = GUIManager.instance.CreateGUI<GuideQuestPopup>(WindowType.GuideQuestPopup, panel.transform);
                popup.OpenWindow();

                achievementDisplay = popup.GetComponent<AchievementDisplay>();
                UpdateAchievementDisplay();
            }
        }
        #endregion

        #region Popup
        private void OnEnable()
        {
            Refresh();

            // Opens the popup automatically only when the current achievement has a reward waiting
            // and the popup is not already open.
            if (NeedsPopup())
            {
                StopCoroutine(DelayedPopup());
                StartCoroutine(DelayedPopup());
            }
        }

        private void OnDisable()
        {
            StopCoroutine(DelayedPopup());
        }

		/// <summary>
		/// Waits one second. While other dialogs are open, it starts a fresh copy that waits again,
		/// so it polls each second. Once nothing blocks, it checks NeedsPopup a second time because
		/// the state may have changed during the wait.
		/// </summary>
		private IEnumerator DelayedPopup()
		{
			yield return new WaitForSeconds(1.0f);

			if (HasBlockingDialogs())
            {
				StartCoroutine(DelayedPopup());
            }
            else if (NeedsPopup())
            {
                OnOpenQuest(gameObject);
            }
        }

        private bool NeedsPopup()
		{
			return (currentAchievement != null) && currentAchievement.isRewardable &&
                   !GUIManager.instance.IsOpen(WindowType.GuideQuestPopup);
		}

        private bool HasBlockingDialogs()
        {
            // Counts as blocked when any window is open besides the blind, main lobby and widget
            // prefab windows.
            return !GUIManager.instance.AreOnlyWindowTypesOpen(new List<WindowType>()
            {
                WindowType.Blind, WindowType.MainLobby, WindowType.WidgetGUIPrefabs
            });
        }
        #endregion

        private void OnDestroy()
        {
            EventGenerator.instance.OnAchievementNetworkEvent -= OnAchievement;
            AchievementManager.instance.AchievementCompletedNotification -= OnAchievementCompleted;
            UIEventListener.Get(button.gameObject).onClick -= OnOpenQuest;

            // Unregisters the popup window only when one exists.
            var popup = GUIManager.instance.GetWindow(WindowType.GuideQuestPopup);
            if (popup != null)
            {
                GUIManager.instance.UnregisterGUI(WindowType.GuideQuestPopup);
            }
        }
    }
}
