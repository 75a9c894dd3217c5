using UnityEngine;

/// <summary>
/// The soul gear window of a hero: one the lord owns, or one from the tables as a package shop's preview
/// (isPackageShopPreview). The close button or the back key closes it.
/// </summary>
public class SoulGearGUI : PopupGUI
{
	[SerializeField] private UILabel uiCreatureName;

	public bool isPackageShopPreview;

	private CreatureData _creatureData;
	private InventoryCreatureData _inventoryCreatureData;

	public override bool CloseWindow()
	{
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
}
