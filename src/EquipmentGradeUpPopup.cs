using System;
using UnityEngine;

/// <summary>
/// The enchant window of the equipment screen: the base piece, the gold its next step costs, and the
/// enchant button ("GradeUp"), which sends the enchant when GameRule allows it. The server's answer shows
/// its result (ItemTransfromResultContainer) and the piece again. "BaseEquip" shows the piece's details,
/// "Back" returns the screen to its heroes.
/// </summary>
public class EquipmentGradeUpPopup : WindowGUI
{
	[SerializeField] private UILabel uiBaseLabel;
	[SerializeField] private UILabel uiCostLabel;
	[SerializeField] private UILabel uiResultLabel;
	[SerializeField] private UIButton uiBaseButton;
	[SerializeField] private UIButton uiGradeUPButton;
	[SerializeField] private UIButton uiBackButton;

	public event Action OnGradeUPEquipmentEvent;
	public event Action OnForceBackEvent;
	public event Action<long> OnCompleteComposeEffectEvent;
	public event Action<long> OnBaseEquipmentSelectEvent;

	private long _baseEquipID = -1;

	public GameObject uiGradeUPButtonObj
	{
		get { return uiGradeUPButton.gameObject; }
	}

	protected override void Awake()
	{
		UIEventListener.Get(uiBaseButton.gameObject).onClick += OnBaseButtonPressed;
		UIEventListener.Get(uiGradeUPButton.gameObject).onClick += OnGradeUPButtonPressed;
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
		uiBaseLabel.text = EquipmentListRows.GetEquipmentText(baseEquip);

		int cost = 0;
		if (baseEquip != null && baseEquip.data != null && EquipSuccessProbabilityManager.instance != null)
			EquipSuccessProbabilityManager.instance.GetEquipUpradeTable(baseEquip.enchantCount, baseEquip.data.equipGrade, out cost);
		uiCostLabel.text = cost.ToString();
	}

	private void OnGradeUPButtonPressed(GameObject go)
	{
		string disableString;
		if (!GameRule.CanEquipmentEnchantUP(_baseEquipID, out disableString))
		{
			AlarmManager.instance.AlarmClientMessage(disableString);
			return;
		}

		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

		if (OnGradeUPEquipmentEvent != null)
			OnGradeUPEquipmentEvent();

		NetworkManager.instance.SendGradeUpEquipment(_baseEquipID, false);
	}

	private void OnEquipInventory(EquipInventoryEventType type, long instanceID, bool isSuccess, long creatureInstanceID)
	{
		if (type != EquipInventoryEventType.Upgrade || instanceID != _baseEquipID)
			return;

		ShowBaseEquipment();
		uiResultLabel.text = ItemTransfromResultContainer.instance.equipmentGradeUPResult.resultType.ToString();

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
