/*
 * Shows an achievement's reward. AchieveDataManager.GetReward fills the reward type and two values
 * from the achievement's desc. A None type hides both the icon and the amount label. Otherwise the
 * type selects which icon call to make, and for other reward kinds the amount is also shown as a
 * number. The reward type stays public so the controller can pass it on for the cap checks when
 * claiming.
 */
using UnityEngine;

namespace IXMERO.UI.Achievements
{
    public class RewardDisplay : MonoBehaviour
    {
        private Achievement achievement;
        public RewardIcon icon;
        public UILabel reward;

        /// <summary>
        /// Holds the type from the latest Set and stays None until then.
        /// AchievementDisplayController reads it when a claim starts.
        /// </summary>
        public RewardType rewardType = RewardType.None;
        private int value = 0;
        private int value2 = 0;

        public void Set(Achievement achievement)
        {
            this.achievement = achievement;
            UpdateState();
        }

        private void UpdateState()
        {
            // All three fields are overwritten on every Set, so a reused row never keeps an older
            // reward.
            AchieveDataManager.GetReward(achievement.desc, out rewardType, out value, out value2);

            if (rewardType == RewardType.None)
            {
                SetToDisabled();
            }
            else
            {
                SetToEnabled();
            }
        }

        private void SetToDisabled()
        {
            icon.gameObject.SetActive(false);
            reward.text = string.Empty;
            reward.gameObject.SetActive(false);
        }

        private void SetToEnabled()
        {
            icon.gameObject.SetActive(true);
            // The label is cleared and hidden first, so a number from an earlier cost reward does
            // not linger on an icon-only reward.
            reward.text = string.Empty;
            reward.gameObject.SetActive(false);

            // For equipment, monster, gene, item and gacha, value is an id and value2 is passed as
            // a second argument. In the default case, value is shown as an amount, so a value of
            // 500 shows the cost icon with the label "500".
            switch (rewardType)
            {
                case RewardType.Equipment:
                    icon.ShowIconAsEquipment(value, true, -1, true);
                    break;

                case RewardType.Monster:
                    icon.ShowIconAsMonster(value, true, -1, value2);
                    break;

                case RewardType.Gene:
                    icon.ShowIconAsGene(GeneDataManager.instance.GetGeneData(value), value2);
                    break;

                case RewardType.Item:
                    icon.ShowIconAsItem(ItemManager.GetItem(value), value2);
                    break;

                case RewardType.Gacha:
                    icon.ShowIconAsGacha(RewardType.Gacha, value, value2);
                    break;

                default:
                    icon.ShowIconAsCost(rewardType, value);
                    reward.text = string.Format("{0}", value);
                    reward.gameObject.SetActive(true);
                    break;
            }
        }
    }
}
