using UnityEngine;

/// <summary>
/// The soul gear window of a hero: one the lord owns, or one from the tables as a package shop's preview
/// (isPackageShopPreview). The close button or the back key closes it.
/// </summary>
public class SoulGearGUI : WindowGUI
{
	[SerializeField] private UILabel uiCreatureName;
	[SerializeField] private UIButton uiCloseButton;

	public bool isPackageShopPreview;

	private CreatureData _creatureData;
	private InventoryCreatureData _inventoryCreatureData;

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
		InputController.instance.PushPopup(OnCloseButtonPressed, false);
		return base.OpenWindow();
	}

	public override bool CloseWindow()
	{
		if (InputController.instance != null)
			InputController.instance.RemoveAtPopupAction(OnCloseButtonPressed);
		isPackageShopPreview = false;
		return base.CloseWindow();
	}

	public void SetCreatureSoulGear(CreatureData creatureData)
	{
		_creatureData = creatureData;
		_inventoryCreatureData = null;
		uiCreatureName.text = creatureData != null ? creatureData.name : string.Empty;
	}

	public void SetCreatureSoulGear(InventoryCreatureData inventoryCreatureData)
	{
		_inventoryCreatureData = inventoryCreatureData;
		_creatureData = inventoryCreatureData.data;
		uiCreatureName.text = _creatureData != null ? _creatureData.name : string.Empty;
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		CloseWindow();
	}
}
