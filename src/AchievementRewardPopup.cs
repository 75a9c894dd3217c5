using System;
using IXMERO.UI.Achievements;
using UnityEngine;

/// <summary>
/// The popup that tells an achievement's reward: a piece created hidden under its owner
/// (GUIPrefabPaths.AchievementPopup).
/// </summary>
public class AchievementRewardPopup : MonoBehaviour
{
	public UILabel achievementName;
	public RewardDisplay rewardDisplay;
	public UIButton okButton;

	public event Action OnOkButton;

	private void Awake()
	{
		UIEventListener.Get(okButton.gameObject).onClick += OnOkButtonPressed;
	}

	public void OpenPopup(AchieveData data)
	{
		achievementName.text = data.achieveName;
		rewardDisplay.Set(new Achievement(data.achieveNumber));
		gameObject.SetActive(true);
	}

	private void OnOkButtonPressed(GameObject go)
	{
		gameObject.SetActive(false);
		if (OnOkButton != null)
			OnOkButton();
	}
}
