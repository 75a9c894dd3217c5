using UnityEngine;

/// <summary>
/// The lobby, the camp's main screen. It shows how many monthly deliveries are left, and a toast when a
/// delivery was sent to the mailbox (LordUser's monthly delivery values).
/// </summary>
public class MainLobbyGUI : WindowGUI
{
	[SerializeField] private UILabel uiMonthlyDeliveryRemainCount;

	public override bool OpenWindow()
	{
		OnUpdateMonthlyDeliveryRemainCount();
		bool opened = base.OpenWindow();
		OnRequestMonthlyDeliveryToastMessage();
		return opened;
	}

	public void OnRequestMonthlyDeliveryToastMessage()
	{
		LordUser lordUser = LordUserManager.instance.lordUser;
		if (!lordUser.monthlyDeliveryToastRequested)
			return;
		lordUser.monthlyDeliveryToastRequested = false;
		MessageBoxManager.instance.toastMessageBox.OpenWindow(StringTableManager.GetString(UIText.MonthlyDeliveryCheckMailBox));
	}

	public void OnUpdateMonthlyDeliveryRemainCount()
	{
		int remainCount = LordUserManager.instance.lordUser.monthlyDeliveryRemainCount;
		uiMonthlyDeliveryRemainCount.text = string.Format(StringTableManager.GetString(UIText.MonthlyDeliveryRemainCount), remainCount);
		uiMonthlyDeliveryRemainCount.gameObject.SetActive(remainCount > 0);
	}
}
