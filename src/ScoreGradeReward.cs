/// <summary>
/// One reward of a dungeon result (DungeonServerReward's list, the coocoo box, repeat play's sum):
/// its kind, how many, the thing given (its table id, and its level and inventory id when it went
/// to the inventory), and the inventory entry it became.
/// </summary>
public class ScoreGradeReward
{
	public ScoreGradeReward(RewardType rewardType, int count, int dataID = -1, int level = -1, long instanceId = -1)
	{
		this.rewardType = rewardType;
		this.count = count;
		this.dataID = dataID;
		this.level = level;
		this.instanceId = instanceId;
	}

	public ScoreGradeReward(CoocooBoxReward reward)
		: this(ToRewardType(reward.reward_type), reward.reward_count,
			string.IsNullOrEmpty(reward.reward_code) ? -1 : DataFunc.ConvertHexU32(reward.reward_code))
	{
	}

	public RewardType rewardType { get; private set; }
	public int count;
	public int dataID { get; private set; }
	public int level { get; private set; }
	public long instanceId { get; private set; }

	/// <summary>
	/// The inventory entry the reward became; null for currencies (DungeonServerReward fills it).
	/// </summary>
	public InventoryDataBase inventoryData;

	public static RewardType ToRewardType(ServerResourceType type)
	{
		switch (type)
		{
			case ServerResourceType.Gold: return RewardType.Gold;
			case ServerResourceType.Cash_jewelry: return RewardType.RedRuby;
			case ServerResourceType.FriendShipPoint: return RewardType.FriendshipPoint;
			case ServerResourceType.Manastone: return RewardType.ManaStone;
			case ServerResourceType.Coin: return RewardType.Coin;
			case ServerResourceType.Stamina: return RewardType.Stamina;
			case ServerResourceType.Stamina_pvp: return RewardType.PVPStamina;
			case ServerResourceType.Equipment: return RewardType.Equipment;
			case ServerResourceType.Monster: return RewardType.Monster;
			case ServerResourceType.Costume: return RewardType.Costume;
			case ServerResourceType.Item: return RewardType.Item;
			case ServerResourceType.Gene: return RewardType.Gene;
			case ServerResourceType.Gacha: return RewardType.Gacha;
			case ServerResourceType.GachaSet: return RewardType.Gacha;
			case ServerResourceType.Creature: return RewardType.Creature;
			case ServerResourceType.EventCoin: return RewardType.CoinEvent;
			case ServerResourceType.SoulGear: return RewardType.SoulGear;
			case ServerResourceType.LordEXP: return RewardType.LordEXP;
		}
		return RewardType.None;
	}
}
