using UnityEngine;

/// <summary>
/// The small hero list a hero is picked from; what it is picked for (SmallInventoryType) is set
/// before it opens. The close button or the back key closes it.
/// </summary>
public class InventoryCreatureSmallGUI : WindowGUI
{
	[SerializeField] private UIButton uiCloseButton;

	private SmallInventoryType _inventoryType = SmallInventoryType.Mercenary;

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
		if (!base.OpenWindow())
			return false;
		InputController.instance.PushPopup(OnCloseButtonPressed, false);
		return true;
	}

	public override bool CloseWindow()
	{
		if (InputController.instance != null)
			InputController.instance.RemoveAtPopupAction(OnCloseButtonPressed);
		return base.CloseWindow();
	}

	public void SetInventoryType(SmallInventoryType type)
	{
		_inventoryType = type;
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		CloseWindow();
	}
}
