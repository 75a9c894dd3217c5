using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The heroes on the left of the equipment screen, with their slots of the grade shown: for each hero
/// who reaches the grade, his row ("Hero1", ...) and one slot per category of that grade's equipment
/// ("Hero1Slot1", ...) showing the piece he wears there. A tap on a hero opens him in the hero screen; a
/// tap on a slot picks it (again, lets it go). While a piece of the inventory waits for a hero (the
/// arrow), the slots that may take it are marked and a tap on a slot answers whether it may. The list
/// follows the changes of the equipment (EventGenerator.OnEquipInventory).
/// </summary>
public class EquipmentSetListGUI : MonoBehaviour
{
	private class SlotInfo
	{
		public long creatureID;
		public EquipCategory category;
	}

	[SerializeField] private UIGrid uiGrid;
	[SerializeField] private GameObject uiScrollBar;

	/// <summary>A slot was picked (isSelect) or let go: the piece in it (-1 none), the hero and the category.</summary>
	public event Action<long, bool, long, EquipCategory> OnBaseEquipmentSelectEvent;
	/// <summary>A slot was tapped while a piece waits for a hero: the hero, the piece in the slot (-1 none), and
	/// whether the slot may take the piece waiting.</summary>
	public event Action<long, long, bool> OnEquipmentSetEvent;
	public event Action<long> OnSelectHeroEvent;

	private int _grade = 1;
	private long _firstCreatureID = -1;
	private long _selectCreatureID = -1;
	private EquipCategory _selectCategory = EquipCategory.None;
	private EquipCategory _arrowCategory = EquipCategory.None;
	private InventoryEquipmentData _arrowEquip = null;
	private readonly List<InventoryCreatureData> _shownCreatures = new List<InventoryCreatureData>();

	public EquipCategory selectEquipCateogry
	{
		get { return _selectCategory; }
	}

	/// <summary>The first hero's first slot (the tutorial points at it), null when no hero is shown.</summary>
	public GameObject GetFirstItemInCharacterInvenObj
	{
		get { return _shownCreatures.Count > 0 && uiGrid.transform.childCount > 1 ? uiGrid.transform.GetChild(1).gameObject : null; }
	}

	public bool IsEquipWeapone
	{
		get { return _shownCreatures.Count > 0 && _shownCreatures[0].GetEquipment(EquipCategory.Weapon, _grade) != null; }
	}

	private void OnEnable()
	{
		EventGenerator.instance.OnEquipInventory += OnEquipInventory;
	}

	private void OnDisable()
	{
		if (EventGenerator.instance != null)
			EventGenerator.instance.OnEquipInventory -= OnEquipInventory;
	}

	private void OnEquipInventory(EquipInventoryEventType type, long instanceID, bool isSuccess, long creatureInstanceID)
	{
		if (type == EquipInventoryEventType.SetEquipment)
		{
			_selectCreatureID = -1;
			_selectCategory = EquipCategory.None;
			_arrowCategory = EquipCategory.None;
			_arrowEquip = null;
		}

		UpdateAllItemAtCurrentIndex();
	}

	public void UpdateDisplay(int grade)
	{
		_grade = grade;
		gameObject.SetActive(true);
		UpdateAllItemAtCurrentIndex();
	}

	public void UpdateAllItemAtCurrentIndex()
	{
		List<EquipCategory> categories = GetCategories(_grade);

		_shownCreatures.Clear();
		foreach (InventoryCreatureData creature in InventoryCreatureManager.instance.items)
		{
			if (creature.grade < _grade)
				continue;

			if (creature.instanceId == _firstCreatureID)
				_shownCreatures.Insert(0, creature);
			else
				_shownCreatures.Add(creature);
		}

		int index = 0;
		for (int i = 0; i < _shownCreatures.Count; ++i)
		{
			InventoryCreatureData creature = _shownCreatures[i];
			CreatureData data = creature.data;
			string heroName = "Hero" + (i + 1);
			string text = string.Format("{0} ({1})", data != null ? data.name : creature.dataId.ToString(), creature.grade);
			EquipmentListRows.Show(uiGrid.transform, index++, heroName, text, creature, OnHeroPressed);

			foreach (EquipCategory category in categories)
			{
				InventoryEquipmentData equip = creature.GetEquipment(category, _grade);
				string slotText = EquipmentListRows.GetEquipmentText(equip);
				if (creature.instanceId == _selectCreatureID && category == _selectCategory)
					slotText += " [Selected]";
				if (IsArrowSlot(creature, category))
					slotText += " [Arrow]";

				SlotInfo slot = new SlotInfo { creatureID = creature.instanceId, category = category };
				EquipmentListRows.Show(uiGrid.transform, index++, heroName + "Slot" + (byte)category, slotText, slot, OnSlotPressed);
			}
		}

		EquipmentListRows.HideFrom(uiGrid.transform, index);
		uiGrid.Reposition();
	}

	public void UpdateDisplayAtCreature(long creatureInstanceID)
	{
		UpdateAllItemAtCurrentIndex();
	}

	public void UpdateNewDisplay()
	{
		if (gameObject.activeSelf)
			UpdateAllItemAtCurrentIndex();
	}

	public void MoveAtFirst(long creatureID)
	{
		_firstCreatureID = creatureID;
		UpdateAllItemAtCurrentIndex();
	}

	public void SelectElementWithCategory(long creatureID, EquipCategory category)
	{
		_selectCreatureID = creatureID;
		_selectCategory = category;
		UpdateAllItemAtCurrentIndex();
	}

	public void ClearSelectDisplay()
	{
		_selectCreatureID = -1;
		_selectCategory = EquipCategory.None;

		if (gameObject.activeSelf)
			UpdateAllItemAtCurrentIndex();
	}

	/// <summary>A piece of the category waits for a hero (None, null: no piece waits).</summary>
	public void UpdateArrowForSet(EquipCategory category, InventoryEquipmentData equip)
	{
		_arrowCategory = category;
		_arrowEquip = equip;

		if (gameObject.activeSelf)
			UpdateAllItemAtCurrentIndex();
	}

	public void HideScrollBar(bool isHide)
	{
		uiScrollBar.SetActive(!isHide);
	}

	/// <summary>The list lets its rows go while the screen is closed.</summary>
	public void ClearAtlas()
	{
		_shownCreatures.Clear();
		EquipmentListRows.HideFrom(uiGrid.transform, 0);
	}

	private static List<EquipCategory> GetCategories(int grade)
	{
		List<EquipCategory> categories = new List<EquipCategory>();
		if (EquipTableManager.instance == null)
			return categories;

		foreach (EquipTable row in EquipTableManager.instance.data)
		{
			EquipCategory category = (EquipCategory)(byte)row.equipCategory;
			if (row.equipGrade == grade && category != EquipCategory.None && !categories.Contains(category))
				categories.Add(category);
		}
		categories.Sort();
		return categories;
	}

	private bool IsArrowSlot(InventoryCreatureData creature, EquipCategory category)
	{
		return _arrowCategory != EquipCategory.None && category == _arrowCategory && GameRule.CanWeared(_arrowEquip, creature);
	}

	private void OnHeroPressed(GameObject go)
	{
		InventoryCreatureData creature = EquipmentListRows.ParameterOf<InventoryCreatureData>(go);
		if (creature == null)
			return;

		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);

		if (OnSelectHeroEvent != null)
			OnSelectHeroEvent(creature.instanceId);
	}

	private void OnSlotPressed(GameObject go)
	{
		SlotInfo slot = EquipmentListRows.ParameterOf<SlotInfo>(go);
		InventoryCreatureData creature = slot != null ? InventoryCreatureManager.instance.GetItem(slot.creatureID) : null;
		if (creature == null)
			return;

		InventoryEquipmentData equip = creature.GetEquipment(slot.category, _grade);
		long equipID = equip != null ? equip.instanceId : -1;

		if (_arrowCategory != EquipCategory.None)
		{
			if (OnEquipmentSetEvent != null)
				OnEquipmentSetEvent(creature.instanceId, equipID, IsArrowSlot(creature, slot.category));
			return;
		}

		bool isSelect = !(creature.instanceId == _selectCreatureID && slot.category == _selectCategory);
		if (isSelect)
			SelectElementWithCategory(creature.instanceId, slot.category);
		else
			ClearSelectDisplay();

		if (OnBaseEquipmentSelectEvent != null)
			OnBaseEquipmentSelectEvent(equipID, isSelect, creature.instanceId, slot.category);
	}
}
