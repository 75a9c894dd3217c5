/*
 * Each time the window opens, its labels and icon are read from InAppPurchaseManager's age-limit
 * fields. While it is open, its cancel handler is registered with InputController for the back
 * key, and closing removes it. Both buttons close the window first and only then report the answer
 * to InAppPurchaseManager.
 */
using UnityEngine;

/// <summary>
/// The age check before a real-money purchase (InAppPurchaseManager.CheckAgeLimit): the package and its
/// price; OK answers it and the purchase goes on, Cancel or the back key drops the purchase.
/// </summary>
public class CheckAgeLimitGUI : WindowGUI
{
	[SerializeField] private UILabel uiGuide;
	[SerializeField] private UILabel uiPackageName;
	[SerializeField] private UILabel uiPrice;
	[SerializeField] private UISprite uiPackageIcon;
	[SerializeField] private UIButton uiOKButton;
	[SerializeField] private UIButton uiCancelButton;

	protected override void Awake()
	{
		UIEventListener.Get(uiOKButton.gameObject).onClick += OnOKButtonPressed;
		UIEventListener.Get(uiCancelButton.gameObject).onClick += OnCancelButtonPressed;
	}

	protected override void OnDestroy()
	{
		if (uiOKButton != null)
			UIEventListener.Get(uiOKButton.gameObject).onClick -= OnOKButtonPressed;
		if (uiCancelButton != null)
			UIEventListener.Get(uiCancelButton.gameObject).onClick -= OnCancelButtonPressed;
	}

	public override bool OpenWindow()
	{
		InAppPurchaseManager manager = InAppPurchaseManager.instance;
		uiGuide.text = StringTableManager.GetString(UIText.AgeLimitGuide);
		uiPackageName.text = manager.ageLimitPackageName;
		uiPrice.text = manager.ageLimitPrice;
		uiPackageIcon.atlas = manager.ageLimitAtlas;
		uiPackageIcon.spriteName = manager.ageLimitSpriteName;
		// CloseWindow removes this same delegate, so the back-key entry lasts only while the
		// window is open.
		InputController.instance.PushPopup(OnCancelButtonPressed, false);
		return base.OpenWindow();
	}

	public override bool CloseWindow()
	{
		// The null check lets CloseWindow run even when there is no InputController instance.
		if (InputController.instance != null)
			InputController.instance.RemoveAtPopupAction(OnCancelButtonPressed);
		return base.CloseWindow();
	}

	private void OnOKButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		// Closing first removes the back-key entry before the purchase continues.
		CloseWindow();
		InAppPurchaseManager.instance.ConfirmAgeLimit();
	}

	private void OnCancelButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		CloseWindow();
		InAppPurchaseManager.instance.CancelAgeLimit();
	}
}
