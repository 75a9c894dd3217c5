using UnityEngine;

/// <summary>
/// The title screen: its start button logs in with the stored credentials (NetworkManager.TryAutoLogin), or
/// else signs in through NPA (NetworkManager.ProcessLoginWithNPA). The
/// buttons are off while a sign-in is on its way and come back when it failed (EnableButtons); once the
/// login is sent, the screen waits for the lobby (OpenWaitGoLobby).
/// </summary>
public class TitleGUI : WindowGUI
{
	[SerializeField] private UIButton uiStartButton;
	[SerializeField] private GameObject uiWaitGoLobby;

	protected override void Awake()
	{
		UIEventListener.Get(uiStartButton.gameObject).onClick += OnStartButtonPressed;
	}

	protected override void OnDestroy()
	{
		if (uiStartButton != null)
			UIEventListener.Get(uiStartButton.gameObject).onClick -= OnStartButtonPressed;
	}

	public override bool OpenWindow()
	{
		uiWaitGoLobby.SetActive(false);
		SetButtonsEnabled(true);
		return base.OpenWindow();
	}

	public void EnableButtons()
	{
		uiWaitGoLobby.SetActive(false);
		SetButtonsEnabled(true);
	}

	/// <summary>The login is on its way: the buttons go off and the wait for the lobby shows.</summary>
	public void OpenWaitGoLobby()
	{
		SetButtonsEnabled(false);
		uiWaitGoLobby.SetActive(true);
	}

	/// <summary>Closes and opens the window again, as it first opened.</summary>
	public void ReopenWindow()
	{
		CloseWindow();
		OpenWindow();
	}

	private void SetButtonsEnabled(bool isEnabled)
	{
		uiStartButton.isEnabled = isEnabled;
	}

	private void OnStartButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		SetButtonsEnabled(false);
		if (NetworkManager.instance.TryAutoLogin() == false)
			NetworkManager.instance.ProcessLoginWithNPA();
	}
}
