/*
 * Awake fills the four texts from the string table, hooks both buttons and registers the window
 * with GUIManager, and OnDestroy unhooks the buttons. Each opening clears the input and pushes the
 * cancel handler onto InputController's popup stack, and each closing removes it, so a cancel from
 * the button or from that stack goes through one path.
 */
using UnityEngine;

/// <summary>
/// The coupon popup of the options: the code typed is sent on OK (SendUseCoupon); the reply's handler closes
/// the popup as the CouponGUI window, which it is known as from its first showing.
/// </summary>
public class OptionCouponPopupGUI : WindowGUI
{
	[SerializeField] private UILabel uiTitle;
	[SerializeField] private UILabel uiDesc;
	[SerializeField] private UIInput uiCouponInput;
	[SerializeField] private UIButton uiButtonOK;
	[SerializeField] private UIButton uiButtonCancel;

	protected override void Awake()
	{
		uiTitle.text = StringTableManager.GetString(UIText.CouponTitle);
		uiDesc.text = StringTableManager.GetString(UIText.CouponDesc);
		uiButtonOK.titleText = StringTableManager.GetString(UIText.OK);
		uiButtonCancel.titleText = StringTableManager.GetString(UIText.Cancel);

		UIEventListener.Get(uiButtonOK.gameObject).onClick += OnOKButtonPressed;
		UIEventListener.Get(uiButtonCancel.gameObject).onClick += OnCancelButtonPressed;

		GUIManager.instance.RegisterGUI(WindowType.CouponGUI, this);
	}

	protected override void OnDestroy()
	{
		// A destroyed reference compares equal to null in Unity, so buttons already gone are not
		// unhooked.
		if (uiButtonOK != null)
			UIEventListener.Get(uiButtonOK.gameObject).onClick -= OnOKButtonPressed;
		if (uiButtonCancel != null)
			UIEventListener.Get(uiButtonCancel.gameObject).onClick -= OnCancelButtonPressed;
	}

	public override bool OpenWindow()
	{
		uiCouponInput.value = string.Empty;
		// CloseWindow removes the handler by this same delegate, so the two calls must stay
		// paired.
		InputController.instance.PushPopup(OnCancelButtonPressed, false);
		return base.OpenWindow();
	}

	public override bool CloseWindow()
	{
		if (InputController.instance != null)
			InputController.instance.RemoveAtPopupAction(OnCancelButtonPressed);
		return base.CloseWindow();
	}

	private void OnOKButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		// The window stays open here, and the code goes as typed, even when empty.
		NetworkManager.instance.SendUseCoupon(CouponType.Normal, uiCouponInput.value);
	}

	private void OnCancelButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		CloseWindow();
	}
}
