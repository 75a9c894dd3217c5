using UnityEngine;

/// <summary>
/// The shop. It opens on the tab ShopManager was asked to open (SetOpenUITab); the close button or the
/// back key closes it.
/// </summary>
public class ShopGUI : WindowGUI
{
	[SerializeField] private UIButton uiCloseButton;

	private ShopUITabMenu _tabMenuType = ShopUITabMenu.None;

	protected override void Awake()
	{
		UIEventListener.Get(uiCloseButton.gameObject).onClick += OnCloseButtonPressed;
	}

	protected override void OnDestroy()
	{
		if (uiCloseButton != null)
			UIEventListener.Get(uiCloseButton.gameObject).onClick -= OnCloseButtonPressed;
	}

	public override bool OpenWindow()
	{
		_tabMenuType = ShopManager.instance.openTabMenu;
		if (!base.OpenWindow())
			return false;
		InputController.instance.PushPopup(OnCloseButtonPressed, false);
		GUIManager.instance.OpenWindow(WindowType.ShopTopMenu);
		EventGenerator.instance.UpdateShopOpenComplete();
		return true;
	}

	public override bool CloseWindow()
	{
		if (InputController.instance != null)
			InputController.instance.RemoveAtPopupAction(OnCloseButtonPressed);
		if (GUIManager.instance != null)
			GUIManager.instance.CloseWindow(WindowType.ShopTopMenu);
		return base.CloseWindow();
	}

	/// <summary>The tab the shop shows.</summary>
	public ShopUITabMenu GetTabMenuType()
	{
		return _tabMenuType;
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		CloseWindow();
	}
}
