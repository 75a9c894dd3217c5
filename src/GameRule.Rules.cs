using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The skill script's fixed-seed rolls, the preconditions of skill effects, the battle's small checks,
/// and the mission and region rules of entering a dungeon.
/// </summary>
public partial class GameRule : MonoBehaviour
{
	#region Fixed-seed random (FSR)
	/// <summary>
	/// A roll of the skill script's random (fixedSeedRandom, so that one seed replays one battle):
	/// passes with the given probability, a share from 0 to 1 (0.25 passes one roll in four). A
	/// probability of 0 or less never passes, one of 1 or more always does; one number is drawn
	/// either way.
	/// </summary>
	public static bool PassProbabilityByFSR(float probability)
	{
		return fixedSeedRandom.NextDouble() < probability;
	}

	/// <summary>
	/// A number from min up to max drawn from the skill script's random (fixedSeedRandom). When min
	/// is above max (a mastery above 1) the number lies between them all the same.
	/// </summary>
	public static float RandomRangeByFSR(float min, float max)
	{
		return min + (float)(fixedSeedRandom.NextDouble() * (max - min));
	}
	#endregion

	#region Battle checks
	// The factor a co-operative attack's damage is multiplied by, besides the co-operation grade
	// (an Inspector setting of the battle, like the delays above); 1 leaves the damage as it is.
	[SerializeField] float _coopDamageRate = 1f;

	public static float GetCoopDamageRate()
	{
		return instance != null ? instance._coopDamageRate : 1f;
	}

	/// <summary>
	/// A unit that is gone (destroyed), dying (in its DeathState) or without health. A unit down but
	/// not yet dead (MoribundState: it can still be revived) is not dead.
	/// </summary>
	public static bool IsDeadCharacter(Character character)
	{
		if (character == null)
			return true;
		if (character.states != null && character.states.HasState<DeathState>())
			return true;
		if (character.stats == null || !character.stats.IsDead())
			return false;
		return character.states == null || !character.states.HasState<MoribundState>();
	}

	public static bool CanMovingTypeForDamageRateBonus(Character caster)
	{
		if (caster == null || caster.stats == null)
			return false;
		return caster.stats.GetDamageRateBonusWithMovingType(null) > 0f;
	}
	#endregion

	#region Skill effect preconditions
	/// <summary>
	/// Whether a skill effect goes off: its invocation roll passed (isProbabilityPassed) and its
	/// precondition (EffectConditionType, with the effect's preconValue) holds for the caster (the
	/// unit that carries the effect, for a status effect), the target and the units the cast reaches
	/// (affectedTargets; null outside a cast).
	/// Health and mana are compared as shares of their maximum (0.3 is 30%), the other stats as the
	/// values the stat container calculates. "Square1" is the eight tiles around the caster, "Normal1"
	/// the four beside it. A Per... condition holds once its event was counted (the condition count
	/// the unit's effects keep). A condition that names data the battle does not keep (turn and phase
	/// numbers, combat types, tile kinds and colours, penetration, defence stance, intimacy, mana
	/// regeneration) does not hold. isPassive tells a passive skill's cast; no condition reads it.
	/// </summary>
	public static bool CheckSkillEffectInvocationCondition(Character caster, SkillEffectTable effect, Character target,
		List<Character> affectedTargets, bool isProbabilityPassed, bool isPassive)
	{
		if (!isProbabilityPassed)
			return false;
		if (effect == null)
			return false;

		float value = effect.preconValue;
		EffectConditionType condition = (EffectConditionType)effect.precondition;

		switch (condition)
		{
		case EffectConditionType.None:
			return true;

		case EffectConditionType.CasterHpIsLessThan:			return caster != null && HpRate(caster) < value;
		case EffectConditionType.CasterHpIsGreaterThan:			return caster != null && HpRate(caster) > value;
		case EffectConditionType.TargetHpIsLessThan:			return target != null && HpRate(target) < value;
		case EffectConditionType.TargetHpIsGreaterThan:			return target != null && HpRate(target) > value;
		case EffectConditionType.CasterMpIsLessThan:			return caster != null && MpRate(caster) < value;
		case EffectConditionType.CasterMpIsGreaterThan:			return caster != null && MpRate(caster) > value;
		case EffectConditionType.ActiveSkillOpponentTargetHpIsLessThan:
			return caster != null && target != null && caster.IsOpponent(target) && HpRate(target) < value;
		case EffectConditionType.ActiveSkillOpponentTargetHpIsGreaterThan:
			return caster != null && target != null && caster.IsOpponent(target) && HpRate(target) > value;

		case EffectConditionType.CasterApIsLessThan:			return HasStats(caster) && caster.stats.CalculateAP(0f, 0f, null) < value;
		case EffectConditionType.CasterApIsGreaterThan:			return HasStats(caster) && caster.stats.CalculateAP(0f, 0f, null) > value;
		case EffectConditionType.CasterDrIsLessThan:			return HasStats(caster) && caster.stats.CalculateDR(0f, null) < value;
		case EffectConditionType.CasterDrIsGreaterThan:			return HasStats(caster) && caster.stats.CalculateDR(0f, null) > value;
		case EffectConditionType.TargetDrIsLessThan:			return HasStats(target) && target.stats.CalculateDR(0f, null) < value;
		case EffectConditionType.TargetDrIsGreaterThan:			return HasStats(target) && target.stats.CalculateDR(0f, null) > value;
		case EffectConditionType.CasterCrIsLessThan:			return HasStats(caster) && caster.stats.CalculateCR(null) < value;
		case EffectConditionType.CasterCrIsGreaterThan:			return HasStats(caster) && caster.stats.CalculateCR(null) > value;
		case EffectConditionType.CasterDGRIsLessThan:			return HasStats(caster) && caster.stats.CalculateDGR(null) < value;
		case EffectConditionType.CasterDGRIsGreaterThan:		return HasStats(caster) && caster.stats.CalculateDGR(null) > value;

		case EffectConditionType.TargetHasDot:					return HasEffect(target, SkillEffectType.DotDamage);
		case EffectConditionType.TargetHasWeakness:				return HasEffect(target, SkillEffectType.Weakness);
		case EffectConditionType.TargetHasMoveDown:				return HasEffect(target, SkillEffectType.MoveDown);
		case EffectConditionType.TargetHasStun:					return HasEffect(target, SkillEffectType.Stun);
		case EffectConditionType.TargetHasNoAttack:				return HasEffect(target, SkillEffectType.NoAttack);
		case EffectConditionType.TargetHasConfusion:			return HasEffect(target, SkillEffectType.Confusion);
		case EffectConditionType.TargetHasCharmed:				return HasEffect(target, SkillEffectType.Charmed);
		case EffectConditionType.TargetHasAgrro:				return HasEffect(target, SkillEffectType.Agrro);
		case EffectConditionType.TargetHasSleep:				return HasEffect(target, SkillEffectType.Sleep);
		case EffectConditionType.TargetHasProvoked:				return HasEffect(target, SkillEffectType.Provoked);
		case EffectConditionType.TargetHasProtection:			return HasEffect(target, SkillEffectType.Protection);
		case EffectConditionType.TargetHasHotHeal:				return HasEffect(target, SkillEffectType.HotHeal);
		case EffectConditionType.TargetHasDummyFx:				return HasEffect(target, SkillEffectType.DummyFx);
		case EffectConditionType.TargetHasDecreaseHealRate:		return HasEffect(target, SkillEffectType.DecreaseHealRate);
		case EffectConditionType.TargetHasDRDownConst:			return HasEffect(target, SkillEffectType.DRDownConst);

		case EffectConditionType.CasterHasDot:					return HasEffect(caster, SkillEffectType.DotDamage);
		case EffectConditionType.CasterHasWeakness:				return HasEffect(caster, SkillEffectType.Weakness);
		case EffectConditionType.CasterHasMoveDown:				return HasEffect(caster, SkillEffectType.MoveDown);
		case EffectConditionType.CasterHasStun:					return HasEffect(caster, SkillEffectType.Stun);
		case EffectConditionType.CasterHasNoAttack:				return HasEffect(caster, SkillEffectType.NoAttack);
		case EffectConditionType.CasterHasConfusion:			return HasEffect(caster, SkillEffectType.Confusion);
		case EffectConditionType.CasterHasCharmed:				return HasEffect(caster, SkillEffectType.Charmed);
		case EffectConditionType.CasterHasAgrro:				return HasEffect(caster, SkillEffectType.Agrro);
		case EffectConditionType.CasterHasCrDown:				return HasEffect(caster, SkillEffectType.CRDownConst);
		case EffectConditionType.CasterHasProvoked:				return HasEffect(caster, SkillEffectType.Provoked);
		case EffectConditionType.CasterChargeCountIsGreaterThan:
			return CountEffects(caster, SkillEffectType.Charge) > value;

		case EffectConditionType.CasterBuffCountIsGreaterThan:			return CountEffects(caster, StatusEffectContainerType.Buff) > value;
		case EffectConditionType.TargetDebuffCountIsGreaterThan:		return CountEffects(target, StatusEffectContainerType.Debuff) > value;
		case EffectConditionType.TargetBuffDebuffCountIsGreaterThan:	return CountEffects(target, StatusEffectContainerType.BuffAndDebuff) > value;
		case EffectConditionType.CasterBuffDebuffCountIsGreaterThan:	return CountEffects(caster, StatusEffectContainerType.BuffAndDebuff) > value;

		case EffectConditionType.TargetJobTypeIsRock:			return JobOf(target) == JobType.Rock;
		case EffectConditionType.TargetJobTypeIsScissors:		return JobOf(target) == JobType.Scissors;
		case EffectConditionType.TargetJobTypeIsPaper:			return JobOf(target) == JobType.Paper;
		case EffectConditionType.CasterJobTypeIsRock:			return JobOf(caster) == JobType.Rock;
		case EffectConditionType.CasterJobTypeIsScissors:		return JobOf(caster) == JobType.Scissors;
		case EffectConditionType.CasterJobTypeIsPaper:			return JobOf(caster) == JobType.Paper;

		// Bosses (a monster whose boss value is 100, as CalculateDamageRate tells them).
		case EffectConditionType.TargetMonsterTypeIsBoss:
		case EffectConditionType.ActiveSkillCastTargetMonsterTypeIsBoss:
			return target != null && IsBoss(target);
		case EffectConditionType.TargetMonsterTypeIsNotBoss:
		case EffectConditionType.ActiveSkillCastTargetMonsterTypeIsNotBoss:
			return target != null && !IsBoss(target);

		case EffectConditionType.IfIsAllyInEffectRange:
			if (caster == null || affectedTargets == null)
				return false;
			return affectedTargets.Exists(e => e != null && e != caster && caster.IsAlly(e));
		case EffectConditionType.IfIsTargetAlly:
			return caster != null && target != null && caster.IsAlly(target);

		// The members of the caster's camp (the caster among them).
		case EffectConditionType.ScissorsMemeberIsGreaterThan:	return CountMembers(caster, m => JobOf(m) == JobType.Scissors) > value;
		case EffectConditionType.RockMemeberIsGreaterThan:		return CountMembers(caster, m => JobOf(m) == JobType.Rock) > value;
		case EffectConditionType.PaperMemeberIsGreaterThan:		return CountMembers(caster, m => JobOf(m) == JobType.Paper) > value;
		case EffectConditionType.PlainMemeberIsGreaterThan:		return CountMembers(caster, m => HasMovingType(m, MovingType.Plain)) > value;
		case EffectConditionType.WaterMemeberIsGreaterThan:		return CountMembers(caster, m => HasMovingType(m, MovingType.Water)) > value;
		case EffectConditionType.SwampMemeberIsGreaterThan:		return CountMembers(caster, m => HasMovingType(m, MovingType.Swamp)) > value;
		case EffectConditionType.GlacierMemeberIsGreaterThan:	return CountMembers(caster, m => HasMovingType(m, MovingType.Glacier)) > value;
		case EffectConditionType.ThornbushMemeberIsGreaterThan:	return CountMembers(caster, m => HasMovingType(m, MovingType.Thornbush)) > value;
		case EffectConditionType.LavaMemeberIsGreaterThan:		return CountMembers(caster, m => HasMovingType(m, MovingType.Lava)) > value;
		case EffectConditionType.ForGuildRaidScissorsMemeberIsGreaterThan:
			return IsInGuildRaid() && CountMembers(caster, m => JobOf(m) == JobType.Scissors) > value;
		case EffectConditionType.ForGuildRaidRockMemeberIsGreaterThan:
			return IsInGuildRaid() && CountMembers(caster, m => JobOf(m) == JobType.Rock) > value;
		case EffectConditionType.ForGuildRaidPaperMemeberIsGreaterThan:
			return IsInGuildRaid() && CountMembers(caster, m => JobOf(m) == JobType.Paper) > value;
		case EffectConditionType.CasterAllyCountIsGreaterThan:	return CountMembers(caster, m => m != caster) > value;
		case EffectConditionType.CasterAllyCountIsLessThan:		return CountMembers(caster, m => m != caster) < value;
		// A creature (any grade of it, the id in preconValue) in the caster's camp, or the caster itself.
		case EffectConditionType.PartyMemberId:
		case EffectConditionType.StartPartyMemberId:
			return CountMembers(caster, m => IsCreature(m, (int)value)) > 0;
		case EffectConditionType.CasterCreature:
			return caster != null && IsCreature(caster, (int)value);

		case EffectConditionType.CasterNearEnermyCountInSquare1IsGreaterThan:
			return CountNear(caster, true, m => caster.IsOpponent(m)) > value;
		case EffectConditionType.CasterNearEnermyCountInSquare1IsLessThanOrEqual:
			return caster != null && CountNear(caster, true, m => caster.IsOpponent(m)) <= value;
		case EffectConditionType.CasterNearAllyCountInNormal1IsGreaterThan:
			return CountNear(caster, false, m => caster.IsAlly(m)) > value;
		case EffectConditionType.CasterNearAllyCountInSquare1IsGreaterThan:
			return CountNear(caster, true, m => caster.IsAlly(m)) > value;

		case EffectConditionType.CasterWithoutMoving:
			return HasStats(caster) && caster.stats.movedRangeNum == 0;
		case EffectConditionType.MovingCountGreaterThan:
			return HasStats(caster) && caster.stats.movedRangeNum > value;
		case EffectConditionType.TargetDistGreaterThan:
		{
			GameMapTile casterTile = TileOf(caster);
			GameMapTile targetTile = TileOf(target);
			return casterTile != null && targetTile != null && casterTile.GetDistance(targetTile) > value;
		}
		case EffectConditionType.CastingAffectedTargetIsGTE:
			return (affectedTargets == null ? 0 : affectedTargets.Count) >= value;
		case EffectConditionType.CastingAffectedTargetIsLT:
			return (affectedTargets == null ? 0 : affectedTargets.Count) < value;
		case EffectConditionType.CasterCastingWithCoop:
			// Whether the attack is a co-operative one, as CompareCoopPlayAdvantage tells it.
			return caster != null && caster.camp != null && caster.camp.CanCoopPlayInCamp(caster, target);
		// The number of targets of the cast that hit the unit (CalculateCastPower counts it).
		case EffectConditionType.AttackedWithCastingTargetCountIsGTE:
			return target != null && target.effects != null && target.effects.GetConditionCount(condition) >= value;

		case EffectConditionType.IsEqualRegionType:
		{
			RegionData region = DungeonManager.instance.curRegion;
			return region != null && region.regionType == (int)value;
		}

		case EffectConditionType.PerKillEnemy:
		case EffectConditionType.PerAllyKilled:
		case EffectConditionType.PerMyselfAttacked:
		case EffectConditionType.PerDoCoopPlay:
		case EffectConditionType.PerCastSkillToAnyone:
		case EffectConditionType.PerCastSkillToEnermy:
		case EffectConditionType.PerCastSkillToAlly:
		case EffectConditionType.PerEndTurn:
		case EffectConditionType.PerDoDespell:
		case EffectConditionType.PerAllyStandOnBlackTile:
		case EffectConditionType.PerAllyStandOnWhiteTile:
		case EffectConditionType.PerLossHP:
		case EffectConditionType.PerDodgeMySelf:
		case EffectConditionType.PerDodgeTarget:
			return caster != null && caster.effects != null && caster.effects.GetConditionCount(condition) > 0;
		}

		// Conditions on data the battle does not keep: CasterMr..., the combat types, IsTargetPenetrated,
		// CasterCastingWithIntimacyCoop, CasterHasDefenseStance, the turn and phase-turn numbers,
		// ActivateNearCastIn..., CasterNearTargetCountInSquare1..., CasterOnTile, TargetOnTile,
		// TargetTurnOnly.
		return false;
	}

	static bool HasStats(Character character)
	{
		return character != null && character.stats != null;
	}

	static float HpRate(Character character)
	{
		if (!HasStats(character))
			return 0f;
		float maxHp = character.stats.maxHp;
		return maxHp > 0f ? character.stats.hp / maxHp : 0f;
	}

	static float MpRate(Character character)
	{
		if (!HasStats(character))
			return 0f;
		float maxMp = character.stats.maxMp;
		return maxMp > 0f ? character.stats.mp / maxMp : 0f;
	}

	static bool HasEffect(Character character, SkillEffectType type)
	{
		return character != null && character.effects != null && character.effects.HasTakableEffect(type);
	}

	static int CountEffects(Character character, SkillEffectType type)
	{
		if (character == null || character.effects == null)
			return 0;
		return character.effects.GetAllTakableEffects(type).Count;
	}

	static int CountEffects(Character character, StatusEffectContainerType containerType)
	{
		if (character == null || character.effects == null)
			return 0;
		return character.effects.GetEffectContainer(containerType).FindAll(e => e.isInvoked).Count;
	}

	static JobType JobOf(Character character)
	{
		if (character == null || character.data == null)
			return JobType.None;
		return character.data.jobType;
	}

	static bool IsBoss(Character character)
	{
		if (character.characterType != CharacterType.Monster || character.data == null || character.data.mdata == null)
			return false;
		return character.data.mdata.boss == 100;
	}

	static bool HasMovingType(Character character, MovingType type)
	{
		if (character == null || character.data == null || character.data.cdata == null)
			return false;
		CreatureData cdata = character.data.cdata;
		return cdata.moveType0 == (byte)type || cdata.moveType1 == (byte)type || cdata.moveType2 == (byte)type;
	}

	static bool IsCreature(Character character, int creatureId)
	{
		if (character == null || character.data == null || character.data.cdata == null)
			return false;
		return IsSameCreature(character.data.cdata.creatureId, creatureId);
	}

	static GameMapTile TileOf(Character character)
	{
		if (character == null || character.assets == null)
			return null;
		return character.assets.tile;
	}

	static int CountMembers(Character caster, Predicate<Character> isCounted)
	{
		if (caster == null || caster.camp == null)
			return 0;

		int count = 0;
		foreach (Character member in caster.camp)
		{
			if (!IsDeadCharacter(member) && isCounted(member))
				count++;
		}
		return count;
	}

	static int CountNear(Character caster, bool square, Predicate<Character> isCounted)
	{
		GameMapTile casterTile = TileOf(caster);
		if (casterTile == null || GameStage.instance == null)
			return 0;

		int count = 0;
		foreach (Camp camp in GameStage.instance.allCamps)
		{
			foreach (Character member in camp)
			{
				if (member == caster || IsDeadCharacter(member))
					continue;
				GameMapTile tile = TileOf(member);
				if (tile == null || !isCounted(member))
					continue;

				int dx = Math.Abs(tile.indexX - casterTile.indexX);
				int dz = Math.Abs(tile.indexZ - casterTile.indexZ);
				bool isNear = square ? (dx <= 1 && dz <= 1 && dx + dz > 0) : (dx + dz == 1);
				if (isNear)
					count++;
			}
		}
		return count;
	}

	static bool IsInGuildRaid()
	{
		return GetGameStageTypeFromRegionId(DungeonManager.instance.curRegionId) == GameStageType.GuildRaidDungeon;
	}
	#endregion

	#region Dungeon missions and regions
	/// <summary>
	/// The mission a dungeon is of its stage. A dungeon id's lowest hex digit is its mission number
	/// (the first three are its region, GetRegionIdFromDungeonId): 1 to 3 are the sub missions
	/// Sub00 to Sub02, each opened by clearing the mission before it (GetDungeonIDAsMissionNo). The
	/// stage's own id (digit 0: the main mission, the one the menus open by) and any digit past
	/// the sub missions are played as just the stage: JustStage, with no mission to clear before.
	/// </summary>
	public static DungeonMissionType GetDungeonMissionType(int dungeonID)
	{
		int missionNo = dungeonID & 0xF;
		if (missionNo >= (int)DungeonMissionType.Sub00 && missionNo <= (int)DungeonMissionType.Sub02)
			return (DungeonMissionType)missionNo;
		return DungeonMissionType.JustStage;
	}

	public static int GetDungeonIDAsMissionNo(int dungeonID, byte missionNo)
	{
		if (missionNo > 0xF)
			return -1;
		return (dungeonID & ~0xF) | missionNo;
	}

	/// <summary>
	/// Whether the clears of a region allow another entry: a region whose clears are limited
	/// (RegionData.useNo) can be entered until its clears counted in the period reach that limit
	/// (a recharge sets the count back to 0). A region without a limit, or one the table lacks, can
	/// be entered. CanRegionEnter, the only caller, passes isShowAlarm false; no message names a
	/// used-up region, so none is shown.
	/// </summary>
	public static bool PossibleEnterRegion(int regionID, bool isShowAlarm)
	{
		RegionClear regionClear = DungeonManager.instance.GetRegionClear(regionID);
		if (regionClear == null || !regionClear.IsLimitedClearCountRegion())
			return true;

		return regionClear.clearCount < regionClear.maxClearCount;
	}
	#endregion
}
