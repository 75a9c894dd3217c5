using System.Collections.Generic;

/// <summary>
/// The ally hired for the dungeon run (a friend's, a guild member's or the tutorial's hero, who can
/// be tagged in): who lends him, the hero as the server built him, and his costumes, equipment and
/// soul gears. Cleared when no ally was hired.
/// </summary>
public class TagManager
{
	public FriendInfo mercenaryFriendInfo { get; private set; }
	public CostumeInfo_forFriend mercenaryCostume { get; private set; }
	public List<CostumeInfo_forFriend> mercenaryAllCostumes { get; private set; }
	public List<EquipmentInfo_forFriend> mercenaryEquips { get; private set; }
	public List<SoulGearInfo> mercenarySoulGears { get; private set; }
	public List<SoulGearInfo> mercenaryAllSoulGears { get; private set; }

	public InventoryCreatureData mercenaryCreatureData
	{
		get { return mercenaryFriendInfo == null ? null : mercenaryFriendInfo.firstCreatureData; }
	}

	public void SetFriendInfoForMercenary(FriendInfo friendInfo, CostumeInfo_forFriend costume, List<CostumeInfo_forFriend> allCostumes,
		List<EquipmentInfo_forFriend> equips, List<SoulGearInfo> soulGears, List<SoulGearInfo> allSoulGears)
	{
		mercenaryFriendInfo = friendInfo;
		mercenaryCostume = costume;
		mercenaryAllCostumes = allCostumes;
		mercenaryEquips = equips;
		mercenarySoulGears = soulGears;
		mercenaryAllSoulGears = allSoulGears;
	}

	public void ClearFriendInfoForMercenary()
	{
		SetFriendInfoForMercenary(null, null, null, null, null, null);
	}
}
