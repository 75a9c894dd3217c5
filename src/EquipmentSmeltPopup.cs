using System;
using UnityEngine;

/// <summary>
/// The smelt window of the equipment screen: the base piece with how far it may be enchanted, the smelt
/// material the lord has, and the smelt button ("Smelt"), which sends the smelt when GameRule allows it.
/// </summary>
public class EquipmentSmeltPopup : EquipmentWorkPopup
{
	[SerializeField] private UILabel uiMaterialLabel;
	[SerializeField] private UIButton uiSmeltButton;

	public event Action OnSmeltEquipmentEvent;

	protected override EquipInventoryEventType workEventType
	{
		get
		{
			return EquipInventoryEventType.Smelt;
		}
	}

	protected override string resultText
	{
		get
		{
			return ItemTransfromResultContainer.instance.equipmentSmeltResult.resultType.ToString();
		}
	}

	protected override void Awake()
	{
		base.Awake();
		UIEventListener.Get(uiSmeltButton.gameObject).onClick += OnSmeltButtonPressed;
	}

	protected override void ShowBaseEquipment()
	{
		InventoryEquipmentData baseEquip = InventoryEquipmentManager.instance.GetItem(_baseEquipID);
		uiBaseLabel.text = baseEquip != null
			? string.Format("{0}/+{1}", EquipmentListRows.GetEquipmentText(baseEquip), baseEquip.maxEnchantCount) : "-";
		uiMaterialLabel.text = InventoryItemManager.instance.GetItemCount(ItemFunctionType.SmeltMaterial).ToString();
	}

	private void OnSmeltButtonPressed(GameObject go)
	{
		string disableString;
		if (!GameRule.CanEquipmentSmelt(_baseEquipID, out disableString))
		{
			AlarmManager.instance.AlarmClientMessage(disableString);
			return;
		}

		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

		if (OnSmeltEquipmentEvent != null)
			OnSmeltEquipmentEvent();

		NetworkManager.instance.SendSmeltEquipment(_baseEquipID);
	}
}
