/*
 * Lets the player pick a server node. OnEnable marks the current GameConfig.serverNode. Button
 * presses move the selection held in _selectedServerNode. OK closes the popup and asks for
 * confirmation in a message box only when the selection differs from the current node. Confirming
 * calls NetworkManager.SelectServerNode with that selection and with the logoutType the caller set
 * before opening. Opening registers the cancel handler with InputController as a popup action, and
 * closing removes it.
 */
using UnityEngine;

/// <summary>
/// Server selection popup. The button index equals the VALRITOServerNode value, so the order of the
/// array must match the enum.
/// </summary>
public class OptionServerPopupGUI : WindowGUI
{
    /// <summary>
    /// Each index n is labelled with GetServerName((VALRITOServerNode)n) in LocalizeDisplayText.
    /// </summary>
    [SerializeField] private SpriteOnOff[] uiServerButton = new SpriteOnOff[5];
    [SerializeField] private UIButton uiButtonOK;
    [SerializeField] private UIButton uiButtonCancel;
	[SerializeField] private UILabel uiTitle;
	[SerializeField] protected UIScrollView uiScrollView;

	/// <summary>
	/// Set by the opener before OpenWindow and passed on to SelectServerNode when the change is
	/// confirmed.
	/// </summary>
	[HideInInspector] public LogOutType logoutType;

    /// <summary>
    /// -1 until OnEnable selects the current node; after that it holds the index of the button
    /// shown as On.
    /// </summary>
    private int _selectedServerNode = -1;

    protected override void Awake()
    {
        LocalizeDisplayText();

        for (int n = 0; n < uiServerButton.Length; ++n)
        {
            UIEventListener.Get(uiServerButton[n].gameObject).onClick += this.OnServerButtonPressed;
        }

        UIEventListener.Get(uiButtonOK.gameObject).onClick += this.OnOKButtonsPressed;
        UIEventListener.Get(uiButtonCancel.gameObject).onClick += this.OnCancelButtonPressed;
    }

    protected override void OnEnable()
    {
        // Resets the selection to the current server every time the popup opens, discarding an
        // unconfirmed choice from the previous opening.
        this.SelectServer( (int)GameConfig.instance.serverNode );
		uiScrollView.ResetPosition();
    }

    protected override void OnDisable()
    {
    }

    protected override void OnDestroy()
    {
        for (int n = 0; n < uiServerButton.Length; ++n)
        {
            if (uiServerButton[n] != null)
            {
                UIEventListener.Get(uiServerButton[n].gameObject).onClick -= this.OnServerButtonPressed;
            }
        }

        if (uiButtonOK != null)
        {
            UIEventListener.Get(uiButtonOK.gameObject).onClick -= this.OnOKButtonsPressed;
        }

        if (uiButtonCancel != null)
        {
            UIEventListener.Get(uiButtonCancel.gameObject).onClick -= this.OnCancelButtonPressed;
        }
    }

    public override bool OpenWindow()
    {
		// Registers OnCancelButtonPressed with InputController as this popup's action before the
		// base open.
		InputController.instance.PushPopup(this.OnCancelButtonPressed, false);
        return base.OpenWindow();
    }

    public override bool CloseWindow()
    {
		// Removes the popup action registered in OpenWindow, but only when an InputController
		// instance exists.
		if (InputController.instance != null)
		{
            InputController.instance.RemoveAtPopupAction(this.OnCancelButtonPressed);
        }

        return base.CloseWindow();
    }

    private void LocalizeDisplayText()
    {
		uiTitle.text = StringTableManager.GetString(UIText.ServerSelectTitle);

        for (int n = 0; n < this.uiServerButton.Length; ++n)
        {
            if (uiServerButton[n] != null)
            {
                uiServerButton[n].SetLabel(OptionServerPopupGUI.GetServerName((VALRITOServerNode)n));
            }
        }

        this.uiButtonOK.titleText = StringTableManager.GetString(UIText.SortChange);
        this.uiButtonCancel.titleText = StringTableManager.GetString(UIText.Cancel );
    }

    /// <summary>
    /// Maps a node to its localized name; any value without a case, including out-of-range casts,
    /// falls back to the Global name.
    /// </summary>
    public static string GetServerName(VALRITOServerNode serverNode)
    {
        switch (serverNode)
        {
            case VALRITOServerNode.Global: return StringTableManager.GetString(UIText.ServerGlobal);
            case VALRITOServerNode.Asia: return StringTableManager.GetString(UIText.ServerAsia);
            case VALRITOServerNode.Korea: return StringTableManager.GetString(UIText.ServerKorea);
			case VALRITOServerNode.Japan: return StringTableManager.GetString(UIText.ServerJapan);
			case VALRITOServerNode.Frontier: return StringTableManager.GetString(UIText.ServerFrontier);
        }
        return StringTableManager.GetString(UIText.ServerGlobal);
    }

    /// <summary>
    /// Example: serverIndex 2 turns button 2 On and all others Off; an index that matches no button
    /// leaves every button Off.
    /// </summary>
    private void SelectServer(int serverIndex)
    {
        _selectedServerNode = serverIndex;

        for (int n = 0; n < uiServerButton.Length; ++n)
        {
            if (uiServerButton[n] != null)
            {
                uiServerButton[n].state = (n == serverIndex) ? ButtonState.On : ButtonState.Off;
            }
        }
    }

    private void OnServerButtonPressed(GameObject go)
    {
        SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

        // Finds the pressed button by comparing game objects, and its position in the array
        // becomes the selection.
        for (int n = 0; n < this.uiServerButton.Length; ++n)
        {
            if (this.uiServerButton[n].gameObject == go)
            {
                this.SelectServer(n);
                break;
            }
        }
    }

    private void OnOKButtonsPressed(GameObject go)
    {
        SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

        // The popup closes before the comparison, so when the selection equals the current node it
        // simply closes with no message.
        this.CloseWindow();

        if (GameConfig.instance.serverNode != (VALRITOServerNode)_selectedServerNode)    // Different serverHost?, Ask confirm
        {
            MessageBoxData messageBoxData = new MessageBoxData();
            messageBoxData.messageText = StringTableManager.GetString( MessageBoxType.ChangeServerNode );
            messageBoxData.messageBoxButtonType = MessageBoxShowType.OK_CANCEL;
            messageBoxData.OnResultHandler += this.ConfirmChangingServerNode;
            MessageBoxManager.instance.RequestOpen(ref messageBoxData);
        }
    }

    /// <summary>
    /// Acts only on OK; casts the stored index back to the enum before handing it over.
    /// </summary>
    public void ConfirmChangingServerNode(MessageBoxResult result)
    {
        if (result.resultType != MessageBoxResultType.OK)
        {
            return;
        }

        NetworkManager.instance.SelectServerNode((VALRITOServerNode)_selectedServerNode, logoutType);
    }

    private void OnCancelButtonPressed(GameObject go)
    {
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
        // Closing keeps the changed selection, but OnEnable resets it the next time the popup
        // opens.
        this.CloseWindow();
    }
}
