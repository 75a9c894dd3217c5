using UnityEngine;

/// <summary>
/// A menu that opens in the lobby's place: its back button closes it and opens the lobby again.
/// </summary>
public class LobbyMenuGUI : WindowGUI
{
	public UIButton backButton;

	protected override void Awake()
	{
		UIEventListener.Get(backButton.gameObject).onClick += OnBackButton;
	}

	private void OnBackButton(GameObject go)
	{
		CloseWindow();
		GUIManager.instance.OpenWindow(WindowType.MainLobby);
	}
}
