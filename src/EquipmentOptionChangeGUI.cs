using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The option change window of the equipment screen: the base piece's options, one row each ("Option1",
/// ...), a tap locking (or freeing) an option against the change, the option change stones the lord has,
/// and the change button ("OptionChange"), which sends the change of the options not locked when GameRule
/// allows it. The server's answer shows the new options. "BaseEquip" shows the piece's details.
/// </summary>
public class EquipmentOptionChangeGUI : WindowGUI
{
	[SerializeField] private UILabel uiBaseLabel;
	[SerializeField] private UILabel uiStoneLabel;
	[SerializeField] private UIGrid uiOptionGrid;
	[SerializeField] private UIButton uiBaseButton;
	[SerializeField] private UIButton uiOptionChangeButton;

	public event Action OnOptionChangeEquipmentEvent;
	public event Action<long> OnBaseEquipmentSelectEvent;

	private long _baseEquipID = -1;
	private readonly List<int> _lockIndexes = new List<int>();

	protected override void Awake()
	{
		UIEventListener.Get(uiBaseButton.gameObject).onClick += OnBaseButtonPressed;
		UIEventListener.Get(uiOptionChangeButton.gameObject).onClick += OnOptionChangeButtonPressed;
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
		_lockIndexes.Clear();

		if (!isOpened)
			OpenWindow();

		ShowBaseEquipment();
	}

	private void ShowBaseEquipment()
	{
		InventoryEquipmentData baseEquip = InventoryEquipmentManager.instance.GetItem(_baseEquipID);
		uiBaseLabel.text = EquipmentListRows.GetEquipmentText(baseEquip);
		uiStoneLabel.text = InventoryItemManager.instance.GetItemCount(ItemFunctionType.OptionChangeStone).ToString();

		List<int> options = baseEquip != null ? baseEquip.options : new List<int>();
		for (int i = 0; i < options.Count; ++i)
		{
			RandOptionTable option = RandOptionTableManager.GetData(options[i]);
			string text = option != null ? string.Format("{0} +{1}", option.optionType, option.optionValue) : options[i].ToString();
			if (_lockIndexes.Contains(i))
				text += " [Lock]";

			EquipmentListRows.Show(uiOptionGrid.transform, i, "Option" + (i + 1), text, i, OnOptionPressed);
		}

		EquipmentListRows.HideFrom(uiOptionGrid.transform, options.Count);
		uiOptionGrid.Reposition();
	}

	private void OnOptionPressed(GameObject go)
	{
		int index = (int)UIEventListener.Get(go).parameter;
		if (!_lockIndexes.Remove(index))
			_lockIndexes.Add(index);

		ShowBaseEquipment();
	}

	/// <summary>The options locked go with their ids, the others as -1 (NetworkManager sends the places locked).</summary>
	private void OnOptionChangeButtonPressed(GameObject go)
	{
		string disableString;
		if (!GameRule.CanEquipmentChangeOption(_baseEquipID, out disableString))
		{
			AlarmManager.instance.AlarmClientMessage(disableString);
			return;
		}

		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

		List<int> options = InventoryEquipmentManager.instance.GetItem(_baseEquipID).options;
		int[] optionLock = new int[options.Count];
		for (int i = 0; i < options.Count; ++i)
			optionLock[i] = _lockIndexes.Contains(i) ? options[i] : -1;

		if (OnOptionChangeEquipmentEvent != null)
			OnOptionChangeEquipmentEvent();

		NetworkManager.instance.SendOptionChangeEquipment(_baseEquipID, optionLock);
	}

	private void OnEquipInventory(EquipInventoryEventType type, long instanceID, bool isSuccess, long creatureInstanceID)
	{
		if (type == EquipInventoryEventType.OptionChange && instanceID == _baseEquipID)
			ShowBaseEquipment();
	}

	private void OnBaseButtonPressed(GameObject go)
	{
		if (OnBaseEquipmentSelectEvent != null)
			OnBaseEquipmentSelectEvent(_baseEquipID);
	}
}
