using System;
using UnityEngine;

/// <summary>
/// The smelt window of the equipment screen: the base piece with how far it may be enchanted, the smelt
/// material the lord has, and the smelt button ("Smelt"), which sends the smelt when GameRule allows it.
/// The server's answer shows the piece again. "BaseEquip" shows the piece's details, "Back" returns the
/// screen to its heroes.
/// </summary>
public class EquipmentSmeltPopup : WindowGUI
{
	[SerializeField] private UILabel uiBaseLabel;
	[SerializeField] private UILabel uiMaterialLabel;
	[SerializeField] private UILabel uiResultLabel;
	[SerializeField] private UIButton uiBaseButton;
	[SerializeField] private UIButton uiSmeltButton;
	[SerializeField] private UIButton uiBackButton;

	public event Action OnSmeltEquipmentEvent;
	public event Action OnForceBackEvent;
	public event Action<long> OnCompleteComposeEffectEvent;
	public event Action<long> OnBaseEquipmentSelectEvent;

	private long _baseEquipID = -1;

	protected override void Awake()
	{
		UIEventListener.Get(uiBaseButton.gameObject).onClick += OnBaseButtonPressed;
		UIEventListener.Get(uiSmeltButton.gameObject).onClick += OnSmeltButtonPressed;
		UIEventListener.Get(uiBackButton.gameObject).onClick += OnBackButtonPressed;
	}

	protected override void OnEnable()
	{
		EventGenerator.instance.OnEquipInventory += OnEquipInventory;
	}

	protected override void OnDisable()
	{
		if (EventGenerator.instance != null)
			EventGenerator.instance.OnEquipInventory -= OnEquipInventory;
	}

	public void UpdateDisplay(long baseEquipID)
	{
		_baseEquipID = baseEquipID;

		if (!isOpened)
			OpenWindow();

		uiResultLabel.text = string.Empty;
		ShowBaseEquipment();
	}

	private void ShowBaseEquipment()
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

	private void OnEquipInventory(EquipInventoryEventType type, long instanceID, bool isSuccess, long creatureInstanceID)
	{
		if (type != EquipInventoryEventType.Smelt || instanceID != _baseEquipID)
			return;

		ShowBaseEquipment();
		uiResultLabel.text = ItemTransfromResultContainer.instance.equipmentSmeltResult.resultType.ToString();

		if (OnCompleteComposeEffectEvent != null)
			OnCompleteComposeEffectEvent(_baseEquipID);
	}

	private void OnBaseButtonPressed(GameObject go)
	{
		if (OnBaseEquipmentSelectEvent != null)
			OnBaseEquipmentSelectEvent(_baseEquipID);
	}

	private void OnBackButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);

		if (OnForceBackEvent != null)
			OnForceBackEvent();
	}
}
