using UnityEngine;

public partial class GameRule
{
	public byte GetSkillLevel(SkillData skillData, InventoryCreatureData creature)
	{
		if (skillData == null)
			return 0;

		if (creature == null)
			return 1;

		return creature.skillLevel(skillData.skillId);
	}

	/// <summary>
	/// Whether the creature's skill can rise from its level: the creature can cast the skill at its job
	/// level, the level is below the skill's highest, and the creature's genes cover what the level takes
	/// (with isUsePerfectGene a perfect gene may stand in for them). isSkill tells that the skill itself
	/// can rise, whatever the genes. With isShowAlarm the reason it cannot is shown.
	/// </summary>
	public bool IsEnableSkillLevelUp(InventoryCreatureData creature, SkillData skillData, SkillLevelTable levelTable,
									int level, bool isShowAlarm, out bool isSkill, bool isUsePerfectGene)
	{
		isSkill = false;
		if (creature == null || skillData == null || levelTable == null)
			return false;

		int skillIndex = creature.skillIndex(skillData.skillId);
		if (!IsCastableSkillAtJobLevel(creature, skillIndex))
		{
			if (isShowAlarm)
			{
				LearnSkillTable learn = LearnSkillTableManager.instance.GetLearnSkillbySkillIndex(skillIndex);
				if (learn != null)
					AlarmManager.instance.AlarmClientMessage(string.Format(StringTableManager.GetString(UIText.SkillCastableNeedLevel), learn.level));
			}
			return false;
		}

		if (level >= levelTable.maxLevel)
		{
			if (isShowAlarm)
				AlarmManager.instance.AlarmClientMessage(ClientMessage.SkillLevelMaxLevel);
			return false;
		}

		isSkill = true;

		int needCount = SkillLevelTableManager.instance.GetNeedGeneCount(levelTable, level);
		GeneData gene = GeneDataManager.instance.GetGeneData(GetCreatureID(creature.dataId, 1));
		if (gene != null && gene.haveCount >= needCount)
			return true;

		if (isUsePerfectGene && InventoryItemManager.instance.GetItemCount(ItemFunctionType.PerpectGene) > 0)
			return true;

		if (isShowAlarm)
			AlarmManager.instance.AlarmClientMessage(GetSkillNeedResource(skillData, levelTable, (byte)level));
		return false;
	}

	public string GetSkillNeedResource(SkillData skillData, SkillLevelTable levelTable, byte level)
	{
		int needCount = SkillLevelTableManager.instance.GetNeedGeneCount(levelTable, level);
		if (needCount <= 0)
			return string.Empty;

		return string.Format(StringTableManager.GetString(UIText.CommonHeroGene) + " " + StringTableManager.GetString(UIText.StatInteger), needCount);
	}

	/// <summary>
	/// What a creature's grade opens within a level cap: the event of the first skill slot past slot 0
	/// that the learn skill table opens at that grade by that level; Rebirth when it opens none.
	/// </summary>
	public CreatureInventoryEventType GetRewardAsGradeAndLevel(int grade, int level)
	{
		for (int i = 1; i < _openSkillEvents.Length; ++i)
		{
			LearnSkillTable row = LearnSkillTableManager.instance.GetLearnSkillbySkillIndex(i);
			if (row != null && row.grade == grade && row.level <= level)
				return _openSkillEvents[i];
		}

		return CreatureInventoryEventType.Rebirth;
	}

	public int GetSkillIndexAsCretureInventoryEventType(CreatureInventoryEventType type)
	{
		return System.Array.IndexOf(_openSkillEvents, type);
	}

	public int GetFriendlyIndexAsCretureInventoryEventType(CreatureInventoryEventType type)
	{
		switch (type)
		{
			case CreatureInventoryEventType.OpenLoveC2:
				return 0;
			case CreatureInventoryEventType.OpenLoveC3:
				return 1;
		}

		return -1;
	}
}
