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

	/// <summary>
	/// The monster slots the lord has (the lord's state sets it).
	/// </summary>
	public int maxCount = 0;

	public void AddItem(InventoryMonsterData item)
	{
		Add(item);
	}

	/// <summary>
	/// Takes a monster away (spent or sold) and answers it, or null when it was not held.
	/// </summary>
	public InventoryMonsterData RemoveItem(long instanceId)
	{
		return Remove(instanceId);
	}

	/// <summary>
	/// Marks a monster as newly obtained until the monster screen shows it.
	/// </summary>
	public void SaveNewCreatureOptain(long instanceId)
	{
		_newOptains.Add(instanceId);
	}
}
