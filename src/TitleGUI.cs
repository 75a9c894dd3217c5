using UnityEngine;

/// <summary>
/// The title screen: its start button logs in with the stored credentials (NetworkManager.TryAutoLogin), or
/// else signs in through NPA (NetworkManager.ProcessLoginWithNPA). The
/// buttons are off while a sign-in is on its way and come back when it failed (EnableButtons); once the
/// login is sent, the screen waits for the lobby (OpenWaitGoLobby). Opened for the account link
/// (GameConfig.isConnectAccoutnAtTitle), it offers the login types instead of its start button and opens the
/// account restore window, whose close gives the buttons back.
/// </summary>
public class TitleGUI : WindowGUI
{
	[SerializeField] private UIButton uiStartButton;
	[SerializeField] private GameObject uiWaitGoLobby;
	[SerializeField] private UIButton uiGuestButton;
	[SerializeField] private UIButton uiGoogleButton;
	[SerializeField] private UIButton uiFacebookButton;

	protected override void Awake()
	{
		UIEventListener.Get(uiStartButton.gameObject).onClick += OnStartButtonPressed;
		UIEventListener.Get(uiGuestButton.gameObject).onClick += OnGuestButtonPressed;
		UIEventListener.Get(uiGoogleButton.gameObject).onClick += OnGoogleButtonPressed;
		UIEventListener.Get(uiFacebookButton.gameObject).onClick += OnFacebookButtonPressed;
	}

	protected override void OnDestroy()
	{
		if (uiStartButton != null)
			UIEventListener.Get(uiStartButton.gameObject).onClick -= OnStartButtonPressed;
		if (uiGuestButton != null)
			UIEventListener.Get(uiGuestButton.gameObject).onClick -= OnGuestButtonPressed;
		if (uiGoogleButton != null)
			UIEventListener.Get(uiGoogleButton.gameObject).onClick -= OnGoogleButtonPressed;
		if (uiFacebookButton != null)
			UIEventListener.Get(uiFacebookButton.gameObject).onClick -= OnFacebookButtonPressed;
	}

	public override bool OpenWindow()
	{
		bool isConnectAccount = GameConfig.instance.isConnectAccoutnAtTitle;
		GameConfig.instance.isConnectAccoutnAtTitle = false;

		uiWaitGoLobby.SetActive(false);
		uiStartButton.gameObject.SetActive(!isConnectAccount);
		uiGuestButton.gameObject.SetActive(isConnectAccount);
		uiGoogleButton.gameObject.SetActive(isConnectAccount);
		uiFacebookButton.gameObject.SetActive(isConnectAccount);
		SetButtonsEnabled(!isConnectAccount);
		bool opened = base.OpenWindow();

		if (isConnectAccount)
			GUIManager.instance.OpenWindow(WindowType.AccountRestore);
		return opened;
	}

	public void EnableButtons()
	{
		uiWaitGoLobby.SetActive(false);
		SetButtonsEnabled(true);
	}

	public void OpenWaitGoLobby()
	{
		SetButtonsEnabled(false);
		uiWaitGoLobby.SetActive(true);
	}

	public void ReopenWindow()
	{
		CloseWindow();
		OpenWindow();
	}

	private void SetButtonsEnabled(bool isEnabled)
	{
		uiStartButton.isEnabled = isEnabled;
		uiGuestButton.isEnabled = isEnabled;
		uiGoogleButton.isEnabled = isEnabled;
		uiFacebookButton.isEnabled = isEnabled;
	}

	private void OnStartButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		SetButtonsEnabled(false);
		if (NetworkManager.instance.TryAutoLogin() == false)
			NetworkManager.instance.ProcessLoginWithNPA();
	}

	private void OnGuestButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		SetButtonsEnabled(false);
		NetworkManager.instance.ProcessLoginWithNPA(NPA.NPLoginType.NPLoginTypeGuest);
	}

	private void OnGoogleButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		SetButtonsEnabled(false);
		GoogleSignInPlugin.Instance.SignIn(credentials => LoginAfterSignIn(credentials, NPA.NPLoginType.NPLoginTypeGooglePlus));
	}

	private void OnFacebookButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		SetButtonsEnabled(false);
		FacebookIntegration.Instance.Login(credentials => LoginAfterSignIn(credentials, NPA.NPLoginType.NPLoginTypeFacebook));
	}

	private void LoginAfterSignIn(LoginCredentials credentials, NPA.NPLoginType loginType)
	{
		if (credentials == null)
			EnableButtons();
		else
			NetworkManager.instance.ProcessLoginWithNPA(loginType);
	}
}
