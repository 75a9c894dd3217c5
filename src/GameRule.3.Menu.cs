using UnityEngine;
using System.Collections.Generic;
using UnionAssets.FLE;

public partial class GameRule : MonoBehaviour {
	public static RewardType GetCostTypeInMenuAtIndex(MenuType menuType, int index)
	{
		// While visiting, no currency is shown in any slot.
		if (GUIManager.instance.visitMode != VisitMode.None)
			return RewardType.None;

		// Returns the currency for slot index 0 to 3 of the top bar in each menu. Any menu or
		// index not listed shows None.
		switch (menuType)
		{
			case MenuType.Lobby:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.FriendshipPoint;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.PVPLobby:
				switch (index)
				{
					case 0:
						return RewardType.PVPStaminaPotion;
					case 1:
						return RewardType.HonorCoin;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.WorldMap:
			case MenuType.DailyDungeon:
			case MenuType.InfinityDungeon:
			case MenuType.DungeonList:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.GuildRaid:
				switch(index)
				{
					case 0:
						return RewardType.SoulStone;
					case 1:
						return RewardType.SoulGearChangePiece;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.DungeonNormalDetailInfo:
				switch (index)
				{
					case 0:
						return RewardType.None;
					case 1:
						return RewardType.None;
					case 2:
						return RewardType.None;
					case 3:
						return RewardType.Stamina;
				}
				break;
			case MenuType.GuildRaidDetailInfo:
				switch (index)
				{
					case 0:
						return RewardType.None;
					case 1:
						return RewardType.None;
					case 2:
						return RewardType.None;
					case 3:
						return RewardType.None;
				}
				break;			

			case MenuType.DimensionList:
			case MenuType.DiemnsionResult:
				switch (index)
				{
					case 0:
						return RewardType.DimensionStaminaPoint;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.DimensionDetailInfo:
				switch (index)
				{
					case 0:
						return RewardType.None;
					case 1:
						return RewardType.None;
					case 2:
						return RewardType.None;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.PVPMain:
			case MenuType.PVPHistory:
			case MenuType.PVPViewReward:
			case MenuType.PVPGetReward:
				switch (index)
				{
					case 0:
						return RewardType.PVPStaminaPotion;
					case 1:
						return RewardType.HonorCoin;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.PVPHonorShop:
				switch (index)
				{
					case 0:
						return RewardType.PVPStaminaPotion;
					case 1:
						return RewardType.HonorCoin;
					case 2:
						return RewardType.Diamond;
					case 3:
						return RewardType.None;
				}
				break;

			case MenuType.ExpeditionMain:
			case MenuType.ExpeditionOrganizer:
				switch (index)
				{
					case 0:
						return RewardType.Coin;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.SubScenarioMenu:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.FriendMenu:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.FriendshipPoint;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;
			case MenuType.AchievementMenu:
			case MenuType.LordMenu:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.HeroMenu:
			case MenuType.GrowStrongWayMenu:
				switch (index)
				{
					case 0:
						return RewardType.PerpectGene;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.EquipmentMenu:
			case MenuType.EquipmentGradeUp:
			case MenuType.EquipmentSmelt:
			case MenuType.EquipmentOptionChange:
			case MenuType.SmeltMaterialChange:
			case MenuType.EquipmentDictionary:
			case MenuType.EquipmentDisAssemble:
				switch (index)
				{
					case 0:
						return RewardType.Diamond;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.EquipmentDivert:
				switch (index)
				{
					case 0:
						{
							// 장비별 돌파석 구분
							int currentGrade = 1;
							// The grade comes from the open equipment window when there is one.
							// Otherwise grade 1 is used.
							EquipmentMenuGUI popup = GUIManager.instance.GetWindow(WindowType.EquipmentMenu) as EquipmentMenuGUI;
							if (popup != null)
							{
								currentGrade = popup.currentShowGrade;
							}

							int useItemID = InventoryItemManager.instance.GetEnableDivertItemID(currentGrade);
							// Any item ID not listed falls back to Diamond.
							switch (useItemID)
							{
								case 1179648:
									return RewardType.PerpectDivert;
								case 1179649:
									return RewardType.Divert1Grade;
								case 1179650:
									return RewardType.Divert2Grade;
								case 1179651:
									return RewardType.Divert3Grade;
								case 1179652:
									return RewardType.Divert4Grade;
								case 1179653:
									return RewardType.Divert5Grade;
								case 1048577:
									return RewardType.Diamond;
							}

							return RewardType.Diamond;
						}
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;
				
			case MenuType.CosutemGUI:
				switch (index)
				{
					case 0:
						return RewardType.Coin;
					case 1:
						return RewardType.FriendshipPoint;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.Shop:
				switch (index)
				{
					case 0:
						return RewardType.Coin;
					case 1:
						return RewardType.FriendshipPoint;
					case 2:
						return RewardType.Diamond;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.Laboratory:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.InventoryCreature:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.InventoryAttackTeam:
				switch (index)
				{
					case 0:
						return RewardType.None;
					case 1:
						return RewardType.None;
					case 2:
						return RewardType.None;
					case 3:
						return RewardType.None;
				}
				break;

			case MenuType.InventoryMonster:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.GuildManager:
			case MenuType.GuildLobby:
			case MenuType.GuildNoMember:
				switch (index)
				{
					case 0:
						return RewardType.Stamina;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.CoinEventShop:
				switch (index)
				{
					case 0:
						return RewardType.CoinEvent;
					case 1:
						return RewardType.ManaStone;
					case 2:
						return RewardType.RedRuby;
					case 3:
						return RewardType.None;
				}
				break;

			case MenuType.GuildShop:
				// This menu defines only three slots, so index 3 shows None.
				switch (index)
				{
					case 0:
						return RewardType.SoulStone;
					case 1:
						return RewardType.SoulGearChangePiece;
					case 2:
						return RewardType.RedRuby;
				}
				break;

			case MenuType.SoulGear:
				switch (index)
				{
					case 0:
						return RewardType.SoulGearChange;
					case 1:
						return RewardType.SoulStone;
					case 2:
						return RewardType.Gold;
					case 3:
						return RewardType.RedRuby;
				}
				break;
		}

		return RewardType.None;
	}
}
