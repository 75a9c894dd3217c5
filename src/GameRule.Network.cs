using System;
using System.Collections.Generic;
using UnityEngine;

public partial class GameRule : MonoBehaviour
{
	static readonly CreatureInventoryEventType[] _openSkillEvents =
	{
		CreatureInventoryEventType.OpenFirstSkill,
		CreatureInventoryEventType.OpenSecondSkill,
		CreatureInventoryEventType.OpenThirdSkill,
		CreatureInventoryEventType.OpenPassiveSkill,
	};

	/// <summary>
	/// A creature's combat power: the sum of its stats as InventoryCreatureData works them out
	/// (table values at its level, its costume, its potentials), rounded. -1 for no creature
	/// (the reports' "none", e.g. no mercenary).
	/// </summary>
	public static int GetCombatPower(InventoryCreatureData creature)
	{
		if (creature == null)
			return -1;

		float sum = 0f;
		foreach (float stat in creature.GetStatList())
			sum += stat;
		return Mathf.RoundToInt(sum);
	}

	/// <summary>
	/// A potential's share of its creature's combat power: the constant it adds to one of the
	/// stats. A rate or other potential adds nothing the potential alone gives; an empty slot 0.
	/// </summary>
	public static int GetCombatPowerOfPotential(PotentialData potential)
	{
		PotentialTable table = potential != null ? potential.data : null;
		if (table == null)
			return 0;

		switch ((PotentialType)table.potentialtype)
		{
			case PotentialType.HPConstUp:
			case PotentialType.MPConstUp:
			case PotentialType.APConstUp:
			case PotentialType.DGRConstUp:
			case PotentialType.DRConstUp:
			case PotentialType.CRConstUp:
				return Mathf.RoundToInt(table.value);
		}
		return 0;
	}

	/// <summary>
	/// Announces each skill slot that the creature's new grade and level opened and the old ones
	/// had not, by the learn skill table as IsCastableSkillAtJobLevel reads it (slot 0 is always
	/// open). Slots with no skill, or past the four announced, are skipped.
	/// </summary>
	public static void NotifyOpenSkill(long creatureInstanceId, int oldGrade, int oldLevel, int grade, int level)
	{
		InventoryCreatureData creature = InventoryCreatureManager.instance.GetItem(creatureInstanceId);
		if (creature == null || LearnSkillTableManager.instance == null)
			return;

		for (int i = 1; i < _openSkillEvents.Length; ++i)
		{
			if (creature.skillId(i) == -1)
				continue;

			LearnSkillTable row = LearnSkillTableManager.instance.GetLearnSkillbySkillIndex(i);
			if (row == null)
				continue;

			if (!IsSkillLearnedAt(row, oldGrade, oldLevel) && IsSkillLearnedAt(row, grade, level))
				EventGenerator.instance.UpdateInventoryCreature(_openSkillEvents[i], creatureInstanceId);
		}
	}

	static bool IsSkillLearnedAt(LearnSkillTable row, int grade, int level)
	{
		return row.grade < grade || (row.grade == grade && row.level <= level);
	}

	/// <summary>
	/// A creature id of the lord: the creature of a costume that the lord premium costume table
	/// lists (the lord's costumes go to the lord data, not to a creature).
	/// </summary>
	public bool IsLordTableID(int creatureId)
	{
		if (CostumeDataManager.instance == null || CostumeLordPremiumDataManager.instance == null)
			return false;

		foreach (CostumeData costume in CostumeDataManager.instance.data)
		{
			if (costume != null && costume.creatureId == creatureId && CostumeLordPremiumDataManager.GetDataAtId(costume.costumeNumber) != null)
				return true;
		}
		return false;
	}

	public bool IsScenarioDungeonType(DungeonType type)
	{
		return type == DungeonType.Normal;
	}

	/// <summary>
	/// The coocoo egg battle's region. No table or id in the game's data names that region, so no
	/// region is one.
	/// </summary>
	public bool IsCoocooRegion(int regionId)
	{
		return false;
	}

	/// <summary>
	/// The day of the guild raid week, Monday 1 to Sunday 7.
	/// </summary>
	public int GetGuildRaidDay(DayOfWeek day)
	{
		return day == DayOfWeek.Sunday ? 7 : (int)day;
	}

	/// <summary>
	/// A creature lent by another lord (a friend's or guild member's hired soldier), built from what
	/// the server sends of it: id, level, experience, potentials, the costume worn (the given one,
	/// else the hired info's costume code) and the other costumes and soul gears of that creature it
	/// has. It stays out of the inventory; its equipment stays with the caller (TagManager), since a
	/// creature reads its pieces from the lord's inventory.
	/// </summary>
	public InventoryCreatureData CreateDummyInventoryCreature(HiredInfo hiredInfo, LordType lordType, CostumeInfo_forFriend costume,
		List<CostumeInfo_forFriend> allCostumes, List<EquipmentInfo_forFriend> equips, List<SoulGearInfo> soulGears, List<SoulGearInfo> allSoulGears)
	{
		if (hiredInfo == null)
			return null;

		CreatureInfo info = new CreatureInfo();
		info.crs_idx = hiredInfo.crs_idx;
		info.crs_code = hiredInfo.crs_code;
		info.crs_level = hiredInfo.crs_level;
		info.experience = hiredInfo.experience;
		info.potentials = hiredInfo.potentials;
		InventoryCreatureData creature = new InventoryCreatureData(info, lordType);

		string wornCode = costume != null ? costume.costume_code : hiredInfo.costume_code;
		InventoryCostumeData worn = null;
		if (costume != null)
		{
			worn = new InventoryCostumeData(costume);
		}
		else if (!string.IsNullOrEmpty(wornCode) && wornCode != "-1")
		{
			CostumeInfo wornInfo = new CostumeInfo();
			wornInfo.costume_idx = -1;
			wornInfo.costume_code = wornCode;
			worn = new InventoryCostumeData(wornInfo);
		}

		if (allCostumes != null)
		{
			foreach (CostumeInfo_forFriend held in allCostumes)
			{
				if (held == null || (worn != null && held.costume_code == wornCode))
					continue;

				InventoryCostumeData data = new InventoryCostumeData(held);
				if (data.data == null || !IsSameCreature(data.data.creatureId, creature.dataId))
					continue;

				data.creatureInstanceID = -1;
				creature.AddRetentionCostumes(data);
			}
		}

		if (worn != null && worn.data != null)
		{
			worn.creatureInstanceID = creature.instanceId;
			creature.SetCostome(worn);
		}

		List<InventorySoulGearData> heldSoulGears = new List<InventorySoulGearData>();
		if (allSoulGears != null)
		{
			foreach (SoulGearInfo held in allSoulGears)
			{
				if (held == null)
					continue;

				InventorySoulGearData data = new InventorySoulGearData(held);
				if (data.data == null || !IsSameCreature(data.data.creatureId, creature.dataId))
					continue;

				data.creatureInstanceID = -1;
				creature.AddRetentionSoulGear(data);
				heldSoulGears.Add(data);
			}
		}

		if (soulGears != null)
		{
			foreach (SoulGearInfo set in soulGears)
			{
				if (set == null)
					continue;

				InventorySoulGearData data = heldSoulGears.Find(held => held.instanceId == set.sg_idx);
				if (data == null)
					data = new InventorySoulGearData(set);
				if (data.data != null)
					creature.SetSoulGear(data, false);
			}
		}

		creature.UpdateDynamicData();
		return creature;
	}
}
