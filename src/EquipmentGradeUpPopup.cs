/*
 * The enchant window supplies its base class with the Upgrade event and the grade-up result text,
 * shows the base piece and the gold its next enchant step costs, and on a tap checks GameRule,
 * notifies listeners and then sends the enchant request.
 */
using System;
using UnityEngine;

/// <summary>
/// The enchant window of the equipment screen: the base piece, the gold its next step costs, and the
/// enchant button ("GradeUp"), which sends the enchant when GameRule allows it.
/// </summary>
public class EquipmentGradeUpPopup : EquipmentWorkPopup
{
	[SerializeField] private UILabel uiCostLabel;
	[SerializeField] private UIButton uiGradeUPButton;

	public event Action OnGradeUPEquipmentEvent;

	public GameObject uiGradeUPButtonObj
	{
		get { return uiGradeUPButton.gameObject; }
	}

	protected override EquipInventoryEventType workEventType
	{
		get
		{
			return EquipInventoryEventType.Upgrade;
		}
	}

	protected override string resultText
	{
		get
		{
			return ItemTransfromResultContainer.instance.equipmentGradeUPResult.resultType.ToString();
		}
	}

	protected override void Awake()
	{
		// Calling the base first keeps the base class's own Awake setup, which this override would
		// otherwise skip.
		base.Awake();
		UIEventListener.Get(uiGradeUPButton.gameObject).onClick += OnGradeUPButtonPressed;
	}

	protected override void ShowBaseEquipment()
	{
		InventoryEquipmentData baseEquip = InventoryEquipmentManager.instance.GetItem(_baseEquipID);
		uiBaseLabel.text = EquipmentListRows.GetEquipmentText(baseEquip);

		// Cost stays 0, and the label shows "0", when the piece, its table row or the probability
		// manager is missing.
		int cost = 0;
		if (baseEquip != null && baseEquip.data != null && EquipSuccessProbabilityManager.instance != null)
			EquipSuccessProbabilityManager.instance.GetEquipUpradeTable(baseEquip.enchantCount, baseEquip.data.equipGrade, out cost);
		uiCostLabel.text = cost.ToString();
	}

	private void OnGradeUPButtonPressed(GameObject go)
	{
		string disableString;
		// When refused, GameRule's reason is shown and nothing is raised or sent.
		if (!GameRule.CanEquipmentEnchantUP(_baseEquipID, out disableString))
		{
			AlarmManager.instance.AlarmClientMessage(disableString);
			return;
		}

		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

		// Listeners hear of the enchant before the request goes out.
		if (OnGradeUPEquipmentEvent != null)
			OnGradeUPEquipmentEvent();

		NetworkManager.instance.SendGradeUpEquipment(_baseEquipID, false);
	}
}
