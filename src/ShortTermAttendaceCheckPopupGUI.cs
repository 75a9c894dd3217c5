using UnityEngine;

/// <summary>
/// The short-term attendance popup, opened when its list came (ShortAttendPopupManager and
/// ShortAttendDataManager hold it): the popup's title, description and warning, and a row
/// (ShortTermAttendanceCheckElement) for each day's reward. The close button or the back key closes it.
/// </summary>
public class ShortTermAttendaceCheckPopupGUI : PopupGUI
{
	private const string ElementPrefab = "Widget/ShortTermAttendanceCheckElement";

	[SerializeField] private UILabel uiTitle;
	[SerializeField] private UILabel uiDescription;
	[SerializeField] private UILabel uiWarning;
	[SerializeField] private UIGrid uiRewardGrid;

	public static RewardType GetRewardType(byte resourceType)
	{
		return ScoreGradeReward.ToRewardType((ServerResourceType)resourceType);
	}

	public override bool OpenWindow()
	{
		ShortAttendPopup popup = ShortAttendPopupManager.instance.data.Count > 0 ? ShortAttendPopupManager.instance.data[0] : null;
		if (popup != null)
		{
			uiTitle.text = StringTableManager.GetStringAtValue(popup.popupTitle);
			uiDescription.text = StringTableManager.GetStringAtValue(popup.popupDesc);
			uiWarning.text = StringTableManager.GetStringAtValue(popup.popupWarning);
		}

		Transform grid = uiRewardGrid.transform;
		ShortAttendData[] rewards = ShortAttendDataManager.instance.GetShortAttendanceData(popup);
		for (int i = 0; i < rewards.Length; ++i)
		{
			GameObject row = i < grid.childCount ? grid.GetChild(i).gameObject : ResourceManager.CreateGUIPrefab(ElementPrefab, uiRewardGrid.gameObject);
			row.SetActive(true);
			ShortAttendData data = rewards[i];
			row.GetComponent<ShortTermAttendanceCheckElement>().SetReward(data.dayNo, 1, GetRewardType(data.resourceType), data.name, data.display, data.resourceValue01, data.resourceValue02, false, false);
		}
		for (int i = rewards.Length; i < grid.childCount; ++i)
			grid.GetChild(i).gameObject.SetActive(false);

		uiRewardGrid.Reposition();
		return base.OpenWindow();
	}
}
