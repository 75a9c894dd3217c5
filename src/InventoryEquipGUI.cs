using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The equipment inventory on the right of the equipment screen: the pieces of the grade shown that no
/// hero wears, one row each ("Equip1", "Equip2", ...). What a tap does depends on the screen's mode
/// (InitEquipMenu): how many pieces may be picked at once (0 none, 1 one, more for the disassembly),
/// and, for a transcend, which pieces cannot serve its base. A hero's empty slot picked on the left
/// narrows the list to the pieces of its category that the hero may wear (the arrow). The sort button
/// opens the choice of order.
/// </summary>
public class InventoryEquipGUI : WindowGUI
{
	[SerializeField] private UIGrid uiGrid;
	[SerializeField] private UIScrollView uiScrollView;
	[SerializeField] private UIButton uiSortButton;
	[SerializeField] private GameObject uiSortPopup;
	[SerializeField] private UIButton uiSortByEnchantButton;
	[SerializeField] private UIButton uiSortByQualityButton;

	public event Action<InventoryDataBase, bool> OnSelectItemEvent;
	public event Action OnOpenEquipSortPopupEvent;

	private InventoryKind _inventoryKind = InventoryKind.Equipment;
	private int _maxSelectCount = 1;
	private int _grade = 1;
	private EquipCategory _category = EquipCategory.None;
	private EquipQuality _quality = EquipQuality.None;
	private int _creatureDataID = -1;
	private EquipmentMenuType _menuType = EquipmentMenuType.None;
	private InventoryEquipmentData _baseEquip = null;

	private EquipCategory _arrowCategory = EquipCategory.None;
	private int _arrowCreatureDataID = -1;
	private bool _isSortByQuality = false;

	private readonly List<long> _selectItems = new List<long>();
	private readonly List<long> _impossibleItems = new List<long>();
	private readonly List<InventoryEquipmentData> _shownItems = new List<InventoryEquipmentData>();

	public EquipCategory arrowCategory
	{
		get { return _arrowCategory; }
	}

	/// <summary>The first piece's row (the tutorial points at it), null when the list is empty.</summary>
	public GameObject equipItemObj
	{
		get { return _shownItems.Count > 0 ? uiGrid.transform.GetChild(0).gameObject : null; }
	}

	protected override void Awake()
	{
		UIEventListener.Get(uiSortButton.gameObject).onClick += OnSortButtonPressed;
		UIEventListener.Get(uiSortByEnchantButton.gameObject).onClick += OnSortByEnchantPressed;
		UIEventListener.Get(uiSortByQualityButton.gameObject).onClick += OnSortByQualityPressed;
		uiSortPopup.SetActive(false);
	}

	protected override void OnDestroy()
	{
		if (uiSortButton != null)
			UIEventListener.Get(uiSortButton.gameObject).onClick -= OnSortButtonPressed;
		if (uiSortByEnchantButton != null)
			UIEventListener.Get(uiSortByEnchantButton.gameObject).onClick -= OnSortByEnchantPressed;
		if (uiSortByQualityButton != null)
			UIEventListener.Get(uiSortByQualityButton.gameObject).onClick -= OnSortByQualityPressed;
	}

	public override bool CloseWindow()
	{
		CloseSortPopup();
		return base.CloseWindow();
	}

	/// <summary>
	/// Sets what the list shows and how it is picked from: the pieces of the grade (of the category and
	/// quality, None for all; of a hero's creature data id, -1 for all), at most maxSelectCount picked at
	/// once, and for a transcend its base (the pieces that cannot serve it are marked).
	/// </summary>
	public void InitEquipMenu(InventoryKind kind, int maxSelectCount, int grade, EquipCategory category, EquipQuality quality,
		int creatureDataID, EquipmentMenuType menuType, InventoryEquipmentData baseEquip = null)
	{
		_inventoryKind = kind;
		_maxSelectCount = maxSelectCount;
		_grade = grade;
		_category = category;
		_quality = quality;
		_creatureDataID = creatureDataID;
		_menuType = menuType;
		_baseEquip = baseEquip;
	}

	public void OpenInventory()
	{
		OpenWindow();
		UpdateDisplayAllItem();
	}

	/// <summary>
	/// Narrows the list to the pieces of the category that the hero (creature data id) may wear, or
	/// shows them all again with None. False when the hero may wear none of them.
	/// </summary>
	public bool SetArrowAsCategory(EquipCategory category, int creatureDataID)
	{
		_arrowCategory = category;
		_arrowCreatureDataID = creatureDataID;

		if (category == EquipCategory.None)
			return true;

		return CollectItems().Count > 0;
	}

	public void ClearSelectItems(bool isUpdateDisplay)
	{
		_selectItems.Clear();

		if (isUpdateDisplay)
			UpdateDisplayAllItem();
	}

	public void ClearSelectAndImpossible()
	{
		_selectItems.Clear();
		_impossibleItems.Clear();
	}

	public void AllUpdateItems(bool isKeepSelect)
	{
		if (!isKeepSelect)
			_selectItems.Clear();

		_selectItems.RemoveAll(e => InventoryEquipmentManager.instance.GetItem(e) == null);
		UpdateDisplayAllItem();
	}

	public void UpdateForce(bool isResetPosition)
	{
		UpdateDisplayAllItem();

		if (isResetPosition && uiScrollView != null)
			uiScrollView.ResetPosition();
	}

	public void ResetPositionAtCurrent()
	{
		if (uiScrollView != null)
			uiScrollView.RestrictWithinBounds(true);
	}

	public void ShowNewEquipmentTween()
	{
		UpdateDisplayAllItem();
	}

	public void CloseSortPopup()
	{
		if (uiSortPopup != null)
			uiSortPopup.SetActive(false);
	}

	public void UpdateDisplayAllItem()
	{
		_shownItems.Clear();
		_shownItems.AddRange(CollectItems());

		if (_menuType == EquipmentMenuType.Transcend)
		{
			_impossibleItems.Clear();
			foreach (InventoryEquipmentData item in _shownItems)
			{
				if (!GameRule.CanEquipmentTranscendMaterial(_baseEquip, item, false))
					_impossibleItems.Add(item.instanceId);
			}
		}

		List<long> newItems = InventoryEquipmentManager.instance.newOptainList;
		for (int i = 0; i < _shownItems.Count; ++i)
		{
			InventoryEquipmentData item = _shownItems[i];
			string text = EquipmentListRows.GetEquipmentText(item);

			if (_arrowCategory != EquipCategory.None)
				text += " [Arrow]";
			if (_selectItems.Contains(item.instanceId))
				text += " [Selected]";
			if (_impossibleItems.Contains(item.instanceId))
				text += " [Impossible]";
			if (newItems.Contains(item.instanceId))
				text += " [New]";

			EquipmentListRows.Show(uiGrid.transform, i, "Equip" + (i + 1), text, item, OnItemPressed);
		}

		EquipmentListRows.HideFrom(uiGrid.transform, _shownItems.Count);
		uiGrid.Reposition();
	}

	/// <summary>
	/// The pieces of the grade that no hero wears (the base of a transcend left out), narrowed by the
	/// filters and the arrow, in the order chosen: the highest enchant (or quality) first.
	/// </summary>
	private List<InventoryEquipmentData> CollectItems()
	{
		List<InventoryEquipmentData> items = new List<InventoryEquipmentData>();

		foreach (InventoryEquipmentData item in InventoryEquipmentManager.instance.items)
		{
			EquipTable data = item.data;
			if (data == null || data.equipGrade != _grade || item.isWeared())
				continue;
			if (_baseEquip != null && item.instanceId == _baseEquip.instanceId)
				continue;
			if (_category != EquipCategory.None && (EquipCategory)(byte)data.equipCategory != _category)
				continue;
			if (_quality != EquipQuality.None && data.quality != (int)_quality)
				continue;
			if (!IsWearableBy(data, _creatureDataID))
				continue;
			if (_arrowCategory != EquipCategory.None
				&& ((EquipCategory)(byte)data.equipCategory != _arrowCategory || !IsWearableBy(data, _arrowCreatureDataID)))
				continue;

			items.Add(item);
		}

		items.Sort((a, b) =>
		{
			int order = _isSortByQuality ? b.data.quality.CompareTo(a.data.quality) : b.enchantCount.CompareTo(a.enchantCount);
			return order != 0 ? order : a.instanceId.CompareTo(b.instanceId);
		});
		return items;
	}

	private static bool IsWearableBy(EquipTable data, int creatureDataID)
	{
		if (Global.IsInvalidValue(creatureDataID))
			return true;

		return GameRule.GetCreatureNumbering(creatureDataID).jobLevel >= data.equipGrade;
	}

	/// <summary>
	/// A tap picks the piece, or lets it go when it was picked; with one to pick it takes the place of
	/// the one picked before, with more the pick stops at the most. Nothing is picked while none may be.
	/// </summary>
	private void OnItemPressed(GameObject go)
	{
		InventoryEquipmentData item = EquipmentListRows.ParameterOf<InventoryEquipmentData>(go);
		if (item == null || _maxSelectCount <= 0)
			return;

		bool isSelect = !_selectItems.Contains(item.instanceId);
		if (isSelect)
		{
			if (_maxSelectCount == 1)
				_selectItems.Clear();
			else if (_selectItems.Count >= _maxSelectCount)
				return;

			_selectItems.Add(item.instanceId);
		}
		else
		{
			_selectItems.Remove(item.instanceId);
		}

		UpdateDisplayAllItem();

		if (OnSelectItemEvent != null)
			OnSelectItemEvent(item, isSelect);
	}

	private void OnSortButtonPressed(GameObject go)
	{
		SoundManager.PlayTouchSound(UITouchSoundType.ButtonOK);
		uiSortPopup.SetActive(true);

		if (OnOpenEquipSortPopupEvent != null)
			OnOpenEquipSortPopupEvent();
	}

	private void OnSortByEnchantPressed(GameObject go)
	{
		_isSortByQuality = false;
		CloseSortPopup();
		UpdateDisplayAllItem();
	}

	private void OnSortByQualityPressed(GameObject go)
	{
		_isSortByQuality = true;
		CloseSortPopup();
		UpdateDisplayAllItem();
	}
}
