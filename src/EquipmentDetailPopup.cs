using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A piece's details on one side of the equipment screen: its name, grade, enchant, options and, against
/// another piece, the difference. Its buttons send what the player asks for to the screen: put the piece
/// on ("EquipSet", or "Change" for the piece a hero wears on the other side), enchant ("GradeUp"), smelt,
/// change its options ("Option"), close. Which buttons show depends on what the piece is shown for
/// (EquipmentDetailPopupType). The left side's buttons are named with "Left" before them.
/// </summary>
public class EquipmentDetailPopup : WindowGUI
{
	[SerializeField] protected UILabel uiNameLabel;
	[SerializeField] protected UILabel uiGradeLabel;
	[SerializeField] protected UILabel uiOptionLabel;
	[SerializeField] protected UILabel uiStatLabel;
	[SerializeField] protected UIButton uiCloseButton;
	[SerializeField] protected UIButton uiEquipSetButton;
	[SerializeField] protected UIButton uiEquipChangeButton;
	[SerializeField] protected UIButton uiGradeUPButton;
	[SerializeField] protected UIButton uiSmeltButton;
	[SerializeField] protected UIButton uiOptionButton;
	[SerializeField] protected Vector3 alchemyPosition = new Vector3(-369f, -120f);

	[HideInInspector]
	public bool isLeftPopop = false;

	public event Action OnCloseEvent;
	public event Action<long> OnGradeUPButtonEvent;
	public event Action<long> OnSmeltButtonEvent;
	public event Action<long> OnOptionButtonEvent;
	public event Action<long> OnEquipChangeEvent;
	/// <summary>The piece to put on (true) or take off (false).</summary>
	public event Action<InventoryEquipmentData, bool> OnEquipSetUnSetEvent;

	private InventoryEquipmentData _invenEquipData;
	private EquipmentDetailPopupType _popupType = EquipmentDetailPopupType.EquipmentSet_Inventory;

	public InventoryEquipmentData invenEquipData
	{
		get { return _invenEquipData; }
	}

	public EquipCategory category
	{
		get { return _invenEquipData != null && _invenEquipData.data != null ? (EquipCategory)(byte)_invenEquipData.data.equipCategory : EquipCategory.None; }
	}

	public GameObject uiEquipSetButtonObj
	{
		get { return uiEquipSetButton.gameObject; }
	}

	public GameObject uiEquipEnchantUPButtonObj
	{
		get { return uiGradeUPButton.gameObject; }
	}

	protected override void Awake()
	{
		if (isLeftPopop)
		{
			foreach (UIButton button in GetComponentsInChildren<UIButton>(true))
				button.gameObject.name = "Left" + button.gameObject.name;
		}

		UIEventListener.Get(uiCloseButton.gameObject).onClick += OnCloseButtonPressed;
		UIEventListener.Get(uiEquipSetButton.gameObject).onClick += OnEquipSetButtonPressed;
		UIEventListener.Get(uiEquipChangeButton.gameObject).onClick += OnEquipChangeButtonPressed;
		UIEventListener.Get(uiGradeUPButton.gameObject).onClick += OnGradeUPButtonPressed;
		UIEventListener.Get(uiSmeltButton.gameObject).onClick += OnSmeltButtonPressed;
		UIEventListener.Get(uiOptionButton.gameObject).onClick += OnOptionButtonPressed;
	}

	public virtual void UpdateDisplay(InventoryEquipmentData equipData, EquipmentDetailPopupType type)
	{
		_invenEquipData = equipData;
		_popupType = type;

		OpenWindow();

		EquipTable data = equipData.data;
		uiNameLabel.text = EquipmentListRows.GetEquipmentText(equipData);
		uiGradeLabel.text = data != null ? data.equipGrade.ToString() : string.Empty;
		uiOptionLabel.text = GetOptionText(equipData.options);
		UpdateEquipStat(null, false);

		bool isSet = type == EquipmentDetailPopupType.EquipmentSet_Hero || type == EquipmentDetailPopupType.EquipmentSet_Inventory;
		uiEquipSetButton.gameObject.SetActive(type == EquipmentDetailPopupType.EquipmentSet_Inventory);
		uiEquipChangeButton.gameObject.SetActive(false);
		uiGradeUPButton.gameObject.SetActive(isSet);
		uiSmeltButton.gameObject.SetActive(isSet);
		uiOptionButton.gameObject.SetActive(isSet);
	}

	/// <summary>Moves to where the disassembly shows its piece.</summary>
	public void SetPositionOnAlchemy()
	{
		transform.localPosition = alchemyPosition;
	}

	/// <summary>The piece would take the place of the one a hero wears: "Change" instead of "EquipSet".</summary>
	public void ChangeSetToChange()
	{
		if (_popupType != EquipmentDetailPopupType.EquipmentSet_Inventory)
			return;

		uiEquipSetButton.gameObject.SetActive(false);
		uiEquipChangeButton.gameObject.SetActive(true);
	}

	public void ReturnChangeToSet()
	{
		if (_popupType != EquipmentDetailPopupType.EquipmentSet_Inventory)
			return;

		uiEquipSetButton.gameObject.SetActive(true);
		uiEquipChangeButton.gameObject.SetActive(false);
	}

	public void UpdateEquipStat(InventoryEquipmentData compareData, bool isCompare)
	{
		if (_invenEquipData == null)
			return;

		string text = string.Format("+{0}/+{1}", _invenEquipData.enchantCount, _invenEquipData.maxEnchantCount);
		if (isCompare && compareData != null)
			text += string.Format(" ({0:+0;-0;0} vs {1})", _invenEquipData.enchantCount - compareData.enchantCount, EquipmentListRows.GetEquipmentText(compareData));

		uiStatLabel.text = text;
	}

	private static string GetOptionText(List<int> options)
	{
		List<string> texts = new List<string>();
		foreach (int optionId in options)
		{
			RandOptionTable option = RandOptionTableManager.GetData(optionId);
			texts.Add(option != null ? string.Format("{0} +{1}", option.optionType, option.optionValue) : optionId.ToString());
		}
		return string.Join(", ", texts.ToArray());
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		CloseWindow();

		if (OnCloseEvent != null)
			OnCloseEvent();
	}

	private void OnEquipSetButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

		if (OnEquipSetUnSetEvent != null)
			OnEquipSetUnSetEvent(_invenEquipData, !_invenEquipData.isWeared());
	}

	private void OnEquipChangeButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

		if (OnEquipChangeEvent != null)
			OnEquipChangeEvent(_invenEquipData.instanceId);
	}

	private void OnGradeUPButtonPressed(GameObject go)
	{
		if (OnGradeUPButtonEvent != null)
			OnGradeUPButtonEvent(_invenEquipData.instanceId);
	}

	private void OnSmeltButtonPressed(GameObject go)
	{
		if (OnSmeltButtonEvent != null)
			OnSmeltButtonEvent(_invenEquipData.instanceId);
	}

	private void OnOptionButtonPressed(GameObject go)
	{
		if (OnOptionButtonEvent != null)
			OnOptionButtonEvent(_invenEquipData.instanceId);
	}
}

/// <summary>
/// The details of a set piece: also the set's bonus and, for a piece to put on, the set's precondition on
/// its wearer; its buttons divert the piece into another piece of its set ("Divert") and transcend it
/// ("Transcend"), each in its own window (EquipInventoryEventType.OpenDivert, OpenTranscendPopup).
/// </summary>
public class EquipmentDetailWithSetPopup : EquipmentDetailPopup
{
	[SerializeField] private UILabel uiSetBonusLabel;
	[SerializeField] private UILabel uiEquipConditionJob;
	[SerializeField] private UIButton uiDivertButton;
	[SerializeField] private UIButton uiTranscendButton;

	public GameObject divertGo
	{
		get { return uiDivertButton.gameObject; }
	}

	public GameObject transcendGo
	{
		get { return uiTranscendButton.gameObject; }
	}

	protected override void Awake()
	{
		base.Awake();
		UIEventListener.Get(uiDivertButton.gameObject).onClick += OnDivertButtonPressed;
		UIEventListener.Get(uiTranscendButton.gameObject).onClick += OnTranscendButtonPressed;
	}

	public override void UpdateDisplay(InventoryEquipmentData equipData, EquipmentDetailPopupType type)
	{
		base.UpdateDisplay(equipData, type);

		int setGroupID = equipData.data != null ? equipData.data.setgroupid : -1;
		uiSetBonusLabel.text = SetItemTableManager.instance != null ? SetItemTableManager.instance.GetSetBonusString(setGroupID, 2, 0) : string.Empty;

		SetItemTable setItemData = SetItemTableManager.instance != null ? SetItemTableManager.instance.GetDataByIdAndCount(setGroupID, 2) : null;
		uiEquipConditionJob.text = setItemData != null && setItemData.setPreconditionid != (int)EffectConditionType.None
			? StringTableManager.GetStringAtValue(setItemData.errerstringid) : string.Empty;
		uiEquipConditionJob.gameObject.SetActive(false);

		bool isSet = type == EquipmentDetailPopupType.EquipmentSet_Hero || type == EquipmentDetailPopupType.EquipmentSet_Inventory;
		uiDivertButton.gameObject.SetActive(isSet);
		uiTranscendButton.gameObject.SetActive(isSet && IXMERO.Util.Settings.EnableTranscend());
	}

	/// <summary>Shows (or hides) the set's precondition on the wearer, while a hero is picked for the piece.</summary>
	public void ActiveuiEquipCondeitionJobTween(bool isActive)
	{
		uiEquipConditionJob.gameObject.SetActive(isActive && uiEquipConditionJob.text.Length > 0);
	}

	private void OnDivertButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.OpenDivert, invenEquipData.instanceId);
	}

	private void OnTranscendButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.OpenTranscendPopup, invenEquipData.instanceId);
	}
}

public class EquipmentDetailWithPlatinumPopup : EquipmentDetailPopup
{
}
