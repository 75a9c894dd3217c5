/// <summary>
/// The tab an achievement shows on. An achievement's code is six hex digits (the managed id written
/// "X6"), and its first digit is the tab: 0x103801 is a Dungeon achievement. The tabs follow the
/// achievement window's tab titles (UIText.AchievementDaily .. AchievementMisc); Hidden holds the
/// guide quest.
/// </summary>
public enum AchievementType : int
{
	Daily = 0,
	Dungeon = 1,
	Battle = 2,
	Hero = 3,
	Enchant = 4,
	Misc = 5,
	Hidden = 6,
}

public enum AchievementNetworkEventType
{
	GetAchievementsSucceeded,
	GetAchievementsFailed,
	GetAchievementRewardSucceeded,
	GetAchievementRewardFailed,
}

/// <summary>
/// Where the achievement window's "go to menu" leads (AchieveData.place). Places are codes of the
/// 0x8000000 series; the numbers of the entries are not known from the code beyond that series and
/// follow this order.
/// </summary>
public enum AchievementToMenuType : int
{
	NormalDungeon = 0x8000001,
	NormalDungeonMission1,
	NormalDungeonMission2,
	NormalDungeonMission3,
	BossDungeon,
	FriendMenu,
	HeroInventory,
	LaboratoryMenu,
	DailyDungeon,
	LostIslandDungeon,
	ExpeditionMenu,
	LordMenu,
	RegionDungeonList,
	HeroRecruit,
	ShopTabEquipment,
	ShopTabCoin,
	OptionETC,
	EquipmentInventory,
	MonsterInventory,
	PotentialMenu,
	DimensionMenu,
	PVPMenu,
	SpecificDungeon,
}
