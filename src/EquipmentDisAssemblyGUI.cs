/*
 * Keeps a list of picked equipment instance ids, which the inventory changes through
 * AddSelectEquipment and RemoveSelectEquipment; each change rewrites the names label.
 * Disassembling opens a confirm popup, and its OK sends a copy of the picks to the server. The
 * answer comes back as a DisAssembly equip inventory event, which clears the picks and shows the
 * counts from ItemTransfromResultContainer. The result's OK raises CloseDisassemblyResult for the
 * screen.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The disassembly window of the equipment screen: the pieces picked in the inventory to take apart, the
/// button that asks to take them apart ("DisAssemble", then "DisAssembleOk" or "DisAssembleCancel" in its
/// popup), the one that lets the picks go ("SelectCancel") and the close button ("Close"), which returns
/// the screen to its heroes. The server's answer shows what was taken apart until "ResultOk".
/// </summary>
public class EquipmentDisAssemblyGUI : WindowGUI
{
	[SerializeField] private UILabel uiGradeLabel;
	[SerializeField] private UILabel uiSelectLabel;
	[SerializeField] private UIButton uiDisAssembleButton;
	[SerializeField] private UIButton uiSelectCancelButton;
	[SerializeField] private UIButton uiCloseButton;
	[SerializeField] private GameObject uiConfirmPopup;
	[SerializeField] private UIButton uiConfirmOkButton;
	[SerializeField] private UIButton uiConfirmCancelButton;
	[SerializeField] private GameObject uiResultPopup;
	[SerializeField] private UILabel uiResultLabel;
	[SerializeField] private UIButton uiResultOkButton;

	/// <summary>
	/// Shown in the grade label by OpenWindow, so set it before opening.
	/// </summary>
	[HideInInspector]
	public int currentShowGrade = 1;

	public event Action OnCloseEvent;
	public event Action OnDisAssemblySelectCanceltEvent;

	/// <summary>
	/// Holds no duplicates, because AddSelectEquipment checks Contains first.
	/// </summary>
	private readonly List<long> _selectEquipments = new List<long>();

	public GameObject disassembleButtonGo
	{
		get { return uiDisAssembleButton.gameObject; }
	}

	public GameObject popUpOkGo
	{
		get { return uiConfirmOkButton.gameObject; }
	}

	protected override void Awake()
	{
		UIEventListener.Get(uiDisAssembleButton.gameObject).onClick += OnDisAssembleButtonPressed;
		UIEventListener.Get(uiSelectCancelButton.gameObject).onClick += OnSelectCancelButtonPressed;
		UIEventListener.Get(uiCloseButton.gameObject).onClick += OnCloseButtonPressed;
		UIEventListener.Get(uiConfirmOkButton.gameObject).onClick += OnConfirmOkButtonPressed;
		UIEventListener.Get(uiConfirmCancelButton.gameObject).onClick += OnConfirmCancelButtonPressed;
		UIEventListener.Get(uiResultOkButton.gameObject).onClick += OnResultOkButtonPressed;
	}

	protected override void OnEnable()
	{
		// Subscribed only while enabled, so the server's answer is handled only while the window
		// is active.
		EventGenerator.instance.OnEquipInventory += OnEquipInventory;
	}

	protected override void OnDisable()
	{
		// Skips unsubscribing when the generator is already gone.
		if (EventGenerator.instance != null)
			EventGenerator.instance.OnEquipInventory -= OnEquipInventory;
	}

	public override bool OpenWindow()
	{
		// Each opening starts with no picks and both popups hidden, whatever base.OpenWindow
		// returns.
		_selectEquipments.Clear();
		bool isOpen = base.OpenWindow();

		uiConfirmPopup.SetActive(false);
		uiResultPopup.SetActive(false);
		uiGradeLabel.text = currentShowGrade.ToString();
		UpdateSelectDisplay();
		return isOpen;
	}

	public override bool CloseWindow()
	{
		bool wasOpened = base.CloseWindow();

		// OnCloseEvent fires only if the window was open, so closing it twice raises one event.
		if (wasOpened && OnCloseEvent != null)
			OnCloseEvent();

		return wasOpened;
	}

	public void AddSelectEquipment(long instanceID)
	{
		// A repeated pick is ignored, but the label is still refreshed.
		if (!_selectEquipments.Contains(instanceID))
			_selectEquipments.Add(instanceID);

		UpdateSelectDisplay();
	}

	public void RemoveSelectEquipment(long instanceID)
	{
		_selectEquipments.Remove(instanceID);
		UpdateSelectDisplay();
	}

	private void UpdateSelectDisplay()
	{
		List<string> names = new List<string>();
		foreach (long instanceID in _selectEquipments)
			names.Add(EquipmentListRows.GetEquipmentText(InventoryEquipmentManager.instance.GetItem(instanceID)));

		// With no picks the label is empty.
		uiSelectLabel.text = string.Join(", ", names.ToArray());
	}

	private void OnDisAssembleButtonPressed(GameObject go)
	{
		// With nothing picked the button does nothing and no confirm popup appears.
		if (_selectEquipments.Count == 0)
			return;

		SoundManager.PlayTouchSound(UITouchSoundType.Popup);
		uiConfirmPopup.SetActive(true);
	}

	private void OnConfirmOkButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		uiConfirmPopup.SetActive(false);

		// A copy is sent so later edits to the picks cannot change the request; the picks stay
		// until the server's answer clears them.
		NetworkManager.instance.SendDisAssemblyEquipment(new List<long>(_selectEquipments));
	}

	private void OnConfirmCancelButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		uiConfirmPopup.SetActive(false);
	}

	private void OnSelectCancelButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		// Drops every pick and tells listeners so they can react to the cleared selection.
		_selectEquipments.Clear();
		UpdateSelectDisplay();

		if (OnDisAssemblySelectCanceltEvent != null)
			OnDisAssemblySelectCanceltEvent();
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		// Does not call CloseWindow itself; it asks the screen to go back, with no transfer.
		EventGenerator.instance.UpdateEquipmentMenuBack(EquipmentMenuTransferType.None);
	}

	private void OnEquipInventory(EquipInventoryEventType type, long instanceID, bool isSuccess, long creatureInstanceID)
	{
		// Other equip inventory events leave the window untouched.
		if (type != EquipInventoryEventType.DisAssembly)
			return;

		_selectEquipments.Clear();
		UpdateSelectDisplay();

		EquipmentDisAssemblyResult result = ItemTransfromResultContainer.instance.equipmentDisAssemblyResult;
		// Shows the number of rewards and then the number of returned equipments, for example "3 /
		// 1".
		uiResultLabel.text = string.Format("{0} / {1}", result.disAssemblyRewards.Count, result.rewardEquipments.Count);
		uiResultPopup.SetActive(true);
	}

	private void OnResultOkButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		uiResultPopup.SetActive(false);

		EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.CloseDisassemblyResult);
	}
}
