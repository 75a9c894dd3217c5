/*
 * Fills one achievement row from an Achievement passed to Set: name, description, points, reward
 * icon and button states. Click handling is delegated to an AchievementDisplayController. The
 * controller subscribes to the reward button when enabled and unsubscribes when disabled. Set
 * calls OnEnable itself, so the controller also receives the new achievement when the object is
 * already active.
 */
using UnityEngine;

namespace IXMERO.UI.Achievements
{
    public class AchievementDisplay : MonoBehaviour
    {
        public UILabel achievementName;
        public UILabel description;
        public bool addProgressToDescription;
        public UILabel points;
        public RewardDisplay reward;
        public SpriteOnOff hasBeenRewarded;
        public SpriteOnOff rewardButton; 
        public UILabel claimedLabel;
        public UILabel rewardHeader;

        private Achievement achievement;
        private AchievementDisplayController controller;

        private void Awake()
        {
            CreateController();
            LocalizeStaticText();
        }

        /// <summary>
        /// Called from both Awake and OnEnable. Set can call OnEnable on an object that has never
        /// been active, before Awake has run, so the controller may not exist yet.
        /// </summary>
        private void CreateController()
        {
            if (controller == null)
            {
                controller = new AchievementDisplayController(this);
            }
        }

        private void OnEnable()
        {
            CreateController();
            // Enable unsubscribes before subscribing, so repeated calls from Unity and from Set do
            // not stack click handlers.
            controller.Enable(achievement);
        }

        private void OnDisable()
        {
            controller.Disable();
        }

        private void LocalizeStaticText()
        {
            rewardButton.SetLabel(StringTableManager.GetString(UIText.AchievementGetReward));
            rewardButton.SetNoneLabel(StringTableManager.GetString(UIText.AchievementGoMenu));
            claimedLabel.text = StringTableManager.GetString(UIText.AchievementRewarded);

            // rewardHeader is optional, while the other labels are used without a null check.
            if (rewardHeader != null)
            {
                rewardHeader.text = StringTableManager.GetString(UIText.AchievementRewardTitle);
            }
        }

        public void Set(Achievement achievement)
        {
            this.achievement = achievement;
            // Rebinds the controller to the new achievement before the labels and states are
            // refreshed.
            OnEnable();
            UpdateText();
            UpdateRewardIcon();
            UpdateProgress();
            UpdateState();
        }

        private void UpdateText()
        {
            achievementName.text = achievement.desc.achieveName;
            description.text = achievement.desc.achieveDisc;
            // An achievePoint of 30 shows as "+30".
            points.text = string.Format("+{0}", achievement.desc.achievePoint);
        }

        private void UpdateRewardIcon()
        {
            reward.Set(achievement);
        }

        private void UpdateProgress()
        {
            // Appends progress to the name label, not to description. This relies on UpdateText
            // having just reset the name. Example: condition 5 with count 7 appends " (5/5)",
            // because the count is capped at the condition. Conditions of 1 or less show no
            // progress.
            if (achievement.desc.achieveCondition > 1 && addProgressToDescription)
            {
                achievementName.text += string.Format(
                    " ({0}/{1})",
                    Mathf.Min(achievement.subjectedConditionCount, achievement.desc.achieveCondition),
                    achievement.desc.achieveCondition);
            }
        }

        private void UpdateState()
        {
            hasBeenRewarded.state = achievement.isRewarded ? ButtonState.Off : ButtonState.On;
            rewardButton.state = achievement.isSubjected ? ButtonState.On : ButtonState.Off;

            // Final button state: a subjected achievement gets On and can be claimed. Otherwise
            // the fixed place value gets Off, and any other place gets None, which
            // ClaimAchievementHandler treats as a request to move to that achievement's menu.
            if (achievement.isSubjected)
            {
                rewardButton.state = ButtonState.On;
            }
            else if (achievement.desc.place == 134217765)
            {
                rewardButton.state = ButtonState.Off;
            }
            else
            {
                rewardButton.state = ButtonState.None;
            }
        }
    }
}
