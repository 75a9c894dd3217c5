/// <summary>
/// The hired ally of the run. Kept apart from the rest of BattleManager because the ally's data
/// (FriendInfo, InventoryCreatureData) belongs to the friend and inventory state.
/// </summary>
public partial class BattleManager
{
	private readonly TagManager _tagManager = new TagManager();

	public TagManager tagManager { get { return _tagManager; } }
}
