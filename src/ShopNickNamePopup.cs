/*
 * Runs a nickname-change popup where the OK button stays disabled until the warning checkbox is
 * ticked. Pressing OK validates the typed name, checks the cash price of a fixed shop entry and
 * sends the change request. Each enable resets the checkbox, button and input, registers the
 * cancel handler with InputController and subscribes to shop purchase completion; disable undoes
 * both.
 */
using UnityEngine;

public class ShopNickNamePopup : WindowGUI
{
	#region Serialize Variable
	
	[SerializeField] private UILabel uiTitle;
	[SerializeField] private UILabel uiDesc;
	[SerializeField]private UILabel uiNicknameTitle;
	
	[SerializeField] private UILabel uiWarning;
	[SerializeField] private SpriteOnOff uiCheckBox;
	[SerializeField] private SpriteOnOff uiOKButton;
	[SerializeField] private UIButton uiCancelButton;
	[SerializeField] private UIInput uiInput;
	
	#endregion

	#region Inherited Method

    /// <summary>
    /// Set while the too-long alarm is open, so repeated submits neither trim again nor stack
    /// alarms; cleared by CloseAlarm and on every enable.
    /// </summary>
    private bool isBlockEvent = false;

	protected override void Awake()
	{
		uiTitle.text = StringTableManager.GetString(UIText.ChangeNickNamePopupTitle);
        uiDesc.text = StringTableManager.GetString(UIText.ChangeNickNameDesc);
		uiNicknameTitle.text = StringTableManager.GetString(UIText.LogginNickName);
		uiWarning.text = StringTableManager.GetString(UIText.ChangeNickNameWarning);
		
		uiOKButton.SetLabel(StringTableManager.GetString(UIText.OK));
		uiCancelButton.titleText = StringTableManager.GetString(UIText.Cancel);
		
		UIEventListener.Get(uiOKButton.gameObject).onClick 	+= OnOKButtonPressed;
		UIEventListener.Get(uiCancelButton.gameObject).onClick += OnCancelButtonPressed;
		UIEventListener.Get(uiCheckBox.gameObject).onClick +=OnCheckButtonPressed;
		
		// NGUI calls the submit handler by method name, so renaming OnNickNameInput breaks this
		// binding without a compile error.
		EventDelegate ev = new EventDelegate();
		ev.target = this;
		ev.methodName = "OnNickNameInput";
		EventDelegate.Add(uiInput.onSubmit, ev);
	}
	
	protected override void OnEnable()
	{
		uiCheckBox.state = ButtonState.Off;
		uiOKButton.state = ButtonState.Off;
		uiInput.value = string.Empty;
        isBlockEvent = false;
        // Registers the cancel handler as the current popup action so the back input closes this
        // window; OnDisable removes it again.
        InputController.instance.PushPopup(OnCancelButtonPressed, false);
        EventGenerator.instance.OnShopBuyComplete += OnShopBuyReadyComplete;
	}
	
	protected override void OnDisable()
	{
        // Singletons are null-checked since disable can run when they no longer exist.
        if (InputController.instance != null)
            InputController.instance.RemoveAtPopupAction(OnCancelButtonPressed);
        if (EventGenerator.instance != null)
            EventGenerator.instance.OnShopBuyComplete -= OnShopBuyReadyComplete;
	}
	
	protected override void Start()
	{
		
	}
	
	protected override void OnDestroy()
	{
		if (uiOKButton != null)
			UIEventListener.Get(uiOKButton.gameObject).onClick -= OnOKButtonPressed;
		
		if (uiCancelButton != null)
			UIEventListener.Get(uiCancelButton.gameObject).onClick -= OnCancelButtonPressed;
		
		if (uiCheckBox != null)
			UIEventListener.Get(uiCheckBox.gameObject).onClick -= OnCheckButtonPressed;
	}
	
	#endregion
	
	#region Utility Method
	
	private void OnNickNameInput()
	{
		// Example: with a limit of 10 and 13 typed characters, Remove(10, 3) keeps the first 10
		// and the alarm reports the limit.
		if(uiInput.value.Length > GameRule.MaxNickNameLength)
		{

            if (isBlockEvent)
                return;

            isBlockEvent = true;

			uiInput.value = uiInput.value.Remove(GameRule.MaxNickNameLength, uiInput.value.Length - GameRule.MaxNickNameLength);
			
			string text = string.Format(StringTableManager.GetString (ClientMessage.MaxNickNameLength), GameRule.MaxNickNameLength);

            AlarmManager.instance.AlarmClientMessage(text, CloseAlarm);
		}
		else
		{
			return;
		}		
	}

    private void CloseAlarm(MessageBoxResult result)
    {
        isBlockEvent = false;
    }

	
	private void OnCheckButtonPressed(GameObject go)
	{
		// Checkbox and OK button always share one state, so ticking the warning is what enables
		// OK.
		if (uiCheckBox.state == ButtonState.Off)
		{
			uiCheckBox.state = ButtonState.On;
			uiOKButton.state = ButtonState.On;
		}
		else
		{
			uiCheckBox.state = ButtonState.Off;
			uiOKButton.state = ButtonState.Off;
		}
	}
	
	private void OnOKButtonPressed(GameObject go)
	{
		// An Off OK button means the checkbox is not ticked; only the cancel sound plays.
		if(uiOKButton.state == ButtonState.Off)
		{
			SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
			return;
		}
		
		// A rejected name only plays the cancel sound, leaving the popup open for another try.
		if (GameRule.instance.VerifyNickName (uiInput.value, true) == false)
		{
			SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
			return;
		}
		
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);



        // The same shop ID is looked up here as a hex value and sent as a string in the request;
        // if the entry is missing or the cash check fails, the popup just closes.
        ShopData shopData = ShopDataManager.GetData(DataFunc.ConvertHexU32("380001"));
        if (shopData != null && ShopManager.instance.CheckCostAndGuidanceShop(CostType.Cash, shopData.gamecashPrice,ShopPopupMessage.None))
        {
            NetworkManager.instance.SendChangeNickName("380001", uiInput.value);
        }
        else
        {
            CloseWindow();
        }
	}
	
	private void OnCancelButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		CloseWindow();
	}

    /// <summary>
    /// Runs for any shop purchase completion while enabled, without checking shopID or buyResult,
    /// and reads the nickname from the user record to build the message.
    /// </summary>
    private void OnShopBuyReadyComplete(int shopID, Result_SHOP_BUY buyResult)
    {
        string nickName = LordUserManager.instance.lordUser.nickName;
        string text = string.Format(StringTableManager.GetString(UIText.ChangeNickNameComplete), nickName);

        AlarmManager.instance.AlarmClientMessage(text);
        CloseWindow();
    }
	
	#endregion
}
