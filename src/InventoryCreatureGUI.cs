/*
 * Holds the kind and page set by Init, and on opening copies the creatures of the camp now shown
 * before opening the window.
 */
using System.Collections.Generic;

public class InventoryCreatureGUI : WindowGUI
{
	public InventoryKind kind = InventoryKind.Player;
	public int page = 1;
	public readonly List<InventoryCreatureData> shownCreatures = new List<InventoryCreatureData>();

	public void Init(InventoryKind kind, int page)
	{
		this.kind = kind;
		this.page = page;
	}

	public void OpenInventory()
	{
		// Cleared first so a reopen does not list a creature twice; the list keeps only the
		// creatures held at open time.
		shownCreatures.Clear();
		shownCreatures.AddRange(InventoryCreatureManager.instance.items);
		OpenWindow();
	}
}
