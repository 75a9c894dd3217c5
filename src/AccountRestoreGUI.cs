/*
 * Shows an account-restore popup whose buttons start a restore through NetworkManager for a single
 * login type. Awake wires the click handlers and chooses which provider buttons are visible, and
 * OnDestroy unwires them. OpenWindow and CloseWindow keep the close callback on InputController's
 * popup stack for as long as the window is open. Closing through the close button also re-enables
 * the title window's buttons, while a restore only closes the window.
 */
using UnityEngine;

public class AccountRestoreGUI : WindowGUI
{
    [SerializeField]
    private UILabel uiDesc;
    [SerializeField]
    private UIButton uiCloseButton;
    [SerializeField]
    private UIButton uiConnectButtonGooglePlus;    
    [SerializeField]
    private UIButton uiConnectButtonGooglePlay;
    [SerializeField]
    private UIButton uiConnectButtonFacebook;
    [SerializeField]
    private UIGrid uiButtonGroup;

    #region IF_UI_ELEMENT

    /// <summary>
    /// Exposes the description label so another class can set its text; nothing in this class
    /// writes to it.
    /// </summary>
    public UILabel getUIDesc { get { return uiDesc; } }

    #endregion

    #region MONO

    protected override void Awake()
    {
        UIEventListener.Get(uiConnectButtonGooglePlus.gameObject).onClick += OnConnectAccountGooglePlus;
        UIEventListener.Get(uiConnectButtonGooglePlay.gameObject).onClick += OnConnectAccountGooglePlay;
        UIEventListener.Get(uiConnectButtonFacebook.gameObject).onClick += OnConnectAccountFacebook;
        UIEventListener.Get(uiCloseButton.gameObject).onClick += OnCloseButtonPressed;

        ActivateButtons();
    }

    protected override void OnDestroy()
    {
        // Each unsubscribe is guarded because a serialized reference may already be destroyed or
        // unset during teardown.
        if (uiConnectButtonGooglePlus != null)
            UIEventListener.Get(uiConnectButtonGooglePlus.gameObject).onClick -= OnConnectAccountGooglePlus;

        if (uiConnectButtonGooglePlay != null)
            UIEventListener.Get(uiConnectButtonGooglePlay.gameObject).onClick -= OnConnectAccountGooglePlay;

        if (uiConnectButtonFacebook != null)
            UIEventListener.Get(uiConnectButtonFacebook.gameObject).onClick -= OnConnectAccountFacebook;

        if (uiCloseButton != null)
            UIEventListener.Get(uiCloseButton.gameObject).onClick -= OnCloseButtonPressed;
    }

    #endregion

    #region IF_IWINDOW
    public override bool OpenWindow()
    {
        // InputBlocker Popup 스택에이 윈도우를 추가한다.
        // 이제부터 Esc 버튼은 이 윈도우를 닫기 위해서만 사용된다.
        // 탭이나 클릭으로 윈도우를 닫는 기능은 이벤트가 붙어 있는 개별 UI 엘러먼트를 통해서 직접 이루어진다.
		InputController.instance.PushPopup(OnCloseButtonPressed, false);

        return base.OpenWindow();
    }

    public override bool CloseWindow()
    {
		// The null check lets CloseWindow run during shutdown, when the input controller singleton
		// may already be gone.
		if (InputController.instance != null)
            InputController.instance.RemoveAtPopupAction(OnCloseButtonPressed);

        return base.CloseWindow();
    }
    #endregion

    void OnCloseButtonPressed(GameObject go)
    {
        SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

        // Title buttons are re-enabled only if the title window exists and really is a TitleGUI;
        // otherwise the cast yields null.
        TitleGUI _window = GUIManager.instance.GetWindow(WindowType.Title) as TitleGUI;
		if(_window != null)
			_window.EnableButtons();

        CloseWindow();
    }


    void ActivateButtons()
    {
        // Google Plus is always hidden and Facebook is always shown. The Google Play button is
        // hidden only when the current account already is Google Play; otherwise it keeps its
        // serialized active state.
        uiConnectButtonGooglePlus.gameObject.SetActive(false);

        if (NetworkManager.instance.IsGooglePlayAccount)
            uiConnectButtonGooglePlay.gameObject.SetActive(false);

        uiConnectButtonFacebook.gameObject.SetActive(true);

        // Reposition lays out the grid again so the remaining active buttons close the gaps left
        // by hidden ones.
        uiButtonGroup.Reposition();
    }


    void OnConnectAccountGooglePlus(GameObject go)
    {
        OnRestoreAccount(LoginType.GooglePlus);
    }

    void OnConnectAccountGooglePlay(GameObject go)
    {
        OnRestoreAccount(LoginType.GooglePlay);
    }

    void OnConnectAccountFacebook(GameObject go)
    {
        OnRestoreAccount(LoginType.Facebook);
    }

    void OnRestoreAccount(LoginType loginType)
    {
        // Unlike OnCloseButtonPressed, this path does not re-enable the title window's buttons
        // before closing.
        SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
        NetworkManager.instance.RestoreAccount(loginType);
        CloseWindow();
    }
}
