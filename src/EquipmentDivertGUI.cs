using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The divert window of the equipment screen: a set piece turns into another piece of its set and grade.
/// The pieces it may become are its rows ("Divert1", ...); a tap picks one, and the divert button
/// ("Divert") sends the divert, paying with the divert item the lord has for the grade
/// (InventoryItemManager.GetEnableDivertItemID). The server's answer closes it and shows the new piece on
/// the screen. "Close" closes it.
/// </summary>
public class EquipmentDivertGUI : WindowGUI
{
	[SerializeField] private UILabel uiBaseLabel;
	[SerializeField] private UIGrid uiTargetGrid;
	[SerializeField] private UIButton uiDivertButton;
	[SerializeField] private UIButton uiCloseButton;

	private InventoryEquipmentData _baseEquipData;
	private EquipTable _targetData;
	private readonly List<EquipTable> _targets = new List<EquipTable>();

	protected override void Awake()
	{
		UIEventListener.Get(uiDivertButton.gameObject).onClick += OnDivertButtonPressed;
		UIEventListener.Get(uiCloseButton.gameObject).onClick += OnCloseButtonPressed;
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

	public void DisplaySetEquipments(InventoryEquipmentData equipData)
	{
		_baseEquipData = equipData;
		_targetData = null;

		_targets.Clear();
		EquipTable baseData = equipData.data;
		if (baseData != null && EquipTableManager.instance != null)
		{
			foreach (EquipTable row in EquipTableManager.instance.data)
			{
				if (row.setgroupid == baseData.setgroupid && row.equipGrade == baseData.equipGrade
					&& row.equipType == (int)EquipType.Set && row.equipId != baseData.equipId)
					_targets.Add(row);
			}
		}

		ShowTargets();
	}

	private void ShowTargets()
	{
		uiBaseLabel.text = EquipmentListRows.GetEquipmentText(_baseEquipData);

		for (int i = 0; i < _targets.Count; ++i)
		{
			string text = _targets[i].equipName;
			if (_targets[i] == _targetData)
				text += " [Selected]";

			EquipmentListRows.Show(uiTargetGrid.transform, i, "Divert" + (i + 1), text, _targets[i], OnTargetPressed);
		}

		EquipmentListRows.HideFrom(uiTargetGrid.transform, _targets.Count);
		uiTargetGrid.Reposition();
	}

	private void OnTargetPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		_targetData = EquipmentListRows.ParameterOf<EquipTable>(go);
		ShowTargets();
	}

	private void OnDivertButtonPressed(GameObject go)
	{
		if (_baseEquipData == null || _targetData == null)
			return;

		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

		int divertItemID = InventoryItemManager.instance.GetEnableDivertItemID(_baseEquipData.data.equipGrade);
		NetworkManager.instance.SendEquipmentDivert(_baseEquipData.instanceId, _targetData.equipId, divertItemID.ToString("X"));
	}

	private void OnEquipInventory(EquipInventoryEventType type, long instanceID, bool isSuccess, long creatureInstanceID)
	{
		if (type != EquipInventoryEventType.Divert)
			return;

		CloseWindow();

		EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.CompleteDivertDetail, instanceID);
		EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.CompleteDivertDirection, instanceID);
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		CloseWindow();
	}
}
