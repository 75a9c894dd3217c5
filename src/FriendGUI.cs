using UnityEngine;

public enum FriendMenuTransferType
{
	None,
	FriendMenuToLobby,
}

/// <summary>
/// The friend window (WindowType.FriendInfo). Its back button closes it, and opens the lobby when it was
/// entered from there.
/// </summary>
public class FriendGUI : WindowGUI
{
	public UIButton backButton;

	private FriendMenuTransferType backMenu = FriendMenuTransferType.None;

	protected override void Awake()
	{
		UIEventListener.Get(backButton.gameObject).onClick += OnBackButton;
	}

	public void SetBackMenu(FriendMenuTransferType type)
	{
		backMenu = type;
	}

	private void OnBackButton(GameObject go)
	{
		GUIManager.instance.CloseWindow(WindowType.FriendInfo);
		if (backMenu == FriendMenuTransferType.FriendMenuToLobby)
			GUIManager.instance.OpenWindow(WindowType.MainLobby);
	}
}
