/// <summary>
/// The creatures (heroes) the lord owns, or the visited lord's while a camp is visited.
/// </summary>
public class InventoryCreatureManager : InventoryManagerBase<InventoryCreatureData>
{
	private static InventoryCreatureManager _instance;

	public static InventoryCreatureManager instance
	{
		get { return _instance ?? (_instance = new InventoryCreatureManager()); }
	}

	/// <summary>
	/// The creatures of the camp shown take their potentials into their stats (a visit loads the
	/// visited lord's creatures without).
	/// </summary>
	public bool updateDynamicPotentialData
	{
		get { return camp.updateDynamicPotentialData; }
		set { camp.updateDynamicPotentialData = value; }
	}

	public void AddItem(InventoryCreatureData item)
	{
		Add(item);
	}

	public void AddOwnedCreature(InventoryCreatureData item)
	{
		AddItem(item);
	}

	/// <summary>
	/// Takes a creature's state as the server sends it, in the entry held (the same object, so a
	/// result that kept it sees the change); null when the creature is not held.
	/// </summary>
	public InventoryCreatureData UpdateItem(long instanceId, CreatureInfo info)
	{
		InventoryCreatureData item = GetItem(instanceId);
		if (item != null && info != null)
			item.Update(info);
		return item;
	}

	public InventoryCreatureData GetItemAsSameCreature(int creatureId)
	{
		foreach (InventoryCreatureData item in items)
		{
			if (GameRule.IsSameCreature(item.dataId, creatureId))
				return item;
		}
		return null;
	}

	public InventoryCreatureData GetItem(int index)
	{
		return index >= 0 && index < items.Count ? items[index] : null;
	}
}
