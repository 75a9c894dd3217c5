/*
 * Base for equipment-screen windows that work on one base piece. UpdateDisplay stores the piece
 * id, opens the window if needed, clears the old result and has the subclass draw the piece. While
 * enabled, it listens to EventGenerator.OnEquipInventory. When the subclass's workEventType
 * arrives for that piece, it redraws the piece, shows resultText and raises
 * OnCompleteComposeEffectEvent. The Base and Back buttons only raise events; Back does not close
 * the window itself.
 */
using System;
using UnityEngine;

/// <summary>
/// A window of the equipment screen that works on one base piece: the server's answer to its work
/// shows the piece again with its result (ItemTransfromResultContainer). "BaseEquip" shows the
/// piece's details, "Back" returns the screen to its heroes.
/// </summary>
public abstract class EquipmentWorkPopup : WindowGUI
{
	[SerializeField] protected UILabel uiBaseLabel;
	[SerializeField] private UILabel uiResultLabel;
	[SerializeField] private UIButton uiBaseButton;
	[SerializeField] private UIButton uiBackButton;

	public event Action OnForceBackEvent;
	public event Action<long> OnCompleteComposeEffectEvent;
	public event Action<long> OnBaseEquipmentSelectEvent;

	/// <summary>
	/// Stays -1 until UpdateDisplay is called; OnEquipInventory compares incoming ids against it.
	/// </summary>
	protected long _baseEquipID = -1;

	protected abstract EquipInventoryEventType workEventType
	{
		get;
	}

	protected abstract string resultText
	{
		get;
	}

	protected abstract void ShowBaseEquipment();

	protected override void Awake()
	{
		UIEventListener.Get(uiBaseButton.gameObject).onClick += OnBaseButtonPressed;
		UIEventListener.Get(uiBackButton.gameObject).onClick += OnBackButtonPressed;
	}

	protected override void OnEnable()
	{
		EventGenerator.instance.OnEquipInventory += OnEquipInventory;
	}

	protected override void OnDisable()
	{
		// The null check lets OnDisable run when EventGenerator.instance is gone, whereas OnEnable
		// assumes the instance exists.
		if (EventGenerator.instance != null)
			EventGenerator.instance.OnEquipInventory -= OnEquipInventory;
	}

	public void UpdateDisplay(long baseEquipID)
	{
		_baseEquipID = baseEquipID;

		if (!isOpened)
			OpenWindow();

		// Cleared so a newly shown piece does not keep the previous work's result text.
		uiResultLabel.text = string.Empty;
		ShowBaseEquipment();
	}

	private void OnEquipInventory(EquipInventoryEventType type, long instanceID, bool isSuccess, long creatureInstanceID)
	{
		// For example, the smelt window reacts only to Smelt events for its own piece; other
		// windows' events pass by.
		if (type != workEventType || instanceID != _baseEquipID)
			return;

		ShowBaseEquipment();
		uiResultLabel.text = resultText;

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
