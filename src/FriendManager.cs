using System.Collections.Generic;

/// <summary>
/// The friend lists (FriendType): each holds one entry per lord, in the order the server sent them.
/// Also who the lord asked to be friends, which friends are new, and the lists to fetch again.
/// </summary>
public partial class FriendManager
{
	private static FriendManager _instance;

	public static FriendManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new FriendManager();
			}
			return _instance;
		}
	}

	private readonly Dictionary<FriendType, List<FriendInfo>> _friendLists = new Dictionary<FriendType, List<FriendInfo>>();
	private readonly Dictionary<FriendType, bool> _needUpdateLists = new Dictionary<FriendType, bool>();
	private readonly HashSet<long> _askBeFriendshipUsers = new HashSet<long>();
	private readonly HashSet<long> _newFriends = new HashSet<long>();

	/// <summary>
	/// The name of the lord a friend request is going to, for the reply's message.
	/// </summary>
	public string askBeFriendName;

	/// <summary>
	/// The dungeon list is the tutorial's: its mercenary is the game's own, not a friend.
	/// </summary>
	public bool isTutorialDungeonList;

	public int maxGameFriend;

	private List<FriendInfo> GetList(FriendType friendType)
	{
		List<FriendInfo> list;
		if (_friendLists.TryGetValue(friendType, out list) == false)
		{
			list = new List<FriendInfo>();
			_friendLists.Add(friendType, list);
		}
		return list;
	}

	public List<FriendInfo> GetFriendList(FriendType friendType)
	{
		return GetList(friendType);
	}

	public int GetCount(FriendType friendType)
	{
		return GetList(friendType).Count;
	}

	public FriendInfo GetFriend(FriendType friendType, long userId)
	{
		return GetList(friendType).Find(f => f.userId == userId);
	}

	public FriendInfo GetFriendAtIndex(FriendType friendType, int index)
	{
		List<FriendInfo> list = GetList(friendType);
		if (index < 0 || index >= list.Count)
		{
			return null;
		}
		return list[index];
	}

	/// <summary>
	/// Adds a lord to a list; a lord already in it is replaced where he stands, so each lord is
	/// there once.
	/// </summary>
	public void AddFriend(FriendType friendType, FriendInfo friendInfo)
	{
		if (friendInfo == null)
		{
			return;
		}
		List<FriendInfo> list = GetList(friendType);
		int index = list.FindIndex(f => f.userId == friendInfo.userId);
		if (index >= 0)
		{
			list[index] = friendInfo;
		}
		else
		{
			list.Add(friendInfo);
		}
	}

	public FriendInfo RemoveFriend(FriendType friendType, long userId)
	{
		List<FriendInfo> list = GetList(friendType);
		int index = list.FindIndex(f => f.userId == userId);
		if (index < 0)
		{
			return null;
		}
		FriendInfo removed = list[index];
		list.RemoveAt(index);
		if (friendType == FriendType.Game)
		{
			_newFriends.Remove(userId);
		}
		return removed;
	}

	public FriendInfo RemoveFriendAt(FriendType friendType, int index)
	{
		List<FriendInfo> list = GetList(friendType);
		if (index < 0 || index >= list.Count)
		{
			return null;
		}
		FriendInfo removed = list[index];
		list.RemoveAt(index);
		return removed;
	}

	public void Clear(FriendType friendType)
	{
		GetList(friendType).Clear();
	}

	public void AddAskBeFriendshipUser(long userId)
	{
		_askBeFriendshipUsers.Add(userId);
	}

	public void AddNewFriend(long userId)
	{
		_newFriends.Add(userId);
	}

	public void SetNeedUpdateList(FriendType friendType, bool isNeedUpdate)
	{
		_needUpdateLists[friendType] = isNeedUpdate;
	}

	public void ResetDaliyData()
	{
		foreach (FriendInfo friendInfo in GetList(FriendType.Game))
		{
			friendInfo.isSendFriendshipPoint = false;
		}
		SetNeedUpdateList(FriendType.Game, true);
		SetNeedUpdateList(FriendType.MakeFriend, true);
	}

	public int GetFriendSlotExtendShopID()
	{
		ShopDataManager shop = ShopDataManager.instance;
		if (shop == null)
		{
			return -1;
		}
		foreach (ShopData data in shop.data)
		{
			if (data != null && data.category == (int)ShopCategory.ExpandFriendSlot)
			{
				return data.shopId;
			}
		}
		return -1;
	}
}
