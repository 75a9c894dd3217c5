using UnityEngine;

/// <summary>
/// One day of a short-term attendance event: its day number, the reward's picture (the row's display) and
/// its text, and whether it was received or is today's.
/// </summary>
public class ShortTermAttendanceCheckElement : MonoBehaviour
{
	[SerializeField] private UILabel uiDay;
	[SerializeField] private UISprite uiRewardSprite;
	[SerializeField] private GameObject uiReceived;
	[SerializeField] private GameObject uiToday;
	public UILabel rewardText;

	public void SetReward(int day, int startDay, RewardType rewardType, int name, string display, int value01, int value02, bool isReceived, bool isToday)
	{
		uiDay.text = (day - startDay + 1).ToString();
		uiRewardSprite.spriteName = display;
		rewardText.text = StringTableManager.GetStringAtValue(name);
		uiReceived.SetActive(isReceived);
		uiToday.SetActive(isToday);
	}
}
