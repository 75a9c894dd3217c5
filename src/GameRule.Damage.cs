/*
 * Works out the power of a skill effect for one cast, and decides at which check timing each
 * status-effect precondition is tested. A shared EffectPowerInfo carries the running finalPower,
 * the critical flag, the factors and the log from step to step. CalculateFinalAP and
 * CalculateDamageDividing set finalPower. CalculateCastPowerForOne then reads that incoming power
 * and adds critical, damage-rate, mastery and bonus steps. For damage skills it also applies
 * target-side factors: job, height, direction, defence, weakness and co-op. CalculateDamage
 * re-runs the target-side factors on a stored castOnlyPower value. GetFinalEffectValue is the
 * shared lookup: a skill effect counts only if its entry in the cast info did not fail.
 */
using System;
using System.Linq;

using UnityEngine;

using ClientEnums;
using GameDefines;
using ResultLog;
using SettingDefines;

/// <summary>
/// 게임 규칙 관리자
/// </summary>
public partial class GameRule : MonoBehaviour
{
	/// <summary>
	/// 유일 인스턴스
	/// </summary>

	/// <summary>
	/// 주어진 타입의 발동 조건 체크 시점에 대항하는 발동 조건이지 조사
	/// </summary>
	/// <param name="statusEffect">대상 상태효과</param>
	/// <param name="callingTimeType">발동 조건 체크 시점</param>
	/// <returns>검사 성공 여부</returns>
	public static bool IsRightPreconditionCheckTiming(StatusEffect statusEffect, UpdatingInvocationTiming callingTimeType)
	{
		// Each precondition is tied to exactly one timing, so the method returns true only when
		// the caller's timing is that one. The same effect is therefore tested at most once per
		// kind of check, whatever timings the caller walks through.
		switch ((EffectConditionType)statusEffect.statusEffectData.precondition)
		{
		// No precondition means the effect is valid at every timing.
		case EffectConditionType.None:
			return true;
		// These are state checks on HP, debuffs, job and allies, re-evaluated on each Update pass.
		case EffectConditionType.CasterHpIsLessThan:
		case EffectConditionType.CasterHpIsGreaterThan:
		case EffectConditionType.TargetHpIsLessThan:
		case EffectConditionType.TargetHpIsGreaterThan:
		case EffectConditionType.TargetHasDot:
		case EffectConditionType.TargetHasWeakness:
		case EffectConditionType.TargetHasMoveDown:
		case EffectConditionType.TargetHasStun:
		case EffectConditionType.TargetJobTypeIsRock:
		case EffectConditionType.TargetJobTypeIsScissors:
		case EffectConditionType.TargetJobTypeIsPaper:
		case EffectConditionType.IfIsAllyInEffectRange:
		case EffectConditionType.IfIsTargetAlly:
			return callingTimeType == UpdatingInvocationTiming.Update;
		// These are per-event conditions, counted when the ConditionCount timing is raised rather
		// than polled every Update.
		case EffectConditionType.PerKillEnemy:
		case EffectConditionType.PerAllyKilled:
		case EffectConditionType.PerMyselfAttacked:
		case EffectConditionType.PerDoCoopPlay:
			return callingTimeType == UpdatingInvocationTiming.ConditionCount;
		case EffectConditionType.ScissorsMemeberIsGreaterThan:
		case EffectConditionType.RockMemeberIsGreaterThan:
		case EffectConditionType.PaperMemeberIsGreaterThan:
		case EffectConditionType.PlainMemeberIsGreaterThan:
		case EffectConditionType.WaterMemeberIsGreaterThan:
		case EffectConditionType.SwampMemeberIsGreaterThan:
		case EffectConditionType.GlacierMemeberIsGreaterThan:
		case EffectConditionType.ThornbushMemeberIsGreaterThan:
		case EffectConditionType.LavaMemeberIsGreaterThan:
			return callingTimeType == UpdatingInvocationTiming.Update;
		case EffectConditionType.CasterApIsLessThan:
		case EffectConditionType.CasterApIsGreaterThan:
		case EffectConditionType.CasterDrIsLessThan:
		case EffectConditionType.CasterDrIsGreaterThan:
		case EffectConditionType.CasterMpIsLessThan:
		case EffectConditionType.CasterMpIsGreaterThan:
		case EffectConditionType.CasterCrIsLessThan:
		case EffectConditionType.CasterCrIsGreaterThan:
		case EffectConditionType.CasterMrIsLessThan:
		case EffectConditionType.CasterMrIsGreaterThan:
		case EffectConditionType.CasterBuffCountIsGreaterThan:
		case EffectConditionType.TargetDebuffCountIsGreaterThan:
		case EffectConditionType.TargetBuffDebuffCountIsGreaterThan:
			return callingTimeType == UpdatingInvocationTiming.Update;
		// These count nearby units, so they are tested only when the surroundings change.
		case EffectConditionType.CasterNearEnermyCountInSquare1IsGreaterThan:
		case EffectConditionType.CasterNearAllyCountInNormal1IsGreaterThan:
			return callingTimeType == UpdatingInvocationTiming.EnvironmentChanged;
		case EffectConditionType.PerCastSkillToAnyone:
		case EffectConditionType.PerCastSkillToEnermy:
		case EffectConditionType.PerCastSkillToAlly:
			return callingTimeType == UpdatingInvocationTiming.ConditionCount;
		case EffectConditionType.TargetHasNoAttack:
		case EffectConditionType.TargetHasConfusion:
		case EffectConditionType.TargetHasCharmed:
		case EffectConditionType.TargetHasAgrro:
		case EffectConditionType.CasterHasDot:
		case EffectConditionType.CasterHasWeakness:
		case EffectConditionType.CasterHasMoveDown:
		case EffectConditionType.CasterHasStun:
		case EffectConditionType.CasterHasNoAttack:
		case EffectConditionType.CasterHasConfusion:
		case EffectConditionType.CasterHasCharmed:
		case EffectConditionType.CasterHasAgrro:
		case EffectConditionType.CasterHasCrDown:
		case EffectConditionType.CasterBuffDebuffCountIsGreaterThan:
		case EffectConditionType.TargetDrIsLessThan:
		case EffectConditionType.TargetDrIsGreaterThan:
		case EffectConditionType.CasterCombatTypeIsBalance:
		case EffectConditionType.CasterCombatTypeIsOffense:
		case EffectConditionType.CasterCombatTypeIsDefense:
		case EffectConditionType.CasterCombatTypeIsScope:
		case EffectConditionType.CasterCombatTypeIsSupport:
		case EffectConditionType.CasterJobTypeIsRock:
		case EffectConditionType.CasterJobTypeIsScissors:
		case EffectConditionType.CasterJobTypeIsPaper:
		case EffectConditionType.TargetMonsterTypeIsNotBoss:
		case EffectConditionType.TargetMonsterTypeIsBoss:
		case EffectConditionType.CasterAllyCountIsGreaterThan:
		case EffectConditionType.CasterAllyCountIsLessThan:
		case EffectConditionType.IsEqualRegionType:
			return callingTimeType == UpdatingInvocationTiming.Update;
		case EffectConditionType.PerEndTurn:
			return callingTimeType == UpdatingInvocationTiming.ConditionCount;
		case EffectConditionType.IsTargetPenetrated:
		case EffectConditionType.CasterChargeCountIsGreaterThan:
		case EffectConditionType.CasterCastingWithCoop:
		case EffectConditionType.CasterCastingWithIntimacyCoop:
		case EffectConditionType.TargetHasSleep:
		case EffectConditionType.TargetHasProvoked:
		case EffectConditionType.TargetHasProtection:
		case EffectConditionType.CasterWithoutMoving:
		case EffectConditionType.TargetHasHotHeal:
			return callingTimeType == UpdatingInvocationTiming.Update;
		case EffectConditionType.PerDoDespell:
			return callingTimeType == UpdatingInvocationTiming.ConditionCount;
		case EffectConditionType.CastingAffectedTargetIsGTE:
		case EffectConditionType.CastingAffectedTargetIsLT:
			return callingTimeType == UpdatingInvocationTiming.Update;
		case EffectConditionType.PerAllyStandOnBlackTile:
		case EffectConditionType.PerAllyStandOnWhiteTile:
			return callingTimeType == UpdatingInvocationTiming.ConditionCount;
		case EffectConditionType.ActiveSkillCastTargetMonsterTypeIsNotBoss:
		case EffectConditionType.ActiveSkillCastTargetMonsterTypeIsBoss:
			// These depend on the target picked by an active skill, so they are tested only when
			// that skill is cast on a target.
			return callingTimeType == UpdatingInvocationTiming.ActiveSkillCastToTarget;
		case EffectConditionType.CasterHasDefenseStance:
			return callingTimeType == UpdatingInvocationTiming.Update;
		case EffectConditionType.PerLossHP:
			return callingTimeType == UpdatingInvocationTiming.ConditionCount;
		// Turn-number conditions are tested once at the start of a turn.
		case EffectConditionType.CurrentTurnIsMultiple:
		case EffectConditionType.CurrentTurnIsOdd:
			return callingTimeType == UpdatingInvocationTiming.StartTurn;
		case EffectConditionType.ActivateNearCastInNormal:
		case EffectConditionType.ActivateNearCastInSquare:
			return callingTimeType == UpdatingInvocationTiming.EnvironmentChanged;
		case EffectConditionType.TargetHasDummyFx:
			return callingTimeType == UpdatingInvocationTiming.Update;
		case EffectConditionType.PerDodgeMySelf:
		case EffectConditionType.PerDodgeTarget:
			return callingTimeType == UpdatingInvocationTiming.ConditionCount;
		case EffectConditionType.CasterCreature:
			return callingTimeType == UpdatingInvocationTiming.Update;
		case EffectConditionType.TargetHasDecreaseHealRate:
			return callingTimeType == UpdatingInvocationTiming.Update;
		case EffectConditionType.CasterNearAllyCountInSquare1IsGreaterThan:
			return callingTimeType == UpdatingInvocationTiming.EnvironmentChanged;
		case EffectConditionType.CasterHasProvoked:
			return callingTimeType == UpdatingInvocationTiming.Update;
		case EffectConditionType.CasterDGRIsGreaterThan:
		case EffectConditionType.CasterDGRIsLessThan:
			return callingTimeType == UpdatingInvocationTiming.Update;
		case EffectConditionType.CasterNearTargetCountInSquare1IsGreaterThan:
			return callingTimeType == UpdatingInvocationTiming.EnvironmentChanged;
		case EffectConditionType.ActiveSkillOpponentTargetHpIsLessThan:
		case EffectConditionType.ActiveSkillOpponentTargetHpIsGreaterThan:
			return callingTimeType == UpdatingInvocationTiming.ActiveSkillCastToTarget;
		case EffectConditionType.MovingCountGreaterThan:
		case EffectConditionType.TargetDistGreaterThan:
			return callingTimeType == UpdatingInvocationTiming.ActiveSkillCastToTarget;
		case EffectConditionType.ForGuildRaidScissorsMemeberIsGreaterThan:
		case EffectConditionType.ForGuildRaidRockMemeberIsGreaterThan:
		case EffectConditionType.ForGuildRaidPaperMemeberIsGreaterThan:
			// Guild raid member counts are tested at cast time.
			return callingTimeType == UpdatingInvocationTiming.Cast;
		case EffectConditionType.TargetHasDRDownConst:
			return callingTimeType == UpdatingInvocationTiming.Update;
		case EffectConditionType.CasterOnTile:
		case EffectConditionType.TargetOnTile:
			return callingTimeType == UpdatingInvocationTiming.EnvironmentChanged;
		case EffectConditionType.TargetCombatTypeIsDefense:
		case EffectConditionType.TargetCombatTypeIsOffense:
		case EffectConditionType.TargetCombatTypeIsBalance:
		case EffectConditionType.TargetCombatTypeIsScope:
		case EffectConditionType.TargetCombatTypeIsSupport:
			return callingTimeType == UpdatingInvocationTiming.Update;
		case EffectConditionType.AllyCombatTypeDefenseCountIsGreaterThan:
		case EffectConditionType.AllyCombatTypeOffenseCountIsGreaterThan:
		case EffectConditionType.AllyCombatTypeBalanceCountIsGreaterThan:
		case EffectConditionType.AllyCombatTypeScopeCountIsGreaterThan:
		case EffectConditionType.AllyCombatTypeSupportCountIsGreaterThan:
		case EffectConditionType.ForGuildRaidStartAllyCombatTypeDefenseCountIsGreaterThan:
		case EffectConditionType.ForGuildRaidStartAllyCombatTypeOffenseCountIsGreaterThan:
		case EffectConditionType.ForGuildRaidStartAllyCombatTypeBalanceCountIsGreaterThan:
		case EffectConditionType.ForGuildRaidStartAllyCombatTypeScopeCountIsGreaterThan:
		case EffectConditionType.ForGuildRaidStartAllyCombatTypeSupportCountIsGreaterThan:
			return callingTimeType == UpdatingInvocationTiming.ConditionCount;
		case EffectConditionType.PartyMemberId:
			return callingTimeType == UpdatingInvocationTiming.EnvironmentChanged;
		case EffectConditionType.StartPartyMemberId:
			return callingTimeType == UpdatingInvocationTiming.Cast;
		case EffectConditionType.CasterNearEnermyCountInSquare1IsLessThanOrEqual:
			return callingTimeType == UpdatingInvocationTiming.EnvironmentChanged;
		case EffectConditionType.CurrentPhaseTurnIsMultiple:
		case EffectConditionType.CurrentPhaseTurnIsOdd:
			// Phase-turn conditions use the phase turn start, not the normal turn start.
			return callingTimeType == UpdatingInvocationTiming.StartPhaseTurn;
		case EffectConditionType.AttackedWithCastingTargetCountIsGTE:
			return callingTimeType == UpdatingInvocationTiming.ConditionCount;
		case EffectConditionType.TargetTurnOnly:
			return callingTimeType == UpdatingInvocationTiming.Update;
		// A precondition value without a case here never passes any timing, so each new condition
		// type needs its own case.
		default:
			return false;
		}
	}

	/// <summary>
	/// Returns the caster's attack power, with a bonus that grows with the number of tiles moved. A
	/// null caster gives 1 so the power chain stays neutral.
	/// </summary>
	private static float CalculateCharacterAP(EffectPowerInfo result, Character caster, Skill castSkill, CastPowerInfo cpInfo)
	{
		if (caster == null)
			return 1f;

		// Both bonuses are scaled by movedRangeNum. For example, a const utility of 10 after
		// moving 3 tiles adds 30. If the skill has no such effect, GetFinalEffectValue yields 0
		// and moving adds nothing.
		float adding = GetFinalEffectValue(result, castSkill, SkillEffectType.APUpWithMovingConstUtility, cpInfo) * caster.stats.movedRangeNum;
		float rate   = GetFinalEffectValue(result, castSkill, SkillEffectType.APUpWithMovingRateUtility, cpInfo) * caster.stats.movedRangeNum;

		return caster.stats.CalculateAP(adding, rate, result.log);
	}

	/// <summary>
	/// Sets the base power of a cast: caster attack power times the effect's final value. It writes
	/// into result.finalPower, which later steps read as their input.
	/// </summary>
	private static EffectPowerInfo CalculateFinalAP(
		EffectPowerInfo result,
		Character caster,
		Skill castSkill,
		SkillEffectTable castSkillEffect,
		float finalEffectValue,
		SkillAttackType attackType,
		CastPowerInfo cpInfo)
	{
		float resultAP = CalculateCharacterAP(result, caster, castSkill, cpInfo);
		float finalAP = resultAP * finalEffectValue;
		// Clamped at zero. For example, AP 200 with an effect value of 1.5 gives 300, and a
		// negative product becomes 0.
		result.finalPower = Mathf.Max(0, finalAP);

		result.Log("[FinalAP] {0}(resultAP) * {1}(finalEffectValue) = {2}(finalAP) => {3}(MinFinalAP)", resultAP, finalEffectValue, finalAP, result.finalPower);

		return result;
	}

	/// <summary>
	/// Splits or grades the power across several targets and overwrites result.finalPower with the
	/// share for one target.
	/// </summary>
	private static EffectPowerInfo CalculateDamageDividing(
		EffectPowerInfo result,
		Character caster,
		Skill castSkill,
		SkillEffectTable castSkillEffect,
		Character castTarget,
		int castTargetIndex,
		int totalAffectedTargetNum,
		float skillEffectPowerForDividing)
	{
		// A plain Damage effect shares power evenly; any other effect uses the DamageGrade
		// falloff.
		SkillEffectType type = castSkillEffect.IsEqual(SkillEffectType.Damage) ? SkillEffectType.DamageDividing : SkillEffectType.DamageGrade;

		// Even split: 300 power on 3 targets gives 100 each. Callers are expected to pass at least
		// one target, since zero makes the float factor infinite. Grade: the first target (index
		// 0) takes full power, and each later target is scaled by the skill's DamageGrade value,
		// so 300 with a grade of 0.5 gives 150.
		float dividingFactor = type == SkillEffectType.DamageDividing ? (1f / totalAffectedTargetNum) : (castTargetIndex == 0 ? 1 : castSkill.finalEffectValue(SkillEffectType.DamageGrade));
		result.finalPower = skillEffectPowerForDividing * dividingFactor;

		result.Log(string.Format("[DividingDamage] {0}(SkillEffectPower) * {1}(DividingFactor) = {2}", skillEffectPowerForDividing, dividingFactor, result.finalPower));

		return result;
	}

	/// <summary>
	/// Returns the target's dodge minus the caster's accuracy plus the skill's HRUpConstUtility
	/// bonus. A more negative value means accuracy outweighs dodge.
	/// </summary>
	private static float CalculateHitRate(EffectPowerInfo result, Character caster, Skill castSkill, SkillEffectTable castSkillEffect, Character castTarget, CastPowerInfo cpInfo)
	{
		// A null caster counts as an accuracy of 1.
		float resultHR = caster != null ? caster.stats.CalculateHR(result.log) : 1;
		float hrUpConst = GetFinalEffectValue(result, castSkill, SkillEffectType.HRUpConstUtility, cpInfo);
		// The target's dodge counts as 0 when there is no target, or when the target holds an
		// EvasionHR or DodgeContinuously effect.
		float resultDGR = (castTarget == null || castTarget.effects.HasTakableEffect(SkillEffectType.EvasionHR, StatusEffectContainerType.All) || castTarget.effects.HasTakableEffect(SkillEffectType.DodgeContinuously, StatusEffectContainerType.All)) ? 0 : castTarget.stats.CalculateDGR(result.log);

		// Example: DGR 0.3, HR 0.9 and a const of 0.1 give 0.3 - 1.0 = -0.7.
		float FinalHR = resultDGR - (resultHR + hrUpConst);

		GameLogObject.Log (result.log, "[FinalHR] {0}(resultDGR) - ({1}(resultHR) + {2}(SkillEffect:HRUpConstUtility)) = {3}(FinalHR)", resultDGR, resultHR, hrUpConst, FinalHR);
		return FinalHR;
	}

	/// <summary>
	/// Adds the skill's CRUpConstUtility to the caster's critical rate, then rolls for a critical
	/// and stores the outcome in result.isCritical. Callers rely on that flag, not on the returned
	/// rate.
	/// </summary>
	private static float CalculateCriticalRate(EffectPowerInfo result, Character caster, Skill castSkill, SkillEffectTable castSkillEffect, CastPowerInfo cpInfo)
	{
		float resultCR = caster != null ? caster.stats.CalculateCR(result.log) : 1;
		float crUpConst = GetFinalEffectValue(result, castSkill, SkillEffectType.CRUpConstUtility, cpInfo);

		float FinalCR = resultCR + crUpConst;
		GameLogObject.Log (result.log, "[FinalCR] {0}(resultCR) + {1}(SkillEffect:CRUpConstUtility) = {2}(FinalCR)", resultCR, crUpConst, FinalCR);

		// A missing caster or a tutorial player never crits. DoT and HoT effects never crit
		// either; every other cast rolls against FinalCR through PassProbabilityByFSR.
		if (caster == null || caster.characterType == CharacterType.TutorialPlayer)
			result.isCritical = false;
		else
			result.isCritical = castSkillEffect.IsDot () || castSkillEffect.IsHot () ? false : PassProbabilityByFSR(FinalCR);

		GameLogObject.Log (result.log, "[CriticalHits] {0}", result.isCritical ? "Succeed" : "Failed");
		return FinalCR;
	}

	/// <summary>
	/// Critical damage multiplier: the caster's CDR plus the skill's CriticalDamageUpUtility. A
	/// null caster starts from 1.
	/// </summary>
	private static float CalculateCriticalDamageRate(EffectPowerInfo result, Character caster, Skill castSkill, CastPowerInfo cpInfo)
	{
		float resultCDR = caster != null ? caster.stats.CalculateCDR(result.log) : 1;
		float cdUpConst = GetFinalEffectValue(result, castSkill, SkillEffectType.CriticalDamageUpUtility, cpInfo);

		float FinalCDR = resultCDR + cdUpConst;
		GameLogObject.Log (result.log, "[FinalCDR] {0}(resultCDR) + {1}(SkillEffect:CriticalDamageUpUtility) = {2}(FinalCDR)", resultCDR, cdUpConst, FinalCDR);

		return FinalCDR;
	}

	/// <summary>
	/// Builds a damage multiplier that starts at 1 and adds each bonus that applies. Each term is
	/// logged only when it is nonzero. Example: 1 + 0.1 from a target-count buff + 0.2 from a skill
	/// effect gives 1.3.
	/// </summary>
	private static float CalculateDamageRate(EffectPowerInfo result, Character caster,  Skill castSkill, SkillEffectTable castSkillEffect, Character castTarget, int totalAffectedTargetNum, GameLogObject log = null)
	{
		GameLogObject.Log (log, "  <DMR (DamageRate)>");

		float addedValue = 0;
		float resultDMR = 1;

		GameLogObject.LogAppend (log, "    [DMR] 1(DefaultRate) ");

		// This buff term depends on how many targets the cast hits.
		addedValue = caster != null ? caster.effects.damageRate(totalAffectedTargetNum) : 0;
		if (addedValue != 0)
		{
			resultDMR += addedValue;
			GameLogObject.LogAppend (log, "+ {0}(Buff:DamageUpWithTargetNumBuff({1})) ", addedValue, totalAffectedTargetNum);
		}

		addedValue = caster != null ? caster.stats.GetDamageRateBonusWithMovingType(null) : 0;
		if (addedValue != 0)
		{
			resultDMR += addedValue;
			GameLogObject.LogAppend(log, "+ {0}(Buff:DamageRateUpWithMovingType) ", addedValue );
		}
		// Records only the moving-type term. It is stored even when 0, so later readers see 0 when
		// there was no bonus or no caster.
		result.movingTypeFactor = addedValue;

		// This skill term is added even without a caster, because it comes from the skill alone.
		addedValue = castSkill.damageRate(totalAffectedTargetNum);
		if (addedValue != 0)
		{
			resultDMR += addedValue;
			GameLogObject.LogAppend (log, "+ {0}(SkillEffect:DamageUpWithTargetNum({1})) ", addedValue, totalAffectedTargetNum);
		}

		// The potential bonuses below read both caster and target, so without either the rate
		// stops at the caster and skill terms.
		if (caster == null || castTarget == null)
		{
			GameLogObject.Log (log, "= {0}(resultDMR)", resultDMR);
			return resultDMR;
		}

		float itemPotentialFigure = 0.0f;
		// Monsters get either boss or normal-mob bonuses, never both, chosen by whether the boss
		// field equals 100. Player and other targets skip this block.
		if (castTarget.characterType == CharacterType.Monster)
		{
			CreatureDataContainer monsterContainer = castTarget.data as CreatureDataContainer;
			MonsterData monsterData = monsterContainer.mdata;
			// Account potential and equipment potential both stack, and each is added only when it
			// is positive.
			if (monsterData.boss == 100)
			{
				itemPotentialFigure = caster.data.GetPotentialValue(PotentialType.DMRRateUpToBoss);		// 보스에 가하는 데미지량 증가 아이템 포텐셜.
				if (itemPotentialFigure > 0.0f)
				{
					resultDMR += itemPotentialFigure;
					GameLogObject.LogAppend(log, "+ {0}(Pt:DMRRateUpToBoss) ", itemPotentialFigure);
				}

				itemPotentialFigure = caster.data.GetEquipmentPotentialValue(PotentialType.DMRRateUpToBoss);
				if (itemPotentialFigure > 0.0f)
				{
					resultDMR += itemPotentialFigure;
					GameLogObject.LogAppend(log, "+ {0}(EquipPt:DMRRateUpToBoss) ", itemPotentialFigure);
				}
			}
			else
			{
				itemPotentialFigure = caster.data.GetPotentialValue(PotentialType.DMRRateUpToNormalMob);	// 일반적에 가하는 데미지량 증가 아이템 포텐셜.
				if (itemPotentialFigure > 0.0f)
				{
					resultDMR += itemPotentialFigure;
					GameLogObject.LogAppend(log, "+ {0}(Pt:DMRRateUpToNormalMob) ", itemPotentialFigure);
				}

				itemPotentialFigure = caster.data.GetEquipmentPotentialValue(PotentialType.DMRRateUpToNormalMob);
				if (itemPotentialFigure > 0.0f)
				{
					resultDMR += itemPotentialFigure;
					GameLogObject.LogAppend(log, "+ {0}(EquipPt:DMRRateUpToNormalMob) ", itemPotentialFigure);
				}
			}
		}

		// The event-dungeon bonus depends only on the current region, so it applies to every
		// target type.
		if (DungeonManager.instance.IsPotentialBonusDamageRegion())
		{
			itemPotentialFigure = caster.data.GetPotentialValue(PotentialType.DMRRateUpInEventDungeon);		// 이벤트 던전에서 가하는 데미지량 증가 아이템 포텐셜.
			if (itemPotentialFigure > 0.0f)
			{
				resultDMR += itemPotentialFigure;
				GameLogObject.LogAppend(log, "+ {0}(Pt:DMRRateUpInEventDungeon) ", itemPotentialFigure);
			}

			itemPotentialFigure = caster.data.GetEquipmentPotentialValue(PotentialType.DMRRateUpInEventDungeon);
			if (itemPotentialFigure > 0.0f)
			{
				resultDMR += itemPotentialFigure;
				GameLogObject.LogAppend(log, "+ {0}(EquipPt:DMRRateUpInEventDungeon) ", itemPotentialFigure);
			}
		}


		GameLogObject.Log (log, "= {0}(resultDMR)", resultDMR);

		return resultDMR;
	}

	/// <summary>
	/// Mastery is the lower bound of the random damage range, as a fraction of the maximum. A null
	/// caster gives 1, which removes the randomness.
	/// </summary>
	private static float CalculateMastery(EffectPowerInfo result, Character caster)
	{
		return caster != null ? caster.stats.CalculateMastery(result.log) : 1;
	}

	/// <summary>
	/// Returns the job wheel multiplier: the base value for the target's job, plus JobFactorUp
	/// buffs, plus the lord mastery bonus. The log line goes out through jobFactorLog, which is
	/// empty on the early returns.
	/// </summary>
	private static float CalculateJobFactor(Character caster, Character castTarget, out string jobFactorLog)
	{
		if (caster == null)
		{
			jobFactorLog = string.Empty;
			return 1;
		}

        
        // The wheel table is indexed by job value minus one, so a job enum value of 1 reads entry
        // 0.
        var selfJobWhell = CreatureTypeManager.GetDataAtIndex((byte)caster.data.jobType - 1);
        if (selfJobWhell == null)
        {
            jobFactorLog = string.Empty;
            // With no wheel entry, the base is 1 and only the lord mastery bonus is added. Buffs
            // are not counted in this case.
            return 1 + CalculateDamageMasteryBonus(caster);
        }
        
		//바퀴성 가위바위보의 기본 보정.
		float jobFactor = 1;
		// The base factor depends on the target's job. A target whose job is none of the three
		// keeps 1. castTarget must be non-null here. Example: a base of 1.2 + 0.1 in buffs + 0.05
		// mastery gives 1.35.
		if (castTarget.data.jobType == JobType.Rock)		jobFactor = selfJobWhell.meleeAttack;
		else if (castTarget.data.jobType == JobType.Scissors)	jobFactor = selfJobWhell.rangeAttack;
		else if (castTarget.data.jobType == JobType.Paper)		jobFactor = selfJobWhell.magicAttack;
		float bonusJobFactor = caster.effects.GetSumOfAllTakableEffectValues(SkillEffectType.JobFactorUp, StatusEffectContainerType.All);
        var lordMasteryFactor = CalculateDamageMasteryBonus(caster);
        float finalJobFactor = jobFactor + bonusJobFactor + lordMasteryFactor;

        jobFactorLog = string.Format("[FinalJF] {0}(jobFactor) + {1}(jobFactorBonus) + {2}(lordJobFactorBonus) = {3}(finalJF)", jobFactor.ToString(), bonusJobFactor.ToString(), lordMasteryFactor.ToString(), finalJobFactor.ToString());

		return finalJobFactor;
	}

    /// <summary>
    /// Looks up the lord data that fits the caster and returns the mastery bonus for the caster's
    /// own job. Missing lord data or any other job gives 0.
    /// </summary>
    static float CalculateDamageMasteryBonus(Character caster)
    {
        var lordData = instance.GetProperLordData(caster.data);
        if (lordData == null)
            return 0f;

        switch (caster.data.jobType)
        {
            case JobType.Rock: return lordData.lordMasteryPower.rockBonus;
            case JobType.Scissors: return lordData.lordMasteryPower.scissorBonus;
            case JobType.Paper: return lordData.lordMasteryPower.paperBonus;
            default: return 0f;
        }
    }

	/// <summary>
	/// Only the sign of the tile height difference matters. For example, a caster at indexY 3
	/// hitting a target at indexY 1 gives 1.2, and any lower caster gives 0.8.
	/// </summary>
	private static float CalculateHeightFactor(GameMapTile casterTile, Character castTarget)
	{
		int yDiff = casterTile.indexY - castTarget.assets.tile.indexY;
		if (yDiff == 0)	return 1;				// 타격대상과 같은 지형에 존재하는 경우.
		if (yDiff > 0)	return 1.2f;			// 타격대상보다 높은 지형에 존재하는 경우.
		return 0.8f;							// 타격대상보다 낮은 지형에 존재하는 경우.
	}

	/// <summary>
	/// Back or side attack bonus, applied only when the caster is a player. Every other caster gets
	/// 1.
	/// </summary>
	private static float CalculateDirectionFactor(Character caster, Character castTarget)
	{
		if (caster == null || caster.characterType != CharacterType.Player)	return 1;

		// Points from the target toward the caster. An angle of 0 means the caster stands straight
		// in front of the target.
		Vector3 p2t = (caster.transform.position - castTarget.transform.position).normalized;
		float angleBetween = Vector3.Angle(castTarget.transform.forward, p2t);	// 타겟의 정면벡타와 타겟 -> 시전자 의 방향벡타간의 각도를 계산.

		// At 80 degrees or more the caster is at the target's side or rear. The bonus is then the
		// game's base direction factor plus DirectionFactorUp buffs.
		if (angleBetween >= 80f)
			return GameDefs.BonusDirectionFactor + caster.effects.GetSumOfAllTakableEffectValues(SkillEffectType.DirectionFactorUp, StatusEffectContainerType.All);
		else
			return 1;
	}

	/// <summary>
	/// Turns the incoming result.finalPower into the power for one target. Caster-side steps come
	/// first and produce castOnlyPower. Target-side factors are applied only for damage skills.
	/// </summary>
	private static EffectPowerInfo CalculateCastPowerForOne(
		EffectPowerInfo result,
		Character caster,
		GameMapTile casterTile,
		Skill castSkill,
		SkillEffectTable castSkillEffect,
		Character castTarget,
		int totalAffectedTargetNum,
		SkillAttackType attackType,
		bool isIntimacyCoop,
		CastPowerInfo cpInfo)
	{
		float prevPower = result.finalPower;
		// The critical roll must come first, because it decides whether the incoming power is
		// multiplied before the damage rate is applied.
		CalculateCriticalRate(result, caster, castSkill, castSkillEffect, cpInfo);
		if (result.isCritical)
		{
			float criticalDamageRate = CalculateCriticalDamageRate(result, caster, castSkill, cpInfo);
			prevPower = result.finalPower * criticalDamageRate;
			result.Log("[FinalAP] {0}(finalAP) * {1}(criticalDamageRate) = {2}(finalAP)", result.finalPower, criticalDamageRate, prevPower);
		}

		float finalDMR = CalculateDamageRate(result, caster, castSkill, castSkillEffect, castTarget, totalAffectedTargetNum, result.log);
		float finalMastery = CalculateMastery(result, caster);

		// Example: power 100, DMR 1.3 and mastery 0.8 give a maximum of 130 and a minimum of 104.
		// The roll picks a value between them.
		float maxCastDamage = prevPower * finalDMR;
        float minCastDamage =  maxCastDamage * finalMastery;
        float randomCastDamage = RandomRangeByFSR(minCastDamage, maxCastDamage);


		// Flat bonuses are added after the roll, and rate bonuses then scale the sum. This line
		// reads caster.effects directly, so caster must be non-null by this point.
		float castBonusAdding = GetFinalEffectValue(result, castSkill, SkillEffectType.FinalDamageUp, cpInfo) + caster.effects.GetSumOfAllTakableEffectValues(SkillEffectType.FinalDamageUpBuff, StatusEffectContainerType.All);
		float castBonusRate = 1 + GetFinalEffectValue(result, castSkill, SkillEffectType.FinalDamageUpByRate, cpInfo) + caster.effects.GetSumOfAllTakableEffectValues(SkillEffectType.FinalDamageUpByRateBuff, StatusEffectContainerType.All);
		result.finalPower = (randomCastDamage + castBonusAdding) * castBonusRate;

		result.Log("[MinCastDamage] {0}(finalAP) * {1}(resultDMR) * {2}(resultMastery) = {3}(minCastDamage)",     prevPower, finalDMR, finalMastery, minCastDamage);
		result.Log("[MaxCastDamage] {0}(finalAP) * {1}(resultDMR) = {2}(maxCastDamage)",                         prevPower, finalDMR, maxCastDamage);
		result.Log("[RandomCastDamage] Random({0}(minCastDamage), {1}(maxCastDamage)) = {2}(randomCastDamage)",  minCastDamage, maxCastDamage, randomCastDamage);
		result.Log("[FinalCastDamage] ({0}(randomCastDamage) + {1}(CDBC)) * {2}(CDBR) = {3}(finalCastDamage)",   randomCastDamage, castBonusAdding, castBonusRate, result.finalPower);

		// Saves the power before any target-side factor, the same form of value that
		// CalculateDamage takes as castOnlyPower.
		result.castOnlyPower = result.finalPower;

		if (IsDamageSkill(caster, castSkill, castSkillEffect, castTarget))
		{
			string jobFactorLog;
			result.jobFactor = CalculateJobFactor(caster, castTarget, out jobFactorLog);
			result.Log(jobFactorLog);
			result.heightFactor = CalculateHeightFactor(casterTile, castTarget);
			result.directionFactor = CalculateDirectionFactor(caster, castTarget);

			// 블락 관통
			float ignoreDefenceRate = caster.effects.GetSumOfAllTakableEffectValues(SkillEffectType.IgnoreDefenceRateBuff, StatusEffectContainerType.All);
			// Defence penetration sums the caster's buffs and the skill's IgnoreDefenceRate
			// effect. The sum is passed to the target's DR calculation.
			ignoreDefenceRate += GetFinalEffectValue(result, castSkill, SkillEffectType.IgnoreDefenceRate, cpInfo);
			// The target's reduced defence becomes a damage multiplier. For example, a DR of 0.25
			// leaves 0.75 of the damage.
			float targetDR = 1 - castTarget.stats.CalculateDR(ignoreDefenceRate, result.log);

			result.finalPower = result.finalPower * result.jobFactor * result.heightFactor * result.directionFactor * targetDR;

			result.Log(string.Format("[FinalCastDamage] {0}(finalCastDamage) * {1}(jobFactor) * {2}(heightFactor) * {3}(directionFactor) * {4}(targetDR) = {5}(finalCastDamage)",
				result.prevPower, result.jobFactor, result.heightFactor, result.directionFactor, targetDR, result.finalPower));

			// Weakness applies only when the sum is nonzero, as 1 + sum. For example, 0.2
			// multiplies the damage by 1.2.
			float weaknessBuff = castTarget.effects.GetSumOfAllTakableEffectValues(SkillEffectType.Weakness, StatusEffectContainerType.All);
			if (weaknessBuff != 0)
			{
				weaknessBuff = 1 + weaknessBuff;
				result.finalPower = result.finalPower * weaknessBuff;
				result.Log(string.Format("[FinalCastDamage] {0}(finalCastDamage) * {1}(SkillEffect:Weakness) = {2}(finalCastDamage)", result.prevPower, weaknessBuff, result.finalPower));
			}

			// Co-op attacks scale by (grade offense factor + intimacy bonus) × co-op damage rate.
			// For example, 1.1 + 0.1 at a rate of 1 gives ×1.2.
			if (attackType == SkillAttackType.CoOperative)
			{
				float cooperationOffenseFactor = CooperationGradeManager.GetOffenseFactor(caster, caster.data.coopPlayGrade);
				float cooperationOffenseIntimacyBonusFactor = (isIntimacyCoop) ? GameDefs.CoopOffenseIntimacyBonusFactor : 0;
				float coopDamageRate = GetCoopDamageRate();				
				result.finalPower = result.finalPower * ((cooperationOffenseFactor + cooperationOffenseIntimacyBonusFactor) * coopDamageRate);

				result.Log(string.Format("[FinalCastDamage] {0}(finalCastDamage) * (({1}(coopOffenseFactor) + {2}(coopOffenseIntimacyFactor)) * {3}(coopDamageRate)) = {4}(finalCastDamage)",
					result.prevPower, cooperationOffenseFactor, cooperationOffenseIntimacyBonusFactor, coopDamageRate, result.finalPower));

				// castOnlyPower also takes the co-op scaling, but none of the job, height,
				// direction, defence or weakness factors.
				result.castOnlyPower = result.castOnlyPower * ((cooperationOffenseFactor + cooperationOffenseIntimacyBonusFactor) * coopDamageRate);
			}
		}
		return result;
	}

	/// <summary>
	/// Applies the target-side chain to a stored castOnlyPower with no random roll and no critical.
	/// It also skips the co-op step. It needs non-null caster, tile and target.
	/// </summary>
	public static float CalculateDamage(Character caster, GameMapTile casterTile, Skill castSkill, Character castTarget, float castOnlyPower)
	{
		string jobFactorLog;
		float jobFactor = CalculateJobFactor(caster, castTarget, out jobFactorLog);
		float heightFactor = CalculateHeightFactor(casterTile, castTarget);
		float directionFactor = CalculateDirectionFactor(caster, castTarget);

		float ignoreDefenceRate = caster.effects.GetSumOfAllTakableEffectValues(SkillEffectType.IgnoreDefenceRateBuff, StatusEffectContainerType.All);
		// Every non-null effect entry of type IgnoreDefenceRate adds the skill's final
		// IgnoreDefenceRate value. This path does not check cpInfo for failed effects.
		for (int i = 0; i < castSkill.effectData.Length; i++)
		{
			if (castSkill.effectData[i] != null && castSkill.effectData[i].IsEqual(SkillEffectType.IgnoreDefenceRate))
			{
				ignoreDefenceRate += castSkill.finalEffectValue(SkillEffectType.IgnoreDefenceRate);
			}
		}

		// A local log is used only to feed CalculateDR and the message below, and it is not
		// returned.
		GameLogObject _log = new GameLogObject();

		float targetDR = 1 - castTarget.stats.CalculateDR(ignoreDefenceRate, _log);

		float castSkillPower = castOnlyPower * jobFactor * heightFactor * directionFactor * targetDR;

		_log.Log(string.Format("[FinalCastDamage] {0}(castOnlyPower) * {1}(jobFactor) * {2}(heightFactor) * {3}(directionFactor) * {4}(targetDR) = {5}(finalCastDamage)",
			castOnlyPower, jobFactor, heightFactor, directionFactor, targetDR, castSkillPower));

		float weaknessBuff = castTarget.effects.GetSumOfAllTakableEffectValues(SkillEffectType.Weakness, StatusEffectContainerType.All);
		if (weaknessBuff != 0)
		{
			weaknessBuff = 1 + weaknessBuff;
			castSkillPower = castSkillPower * weaknessBuff;
		}

		return castSkillPower;
	}

	/// <summary>
	/// Sums the target's damage-taken modifiers, starting from 0. The critical flag picks the
	/// critical or the normal-hit variant, while the all-hit modifier always applies.
	/// </summary>
	static float CalculateDamageTakenBonusRate(Character castTarget, bool isCriticalHit, GameLogObject log)
	{
		GameLogObject.Log( log, "  <DTBR (DamageTakenBonusRate)>");

		float addedValue = 0;
		float resultDTBR = 0;

		GameLogObject.LogAppend (log, "    [DTBR] 0(DefaultRate) ");

		// A target without an effects container gets 0.
		if (castTarget.effects != null)
		{
			SkillEffectType type;
			if(isCriticalHit)
				type = SkillEffectType.CriticalHitDamageTakenUpRate;
			else
				type = SkillEffectType.NormalHitDamageTakenUpRate;
			addedValue = castTarget.effects.GetSumOfAllTakableEffectValues(type, StatusEffectContainerType.All);
			if (addedValue != 0)
			{
				resultDTBR += addedValue;
				GameLogObject.LogAppend (log, "+ {0}(Debuff:{1}) ", addedValue, type);
			}
			if(isCriticalHit)
				type = SkillEffectType.CriticalHitDamageTakenDownRate;
			else
				type = SkillEffectType.NormalHitDamageTakenDownRate;
			// The down-rate values are added like the up-rate values, so any reduction must come
			// from their own sign in the data.
			addedValue = castTarget.effects.GetSumOfAllTakableEffectValues(type, StatusEffectContainerType.All);
			if (addedValue != 0)
			{
				resultDTBR += addedValue;
				GameLogObject.LogAppend (log, "+ {0}(Buff:{1}) ", addedValue, type);
			}
			type = SkillEffectType.AllHitDamageTakenDownRate;
			addedValue = castTarget.effects.GetSumOfAllTakableEffectValues(type, StatusEffectContainerType.All);
			if (addedValue != 0)
			{
				resultDTBR += addedValue;
				GameLogObject.LogAppend (log, "+ {0}(Buff:{1}) ", addedValue, type);
			}
		}

		GameLogObject.Log (log, "= {0}(resultDTBR)", resultDTBR);

		return resultDTBR;
	}

	/// <summary>
	/// Returns the skill's final value for the effect type only when an entry for that type is in
	/// the cast info and did not fail. Otherwise it returns 0, so effects that failed for this cast
	/// add nothing.
	/// </summary>
	public static float GetFinalEffectValue(EffectPowerInfo result, Skill castSkill, SkillEffectType skillEffectType, CastPowerInfo cpInfo)
	{
		for (int i = 0; i < cpInfo.epInfos.Count; ++i)
		{
			int index = cpInfo.epInfos[i].index;
			// Each entry's index points into castSkill.effectData, so it must be a valid position
			// in that array. The first matching entry ends the search, and the value comes from
			// the skill by type, not from that single entry.
			if ( !cpInfo.epInfos[i].isFailed && castSkill.effectData[index].IsEqual(skillEffectType))
			{
				return castSkill.finalEffectValue(skillEffectType);
			}
		}
		return 0;
	}
}
