using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The monster inventory (WindowType.InventoryMonster). OpenInventory lists the monsters, keeping those a
/// listener of OnShowItem lets through, sorted by a listener that claims the sort (OnHasCustomSort
/// of the type OnCustomSortType gives); the back button closes it, and opens the lobby when it came from there.
/// </summary>
public class InventoryMonsterGUI : WindowGUI
{
	public UIButton backButton;

	public InventoryKind kind = InventoryKind.Monster;
	public int page = 1;
	public readonly List<InventoryMonsterData> shownMonsters = new List<InventoryMonsterData>();

	private MonsterInventoryTransferMenuType backMenu = MonsterInventoryTransferMenuType.None;

	public event Func<InventoryMonsterData, bool> OnShowItem;
	public event Action<List<InventoryMonsterData>> OnCustomSort;
	public event Func<InventoryMonsterSortType> OnCustomSortType;
	public event Func<InventoryMonsterSortType, bool> OnHasCustomSort;

	protected override void Awake()
	{
		UIEventListener.Get(backButton.gameObject).onClick += OnBackButton;
	}

	public void Init(InventoryKind kind, int page)
	{
		this.kind = kind;
		this.page = page;
	}

	public void SetBackMenu(MonsterInventoryTransferMenuType type)
	{
		backMenu = type;
	}

	public void OpenInventory()
	{
		shownMonsters.Clear();
		foreach (InventoryMonsterData monster in InventoryMonsterManager.instance.items)
		{
			if (OnShowItem == null || OnShowItem(monster))
				shownMonsters.Add(monster);
		}

		InventoryMonsterSortType sortType = OnCustomSortType != null ? OnCustomSortType() : InventoryMonsterSortType.DataID;
		if (OnHasCustomSort != null && OnHasCustomSort(sortType) && OnCustomSort != null)
			OnCustomSort(shownMonsters);

		OpenWindow();
	}

	private void OnBackButton(GameObject go)
	{
		GUIManager.instance.CloseWindow(WindowType.InventoryMonster);
		if (backMenu == MonsterInventoryTransferMenuType.MonsterInventoryToLobby)
			GUIManager.instance.OpenWindow(WindowType.MainLobby);
	}
}
