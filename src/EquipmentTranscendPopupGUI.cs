using UnityEngine;

/// <summary>
/// The transcend window of the equipment screen: the base piece with how far it may be transcended
/// (TranscendTableManager), the material picked in the inventory, and the transcend button ("Transcend"),
/// which sends the transcend when the material may serve (GameRule.CanEquipmentTranscendMaterial). The
/// server's answer shows the piece again and asks the screen for a new material; "Close" returns the
/// screen to its heroes.
/// </summary>
public class EquipmentTranscendPopupGUI : WindowGUI
{
	[SerializeField] private UILabel uiBaseLabel;
	[SerializeField] private UILabel uiMaterialLabel;
	[SerializeField] private UIButton uiTranscendButton;
	[SerializeField] private UIButton uiCloseButton;

	private InventoryEquipmentData _baseEquipData;
	private InventoryEquipmentData _materialEquipData;

	public InventoryEquipmentData baseEquipData
	{
		get { return _baseEquipData; }
	}

	protected override void Awake()
	{
		UIEventListener.Get(uiTranscendButton.gameObject).onClick += OnTranscendButtonPressed;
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

	public void UpdateDisplay(InventoryEquipmentData equipData)
	{
		_baseEquipData = equipData;
		_materialEquipData = null;
		ShowEquipments();
	}

	public void AddMaterial(InventoryEquipmentData equipData)
	{
		_materialEquipData = equipData;
		ShowEquipments();
	}

	private void ShowEquipments()
	{
		int transcendMax = 0;
		if (_baseEquipData != null && _baseEquipData.data != null && TranscendTableManager.instance != null)
			transcendMax = TranscendTableManager.instance.GetTranscendMax((EquipType)_baseEquipData.data.equipType, _baseEquipData.data.secretegrade);

		uiBaseLabel.text = string.Format("{0}/+{1}", EquipmentListRows.GetEquipmentText(_baseEquipData), InventoryEquipmentData.MaxNormalEnchantCount + transcendMax);
		uiMaterialLabel.text = EquipmentListRows.GetEquipmentText(_materialEquipData);
	}

	private void OnTranscendButtonPressed(GameObject go)
	{
		if (_materialEquipData == null || !GameRule.CanEquipmentTranscendMaterial(_baseEquipData, _materialEquipData, true))
			return;

		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		NetworkManager.instance.SendTranscendEquipmentByEquipment(_baseEquipData.instanceId, _materialEquipData.instanceId);
	}

	/// <summary>The piece was transcended: its material is gone, so the screen is asked for another.</summary>
	private void OnEquipInventory(EquipInventoryEventType type, long instanceID, bool isSuccess, long creatureInstanceID)
	{
		if (type != EquipInventoryEventType.CompleteTranscend || _baseEquipData == null || instanceID != _baseEquipData.instanceId)
			return;

		AddMaterial(null);
		EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.ChoiceTranscendItem, instanceID);
	}

	private void OnCloseButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonCancel);
		CloseWindow();

		EventGenerator.instance.UpdateEquipInventory(EquipInventoryEventType.CloseTranscendPopup);
	}
}
