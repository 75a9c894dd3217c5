using UnityEngine;

/// <summary>
/// The costume window: a hero and the costume it wears, opened on a hero the lord owns or, from a shop
/// row, on a hero from the tables (with the lord's own costume for the lord).
/// </summary>
public class CostumeGUI : PopupGUI
{
	[SerializeField] private UILabel uiCreatureName;
	[SerializeField] private UILabel uiCostumeName;

	private CreatureData _creatureData;
	private InventoryCreatureData _inventoryCreatureData;
	private CostumeData _costumeData;
	private bool _isContentsShop;

	public void SetCreatureCostume(CreatureData creatureData, CostumeData costumeData, bool isContentsShop)
	{
		_creatureData = creatureData;
		_inventoryCreatureData = null;
		_costumeData = costumeData;
		_isContentsShop = isContentsShop;
		UpdateDisplay();
	}

	public void SetCreatureCostume(InventoryCreatureData inventoryCreatureData, bool isContentsShop)
	{
		_inventoryCreatureData = inventoryCreatureData;
		_creatureData = inventoryCreatureData.data;
		_costumeData = inventoryCreatureData.costume != null ? inventoryCreatureData.costume.data : null;
		_isContentsShop = isContentsShop;
		UpdateDisplay();
	}

	private void UpdateDisplay()
	{
		uiCreatureName.text = _creatureData != null ? _creatureData.name : string.Empty;
		uiCostumeName.text = _costumeData != null ? _costumeData.costumeName : string.Empty;
	}
}
