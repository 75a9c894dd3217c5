/*
 * Collects one dungeon result into a list of reward entries plus the lord's figures. ClearReward
 * empties everything, and entries pile up until it is called. The Reward methods first put new
 * heroes, equipment, monsters and items into the inventory, then add an entry for each. They then
 * link that entry to its inventory record by instance id through SetRewardAddtionalData.
 * AlignDungeonScoreGradeReward reorders the list once it is filled.
 */
using System.Collections.Generic;

/// <summary>
/// What the server gave for a dungeon run, as the result screens show it. What goes to the
/// inventory is put there as it is recorded.
/// </summary>
public class DungeonServerReward
{
	/// <summary>
	/// The entries the result screen lists, kept in the order added until
	/// AlignDungeonScoreGradeReward sorts them.
	/// </summary>
	private readonly List<ScoreGradeReward> _rewardInfos = new List<ScoreGradeReward>();

	public ScoreGradeType scoreType;
	public ScoreGradeReward coocooBoxReward;
	public int rewardEventCoin;
	public bool isNeedShowCheckMailMessageBox;

	public bool isFirstClear { get; private set; }
	public bool isRewardFailed { get; private set; }

	public byte lordLevelUp { get; private set; }
	public int lordBattlePoint { get; private set; }
	public int lordSupportPoint { get; private set; }
	public int lordEXP { get; private set; }
	public int gold { get; private set; }
	public int manaStone { get; private set; }
	public int returnStamina { get; private set; }

	public void ClearReward()
	{
		_rewardInfos.Clear();
		scoreType = ScoreGradeType.None;
		coocooBoxReward = null;
		rewardEventCoin = 0;
		isNeedShowCheckMailMessageBox = false;
		isFirstClear = false;
		isRewardFailed = false;
		lordLevelUp = 0;
		lordBattlePoint = lordSupportPoint = lordEXP = gold = manaStone = returnStamina = 0;
	}

	/// <summary>
	/// The result could not be taken: nothing was given, and the result screen shows so.
	/// </summary>
	public void ReadyInfoOnRewardFail()
	{
		ClearReward();
		// Must come after ClearReward, which sets isRewardFailed back to false.
		isRewardFailed = true;
	}

	public ScoreGradeReward AddRewardInfo(RewardType rewardType, int count)
	{
		// For amount-only rewards such as currencies, the data id, level and instance id are all
		// passed as -1.
		return AddRewardInfo(rewardType, count, -1, -1, -1);
	}

	public ScoreGradeReward AddRewardInfo(RewardType rewardType, int count, int dataID, int level, long instanceId)
	{
		// The entry is returned so callers can hand it on to SetRewardAddtionalData.
		ScoreGradeReward reward = new ScoreGradeReward(rewardType, count, dataID, level, instanceId);
		_rewardInfos.Add(reward);
		return reward;
	}

	public void SetRewardAddtionalData(ScoreGradeReward reward)
	{
		// Entries without an instance id get no inventory link; gold, gene and gacha entries are
		// made that way.
		if (reward == null || Global.IsInvalidValue(reward.instanceId))
			return;

		// The inventory record is added before this lookup (see RewardFirstClear), so the entry
		// can point at it; kinds not listed here keep inventoryData unset.
		switch (reward.rewardType)
		{
			case RewardType.Item:
				reward.inventoryData = InventoryItemManager.instance.GetItem(reward.instanceId);
				break;
			case RewardType.Monster:
				reward.inventoryData = InventoryMonsterManager.instance.GetItem(reward.instanceId);
				break;
			case RewardType.Equipment:
				reward.inventoryData = InventoryEquipmentManager.instance.GetItem(reward.instanceId);
				break;
			case RewardType.Creature:
				reward.inventoryData = InventoryCreatureManager.instance.GetItem(reward.instanceId);
				break;
		}
	}

	public void DungeonLordReward(byte lordLevelUp, int battlePoint, int supportPoint, int lordEXP, int gold, int manaStone, int returnStamina)
	{
		this.lordLevelUp = lordLevelUp;
		lordBattlePoint = battlePoint;
		lordSupportPoint = supportPoint;
		this.lordEXP = lordEXP;
		this.gold = gold;
		this.manaStone = manaStone;
		this.returnStamina = returnStamina;
	}

	public void RewardCreatureStatus(long instanceId, int grade, int nowExp, int nowLevel, int heroEXP)
	{
		// Only a creature already in the inventory is refreshed: its new level and experience go
		// in through a fresh CreatureInfo.
		InventoryCreatureData creature = InventoryCreatureManager.instance.GetItem(instanceId);
		if (creature != null)
		{
			CreatureInfo info = new CreatureInfo();
			info.crs_idx = instanceId;
			// The data id is written as uppercase hex, e.g. 6699 becomes "1A2B".
			info.crs_code = creature.dataId.ToString("X");
			info.crs_level = nowLevel;
			info.experience = nowExp;
			InventoryCreatureManager.instance.UpdateItem(instanceId, info);
		}
	}

	/// <summary>
	/// The first clear's reward (PVP gives its stamina this way too): the amounts are recorded, and
	/// the heroes, equipment, monsters and items given go to the inventory; a gacha comes by mail.
	/// </summary>
	public void RewardFirstClear(bool isFirstClear, int gold, int jewelry, int manastone, int lordEXP, int stamina,
		RecruitType recruitType = RecruitType.None, List<CreatureInfo> creatures = null, List<EquipmentInfo> equipments = null,
		List<MonsterInfo> monsters = null, List<ItemInfo> items = null, string gacha = null, string gachaSet = null, List<GeneInfo> genes = null)
	{
		this.isFirstClear = isFirstClear;

		// Each amount makes an entry only when it is above zero.
		if (gold > 0) AddRewardInfo(RewardType.Gold, gold);
		if (jewelry > 0) AddRewardInfo(RewardType.RedRuby, jewelry);
		if (manastone > 0) AddRewardInfo(RewardType.ManaStone, manastone);
		if (lordEXP > 0) AddRewardInfo(RewardType.LordEXP, lordEXP);
		if (stamina > 0) AddRewardInfo(RewardType.Stamina, stamina);

		if (creatures != null)
		{
			foreach (CreatureInfo info in creatures)
			{
				// Each creature is added as the player's own before it is listed, so its entry can
				// find the new record.
				InventoryCreatureData creature = new InventoryCreatureData(info, LordType.MyLord);
				InventoryCreatureManager.instance.AddItem(creature);
				RewardGeneCreature(creature);
			}
		}
		if (equipments != null)
		{
			foreach (EquipmentInfo info in equipments)
			{
				InventoryEquipmentData equipment = new InventoryEquipmentData(info);
				InventoryEquipmentManager.instance.AddItem(equipment);
				RewardNewEquipment(equipment);
			}
		}
		if (monsters != null)
		{
			foreach (MonsterInfo info in monsters)
			{
				InventoryMonsterData monster = new InventoryMonsterData(info);
				InventoryMonsterManager.instance.AddItem(monster);
				RewardNewCreature(monster);
			}
		}
		if (items != null)
		{
			foreach (ItemInfo info in items)
			{
				// The server sends an item's new total, so the gain is that total minus the count
				// held before. For example, 12 held and 15 sent lists 3. The old count must be
				// read before UpdateItem overwrites it.
				InventoryItemData before = InventoryItemManager.instance.GetItem(info.item_idx);
				int count = info.item_count - (before == null ? 0 : before.count);
				RewardNewItem(InventoryItemManager.instance.UpdateItem(info), count);
			}
		}
		if (genes != null)
		{
			foreach (GeneInfo info in genes)
				RewardGene(info, null, null, null);
		}
		if (!string.IsNullOrEmpty(gacha) || !string.IsNullOrEmpty(gachaSet))
		{
			// One gacha entry of count 1, using the gacha code when given and the gacha set's code
			// otherwise. It arrives by mail, so the flag asks the screen for the mail notice.
			AddRewardInfo(RewardType.Gacha, 1, string.IsNullOrEmpty(gacha) ? DataFunc.ConvertHexU32(gachaSet) : DataFunc.ConvertHexU32(gacha), -1, -1);
			isNeedShowCheckMailMessageBox = true;
		}
	}

	public void RewardNewCreature(InventoryMonsterData monster)
	{
		SetRewardAddtionalData(AddRewardInfo(RewardType.Monster, 1, monster.dataId, monster.level, monster.instanceId));
	}

	public void RewardNewEquipment(InventoryEquipmentData equipment)
	{
		SetRewardAddtionalData(AddRewardInfo(RewardType.Equipment, 1, equipment.dataId, -1, equipment.instanceId));
	}

	public void RewardNewItem(InventoryItemData item, int count)
	{
		if (item == null)
			return;
		SetRewardAddtionalData(AddRewardInfo(RewardType.Item, count, item.dataId, -1, item.instanceId));
	}

	public void RewardGene(GeneInfo info, string source, string action, string target)
	{
		// The source, action and target strings are passed straight to GeneDataManager.
		GeneDataManager.instance.UpdateGene(info, source, action, target);
		AddRewardInfo(RewardType.Gene, info.gene_count, DataFunc.ConvertHexU32(info.gene_code), -1, -1);
	}

	public void RewardGeneCreature(InventoryCreatureData creature)
	{
		SetRewardAddtionalData(AddRewardInfo(RewardType.Creature, 1, creature.dataId, creature.level, creature.instanceId));
	}

	/// <summary>
	/// Lines the rewards up for the result screen: by kind (currencies first, in RewardType order),
	/// then the most first.
	/// </summary>
	public void AlignDungeonScoreGradeReward()
	{
		// Sorting a copy lets the last tiebreak read each entry's original position from
		// _rewardInfos. List.Sort is not stable, so entries of the same kind and count keep the
		// order they were added in. For example, Gold 500 and Gold 100 show 500 first.
		List<ScoreGradeReward> ordered = new List<ScoreGradeReward>(_rewardInfos);
		ordered.Sort((a, b) =>
		{
			if (a.rewardType != b.rewardType)
				return a.rewardType.CompareTo(b.rewardType);
			if (a.count != b.count)
				return b.count.CompareTo(a.count);
			return _rewardInfos.IndexOf(a).CompareTo(_rewardInfos.IndexOf(b));
		});
		// The readonly list is emptied and refilled rather than replaced.
		_rewardInfos.Clear();
		_rewardInfos.AddRange(ordered);
	}
}
