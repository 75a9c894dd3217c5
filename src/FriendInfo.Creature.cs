/// <summary>
/// The hero a friend lends (his hired soldier), made when first asked for, or set from the server's
/// copy when he is hired.
/// </summary>
public partial class FriendInfo
{
	private InventoryCreatureData _firstCreatureData;

	public InventoryCreatureData firstCreatureData
	{
		get
		{
			if (_firstCreatureData == null && _lordFriend.hired_soldier != null)
			{
				_firstCreatureData = GameRule.instance.CreateDummyInventoryCreature(_lordFriend.hired_soldier, LordType.User, null, null, null, null, null);
			}
			return _firstCreatureData;
		}
	}

	public void SetMecenary(InventoryCreatureData creatureData)
	{
		_firstCreatureData = creatureData;
	}
}
