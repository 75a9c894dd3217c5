/// <summary>
/// What the last expedition ended gave, as the reward screen shows it: its region and slot, the
/// jewels paid to end it early, what the lord gained of each currency, the hero's experience, and
/// the event coins.
/// </summary>
public class ExpeditionServerReward
{
	public int regionID { get; private set; }
	public byte slot { get; private set; }
	public int priceJewelry { get; private set; }
	public int rewardGold { get; private set; }
	public int rewardManaStone { get; private set; }
	public int rewardCoin { get; private set; }
	public int rewardFriendshipPoint { get; private set; }
	public long creatureInstanceId { get; private set; }
	public int creatureLevel { get; private set; }
	public int creatureEXP { get; private set; }
	public int rewardEventCoin { get; private set; }

	/// <summary>
	/// Takes the expedition's reward: the gains are the server's new values less the lord's (read
	/// before the lord is updated), and the hero comes back as the server updated it.
	/// </summary>
	public void ProcessReward(ExpeditionInfo info, byte slot, int priceJewelry, LordInfo lordInfo, CreatureInfo creatureInfo, int addEventCoinCount)
	{
		regionID = info == null ? -1 : info.regionID;
		this.slot = slot;
		this.priceJewelry = priceJewelry;
		rewardEventCoin = addEventCoinCount;

		rewardGold = rewardManaStone = rewardCoin = rewardFriendshipPoint = 0;
		if (lordInfo != null)
		{
			LordUser lordUser = LordUserManager.instance.lordUser;
			if (Global.IsValidValue(lordInfo.gold))
				rewardGold = lordInfo.gold - lordUser.gold;
			if (Global.IsValidValue(lordInfo.manastone))
				rewardManaStone = lordInfo.manastone - lordUser.manaStone;
			if (Global.IsValidValue(lordInfo.coin))
				rewardCoin = lordInfo.coin - lordUser.coin;
			if (Global.IsValidValue(lordInfo.friendship_point))
				rewardFriendshipPoint = lordInfo.friendship_point - lordUser.friendShipPoint;

			LordFlag flag = LordUserManager.instance.UpdateServerData(lordInfo);
			EventGenerator.instance.UpdateLordInfo(flag);
		}

		creatureInstanceId = -1;
		if (creatureInfo != null)
		{
			InventoryCreatureManager.instance.UpdateItem(creatureInfo.crs_idx, creatureInfo);
			creatureInstanceId = creatureInfo.crs_idx;
			creatureLevel = creatureInfo.crs_level;
			creatureEXP = creatureInfo.experience;
		}
	}
}
