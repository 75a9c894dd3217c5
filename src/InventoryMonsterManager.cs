/// <summary>
/// The monsters (material creatures) the lord owns, and the slots he has for them (maxCount).
/// </summary>
public class InventoryMonsterManager : InventoryManagerBase<InventoryMonsterData>
{
	private static InventoryMonsterManager _instance;

	public static InventoryMonsterManager instance
	{
		get { return _instance ?? (_instance = new InventoryMonsterManager()); }
	}

	private readonly NewOptainList _newOptains = new NewOptainList("newcreatureoptain");

	public int maxCount = 0;

	public void AddItem(InventoryMonsterData item)
	{
		Add(item);
	}

	public InventoryMonsterData RemoveItem(long instanceId)
	{
		return Remove(instanceId);
	}

	public void SaveNewCreatureOptain(long instanceId)
	{
		_newOptains.Add(instanceId);
	}
}
