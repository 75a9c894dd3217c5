using System;
using UnityEngine;

/// <summary>
/// The popup that tells an achievement's reward: a piece created hidden under its owner
/// (GUIPrefabPaths.AchievementPopup).
/// </summary>
public class AchievementRewardPopup : MonoBehaviour
{
	public UILabel achievementName;
	public RewardIcon icon;
	public UILabel reward;
	public UIButton okButton;

	public event Action OnOkButton;

	private void Awake()
	{
		UIEventListener.Get(okButton.gameObject).onClick += OnOkButtonPressed;
	}

	public void OpenPopup(AchieveData data)
	{
		achievementName.text = data.achieveName;

		RewardType rewardType;
		int value, value2;
		AchieveDataManager.GetReward(data, out rewardType, out value, out value2);
		icon.gameObject.SetActive(rewardType != RewardType.None);
		reward.text = string.Empty;
		switch (rewardType)
		{
			case RewardType.None:
				break;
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
				break;
		}
		gameObject.SetActive(true);
	}

	private void OnOkButtonPressed(GameObject go)
	{
		gameObject.SetActive(false);
		if (OnOkButton != null)
			OnOkButton();
	}
}
