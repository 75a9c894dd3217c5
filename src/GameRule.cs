/*
 * Holds the scene-wide battle tuning values (action, turn, camp and round delays, per-tile move
 * time, camera zoom and shake settings) and the static rules that turn a skill cast into
 * per-target, per-effect power results. The component is reached through a lazily found singleton,
 * and several static getters read its serialized fields through it, so a GameRule must exist in
 * the scene before they run. CalculateCastPower drives the combat path: it collects targets, rolls
 * hit, immunity, resistance and sudden-death chances with PassProbabilityByFSR, and builds one
 * CastPowerInfo per target from EffectPowerInfo entries. Shared static state includes the seeded
 * random generator and the start-time fields.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class GameRule : MonoBehaviour {
	#region Inner Member Variables
	[SerializeField] float _actionChangingDelay;
	[SerializeField] float _turnChangingDelay;
	[SerializeField] float _campChangingDelay;
	[SerializeField] float _roundChangingDelay;
	/// <summary>
	/// Extra seconds added on top of the stored turn delay whenever actualTurnChangingDelay is
	/// read; it is not serialized and starts at zero.
	/// </summary>
	float _coocooBoxTurnChangingAdditionalTime = 0.0f;
	
	[SerializeField] private float _movingTimePerTile = 0.07f;
	
	// 적용중인 max turnChangingDelay 값
	private float _actualTurnChangingDelay = 0f;
	
	// 디버그용 스테이터스 출력 여부
	private bool _showDevelopeMenu = false;
	
	// 처음 어플이 시작한 주기의 시간
	public static double startSecond = 0;
	private static double _totalSecond = 0;
	
	// 스킬 스크립트 랜덤 함수
	private static int _fixedSeed;
	/// <summary>
	/// Shared generator for skill script randomness; it is rebuilt every time fixedSeed is
	/// assigned, so assigning the same seed again restarts the same sequence.
	/// </summary>
	private static System.Random _fixedSeedRandom;
	
	// 확장 슬롯이 열리는 원정 레벨
	int _expedtionLevelForSecondOpenSlot = -1;
	/// <summary>
	/// Both start at -1, and BuildExpeditionSlotLevel treats any value of zero or less as not yet
	/// found.
	/// </summary>
	int _expedtionLevelForThirdOpenSlot = -1;
	
	private long localInstanceID = long.MinValue;
	
	#endregion
	
	#region Interpolation Members
		#region Action Delay
		public float actionChangingDelay { get { return _actionChangingDelay; } }
		public float turnChangingDelay { get { return _turnChangingDelay; } }
		public float campChangingDelay { get { return _campChangingDelay; } }
		public float roundChangingDelay { get { return _roundChangingDelay; } }
		public float coocooBoxTurnChangingAdditionalTime { get { return _coocooBoxTurnChangingAdditionalTime; } set{ _coocooBoxTurnChangingAdditionalTime = value; } }
		#endregion
		public float movingTimePerTile { get { return _movingTimePerTile; } }
		
		// 적용중인 max turnChangingDelay 값
		public float actualTurnChangingDelay {
			// Reading returns the stored base plus the coocoo box extra time, while writing stores
			// only the base; e.g. setting 1.0 with an extra 0.5 reads back as 1.5.
			get {return _actualTurnChangingDelay + coocooBoxTurnChangingAdditionalTime; }
			set {_actualTurnChangingDelay = value;}
		}
		
		// 디버그용 스테이터스 출력 여부
		public bool showDevelopeMenu {
			get {return _showDevelopeMenu;}
			set {_showDevelopeMenu = value;}
		}
		public int expedtionLevelForSecondOpenSlot {
			get {
				// When the cached level is reported invalid, the whole table is scanned again; if
				// no row has slot 2 the field stays at -1, so every read that finds it invalid
				// scans again.
				if(Global.IsInvalidValue(_expedtionLevelForSecondOpenSlot)) {
					BuildExpeditionSlotLevel();
				}
				return _expedtionLevelForSecondOpenSlot;
			}
		}
		public int expedtionLevelForThirdOpenSlot {
			get {
				// Same lazy lookup as the second slot; one scan fills both fields, so whichever
				// getter runs first also fills the other when the table has a matching row.
				if(Global.IsInvalidValue(_expedtionLevelForThirdOpenSlot)) {
					BuildExpeditionSlotLevel();
				}
				return _expedtionLevelForThirdOpenSlot;
			}
		}
		
		public static double totalSecond { get { return _totalSecond; } }
		
		// 스킬 스크립트 랜덤 함수
		public static int fixedSeed {
			get { return _fixedSeed;}
			set {
				_fixedSeed = value;
				// Assigning the seed always builds a new System.Random, so the sequence restarts
				// from that seed's first value.
				_fixedSeedRandom = new System.Random(_fixedSeed);
			}
		}
		public static System.Random fixedSeedRandom {
			get {
				// On first use with no seed assigned, the current Environment.TickCount becomes
				// the seed, so that sequence differs between runs; assign fixedSeed first when
				// repeatable rolls are needed.
				if(_fixedSeedRandom == null)
					fixedSeed = Environment.TickCount;
				return _fixedSeedRandom;
			}
		}
		#endregion
	
	/// <summary>
	/// Scans every expedition level row and keeps, for slots 2 and 3, the level of the first row
	/// that leaves a positive value; a row whose level is zero or negative leaves its field open
	/// for a later row, and a field already holding a positive level is not overwritten.
	/// </summary>
	private void BuildExpeditionSlotLevel() {
		foreach (ExpeditionLevelTable data in ExpeditionLevelTableManager.instance.data) {
			if(_expedtionLevelForSecondOpenSlot <= 0 && data.slot == 2) {
				_expedtionLevelForSecondOpenSlot = data.expeditionLevel;
			}
			else if(_expedtionLevelForThirdOpenSlot <= 0 && data.slot == 3) {
				_expedtionLevelForThirdOpenSlot = data.expeditionLevel;
			}
		}
	}
	
	#region Camera
	
	/// <summary>
	/// Both bounds start at -1 and clamp viewSizeOfGameCamera whenever it is assigned, so they need
	/// real values before that setter is used.
	/// </summary>
	[SerializeField] float _maxZoomInCommonSize = -1.0f;
	[SerializeField] float _maxZoomOutCommonSize = -1.0f;
	
	[SerializeField] float _viewSizeOfGameCamera = 1.4f;
	
	// 카메라 흔들림 (tag, counter, skill)
	[SerializeField] Vector3[] _cameraShakeAmount = new Vector3[] { new Vector3(12.0f, 10.0f, 0.0f), new Vector3(40.0f, 35.0f, 0.0f), new Vector3(20.0f, 15.0f, 0.0f), new Vector3(40.0f, 35.0f, 0.0f) };
	/// <summary>
	/// Shake amounts and times are parallel arrays of four entries each; an index valid for one
	/// should also be valid for the other when either is edited in the inspector.
	/// </summary>
	[SerializeField] float[] _cameraShakeTime = new float[] { 0.09f, 0.15f, 0.1f, 0.3f };
	
	// 카메라 크리티컬 연출
	public float criticalZoonInTime				=	0.05f;
	public float criticalZoonOutTime			=	0.1f;
	public float criticalZoonInMultiple			=	3;
	public float criticalTimeScale				=	0.01f;
	public float criticalTimeKeepTime			=	0.005f;
	public int criticalLongDistance				=	3;
	
	[SerializeField] Vector3 _deathShakeAmount = new Vector3(10.0f, 0.0f, 0.0f);
		
	// 구조정보 목록
	[SerializeField] List<CameraZoomInfo> _cameraTagZoom;
	[SerializeField] List<CameraZoomInfo> _cameraCounterAttackZoom;
	[SerializeField] List<SkillCameraZoomInfo> _cameraSkillZoom;

	#endregion
	
	#region Camera Interpolation
		#region Camera Zoom
		/// <summary>
		/// 줌인 범위 설정
		/// </summary>
		public float maxZoomInCommonSize {
			set{
				_maxZoomInCommonSize = value;
			}
			get{
				return _maxZoomInCommonSize;
			}
		}
		
		/// <summary>
		/// Static shortcut through the singleton that returns the serialized field directly; it
		/// throws a NullReferenceException when no GameRule is in the scene.
		/// </summary>
		public static float MaxZoomInCommonSize {
			get {
				return instance._maxZoomInCommonSize;
			}
		}
		
		/// <summary>
		/// 줌아웃 범위 설정
		/// </summary>
		public float maxZoomOutCommonSize {
			set{
				_maxZoomOutCommonSize = value;
			}
			get{
				return _maxZoomOutCommonSize;
			}
		}
		
		public static float MaxZoomOutCommonSize {
			get {
				return instance._maxZoomOutCommonSize;
			}
		}
	
		#endregion
	
		#region Var & Shake
		public float viewSizeOfGameCamera {
			get { return _viewSizeOfGameCamera; } 
			// Assigned values are clamped with max zoom-out as the lower argument and max zoom-in
			// as the upper, the same (min, value, max) order UtilFunc.MinMax gets for damage
			// below; the getter returns the stored value as is.
			set { _viewSizeOfGameCamera = UtilFunc.MinMax<float>(maxZoomOutCommonSize, value, maxZoomInCommonSize); } 
		}
		
		public Vector3[] cameraShakeAmount { get {return _cameraShakeAmount; } set { _cameraShakeAmount = value; } }
		public float[] cameraShakeTime { get { return _cameraShakeTime; } set { _cameraShakeTime = value; } }
		public static Vector3 deathShakeAmount { get { return instance._deathShakeAmount;} }
		#endregion
	
		#region Config
		public List<CameraZoomInfo> cameraTagZoom {
			get { return _cameraTagZoom; }
		}
		public List<CameraZoomInfo> cameraCounterAttackZoom {
			get { return _cameraCounterAttackZoom; }
		}
		public List<SkillCameraZoomInfo> cameraSkillZoom {
			get { return _cameraSkillZoom; }
		}
		#endregion	
	#endregion
	
	public int[] MaxFrameRate = {15, 30, 60};
		
	// ParticleEmitter 최대갯수 제한 값
	public int MaxParticlForNormalGraphicsLevel = 10;
	
	// 길드결전 소환 얼럿 박스가 나타나는 시간
	public float GuildRaidSpawnAlramBoxOpenTime = 2f;
	
	// Singleton Instance GameRule
	static GameRule _instance;
	/// <summary>
	/// Found with FindObjectOfType on first access and cached; Unity's null check on a destroyed
	/// object makes the next access search the scene again, and the result is null when no GameRule
	/// exists.
	/// </summary>
	public static GameRule instance {
		get {
			if(_instance == null) {
				_instance = FindObjectOfType(typeof(GameRule)) as GameRule;
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// 데미지 스킬, Dot 스킬 여부
	/// </summary>
	static bool IsDamageSkill(Character caster, Skill castSkill, SkillEffectTable castSkillEffect, Character castTarget) {
		// True for effects that deal direct damage to castTarget or that are damage-over-time; the
		// caster is passed into the direct-damage test.
		return castSkillEffect.IsDirectDamageSkill(caster, castTarget) || castSkillEffect.IsDot();
	}
	
	#region GameRule Method
	
		#region AttackAdvantage
	/// <summary>
	/// 직업 유리 판단
	/// </summary>
	/// <returns>The job advantage.</returns>
	/// <param name="caster">Caster.</param>
	/// <param name="castTarget">Cast target.</param>
	//===========================================
	// caster	castTarget		리턴값
	// ============================================
	// Rock		Scissors		유리
	// Rock		Rock			none
	// Rock		Paper			불리
	
	// Paper	Unit.Rock		유리
	// Paper	Paper			none
	// Paper	Scissors		불리
	
	// Scissors	Paper			유리
	// Scissors	Scissors		none
	// Scissors	Rock			불리 
	// ============================================
	
	public static BattleAdvantageType CompareJobAdvantage(Character caster, Character castTarget) {
		bool isAdvantage;
		
		// Only Advantage or Normal come back, so a losing match and an equal match both give
		// Normal; any caster job other than Rock or Scissors is checked as Paper, e.g. a Paper
		// caster against a Rock target gives Advantage.
		if( caster.data.jobType == JobType.Rock) {
			isAdvantage = castTarget.data.jobType == JobType.Scissors ? true : false;
		}
		else if( caster.data.jobType == JobType.Scissors) {
			isAdvantage = castTarget.data.jobType == JobType.Paper ? true : false;
		}
		else {
			isAdvantage = castTarget.data.jobType == JobType.Rock ? true : false;
		}
		
		return isAdvantage == true ? BattleAdvantageType.Advantage : BattleAdvantageType.Normal;
	}
	
	
	/// <summary>
	/// 이동타입 유리 판단
	/// </summary>
	/// <returns>The moving type advantage.</returns>
	/// <param name="caster">Caster.</param>
	public static BattleAdvantageType CompareMovingTypeAdvantage(Character caster) {
		// A missing caster, or a caster without a tile, counts as Normal before the moving-type
		// bonus check runs.
		if(caster == null) return BattleAdvantageType.Normal;
		
		GameMapTile tile = caster.assets.tile;
		if(tile == null) return BattleAdvantageType.Normal;
		
		bool isAdvantage = CanMovingTypeForDamageRateBonus(caster);
		
		return isAdvantage == true ? BattleAdvantageType.Advantage : BattleAdvantageType.Normal;
	}
	
	// 방향 유/불리
	public static BattleAdvantageType CompareAttackDirectionAdvantage(Character caster, Character castTarget) {
		// Advantage needs the direction factor strictly above 1, e.g. 1.2 gives Advantage while
		// exactly 1.0 or anything lower gives Normal.
		return CalculateDirectionFactor(caster, castTarget) > 1f ? BattleAdvantageType.Advantage : BattleAdvantageType.Normal;
	}
	
	/// <summary>
	/// 합공 여부
	/// </summary>
	/// <returns>The coop play advantage.</returns>
	/// <param name="caster">Caster.</param>
	/// <param name="castTarget">Cast target.</param>
	public static BattleAdvantageType CompareCoopPlayAdvantage(Character caster, Character castTarget) {
		if(caster == null) return BattleAdvantageType.Normal;
		
		// The caster's camp decides whether a cooperative attack is possible against this target;
		// only a null caster short-circuits to Normal.
		bool canCoop = caster.camp.CanCoopPlayInCamp(caster, castTarget);
		
		return canCoop == true ? BattleAdvantageType.Advantage : BattleAdvantageType.Normal;
	}
	
	// Swap, Exchange와 함께 사용 가능한 비친밀도 합공 스킬 여부
	public bool IsCastableSkillWithCoopPlay(Skill skill) {
		// A null skill counts as castable; only a skill carrying the swap-position effect or
		// either hostage effect is refused.
		if(skill != null) {
			if(skill.HasEffect(SkillEffectType.SwapPosition) || 
					skill.HasEffect(SkillEffectType.Hostage) || 
					skill.HasEffect(SkillEffectType.Hostaged))
				return false;
		}
		
		return true;
	}
	#endregion
	
	/// <summary>
	/// owner 기준, target과 비교
	/// </summary>
	/// <param name="owner">Owner.</param>
	/// <param name="target">Target.</param>
	public static CompareJobType ComparePropertyType(Character owner, Character target) {
		JobType ownerJob = owner.data.jobType;
		JobType targetJob = target.data.jobType;

		// Paper beats Rock, Scissors beats Paper and Rock beats Scissors; the reverse pairs lose,
		// and same jobs or any job outside those three fall through to Equal.
		if((ownerJob == JobType.Paper && targetJob == JobType.Rock) || 
		   (ownerJob == JobType.Scissors && targetJob == JobType.Paper) || 
		   (ownerJob == JobType.Rock && targetJob == JobType.Scissors) ) { // 우세
			return CompareJobType.Win;
		}
		else if((ownerJob == JobType.Paper && targetJob == JobType.Scissors) || 
		        (ownerJob == JobType.Scissors && targetJob == JobType.Rock) ||
		        (ownerJob == JobType.Rock && targetJob == JobType.Paper)) { // 열세
			return CompareJobType.Lose;
		}
		else { // 평등
			return CompareJobType.Equal;
		}
	}
	
	/// <summary>
	/// 직업에 의한 데미지 보정률
	/// </summary>
	/// <param name="lhsType">Lhs type.</param>
	/// <param name="rhsType">Rhs type.</param>
	public static CompareJobType CompareSuperiorType(JobType lhsType, JobType rhsType) {
		// Same cycle as ComparePropertyType but on raw job types, so it works without Character
		// instances.
		if((lhsType == JobType.Paper && rhsType == JobType.Rock) || 
		   (lhsType == JobType.Scissors && rhsType == JobType.Paper) || 
		   (lhsType == JobType.Rock && rhsType == JobType.Scissors) ) { // 우세
			return CompareJobType.Win;
		}
		else if((lhsType == JobType.Paper && rhsType == JobType.Scissors) || 
		        (lhsType == JobType.Scissors && rhsType == JobType.Rock) ||
		        (lhsType == JobType.Rock && rhsType == JobType.Paper)) { // 열세
			return CompareJobType.Lose;
		}
		else { // 평등
			return CompareJobType.Equal;
		}
	}
	
	/// <summary>
	/// Returns one CastPowerInfo per surviving target, each holding EffectPowerInfo entries for the
	/// skill's effects that passed filtering; the list is empty when no target survives.
	/// isIntimacyCoop is only handed on to CalculateCastPowerForOne.
	/// </summary>
	public static List<CastPowerInfo> CalculateCastPower(Character caster, GameMapTile casterTile, Skill castSkill, Character castTarget, 
		SkillAttackType attackType, bool isIntimacyCoop = false, bool ignoreDeadTarget = false) {
		
		List<CastPowerInfo> castPowers = new List<CastPowerInfo>();
		
		// Targets come from the skill range around casterTile rather than from wherever the caster
		// currently stands.
		List<Character> castTargets = AIManager.instance.FindMembersInSkillEffectRange(caster, casterTile, castSkill, castTarget, true, true);
		
		// A caster the skill can affect is added once, so self effects get an entry even when the
		// range search left the caster out.
		if(castSkill.CouldCasterBeAffectableTargetByEffect(caster) && !castTargets.Contains(caster)){
			castTargets.Add(caster);
		}
		
		if(ignoreDeadTarget == true) {
			// Removal runs from the end so that removing an element does not shift indexes still
			// to be visited.
			for(int i = castTargets.Count - 1; i >= 0; i--) {
				Character castTargetElement = castTargets[i];
				
				if(IsDeadCharacter(castTargetElement)) {
					castTargets.Remove(castTargetElement);
				}
			}
		}
		// Targets flagged as destroyed for this action are always dropped, whether or not
		// ignoreDeadTarget is set.
		for(int index = castTargets.Count - 1; index >= 0; index--) {
			Character element = castTargets[index];
			if(BattleManager.instance.IsDestroyForAction(element)) {
				castTargets.Remove(element);
			}
		}
		
		for(int targetIndex = 0; targetIndex < castTargets.Count; targetIndex++) {
			Character target = castTargets[targetIndex];
			// Each target's condition count is set to the final target count before its effects
			// are evaluated and reset to 0 once its entry is built, so conditions on how many
			// targets the cast hits see the number only during this target's pass; all filtering
			// must finish before this loop.
			target.effects.SetConditionCount(EffectConditionType.AttackedWithCastingTargetCountIsGTE, castTargets.Count);

			CastPowerInfo castPower = new CastPowerInfo(caster, castSkill, target);
			
			// Per-target caches with -1 meaning not computed yet: sameDamagePower holds the shared
			// attack power for dividing effects, and skillHit holds the single hit roll (1 or 0)
			// reused by later direct-damage effects on this target.
			float sameDamagePower = -1;
			int skillHit = -1;
			
			// 스킬 확률
			var isskillHitPassed = PassProbabilityByFSR(castSkill.effectInvocationChance(null));
			
			// The caster's invocations are updated with true before this target's effects and with
			// false after them, bracketing the effect loop; the skill-wide chance rolled just
			// above serves every effect without its own chance.
			caster.effects.UpdateInvocations(UpdatingInvocationTiming.ActiveSkillCastToTarget, new object[] { target, true });
			
			for(int skillEffectIndex = 0; skillEffectIndex < castSkill.effectData.Length; skillEffectIndex++) {
				SkillEffectTable castSkillEffect = castSkill.effectData[skillEffectIndex];
				if(castSkillEffect == null) continue;
				// Effects whose target type does not fit this target, relative to the chosen
				// castTarget, are skipped and leave no entry.
				if(!castSkillEffect.IsProperSkillEffectTargetType(caster, castSkill, castTarget, target)) continue;
				
				bool isDirectDamageSkill = castSkillEffect.IsDirectDamageSkill(caster, target);
				
				// Co-operative and counter attacks keep only direct-damage effects, and even then
				// drop BurnMana; every other effect of the skill is skipped for them.
				if((attackType == SkillAttackType.CoOperative || attackType == SkillAttackType.Counter) && 
				   (isDirectDamageSkill == false || castSkillEffect.IsEqual(SkillEffectType.BurnMana))) continue;
				
				// 장애물 유틸리티 스킬은 예외 
				if(target.characterType == CharacterType.MapObject && 
				   !isDirectDamageSkill && 
				   !castSkillEffect.IsUtility())
					continue;
				
				EffectPowerInfo effectPower = new EffectPowerInfo(skillEffectIndex);
				
				
				effectPower.Log("===== [{0}:{1}:{2}] => [{3}] =====",
				                	caster ? caster.name : "None", 
					           	castSkill.data.skillName,
						      	castSkillEffect.effectName,
						    	target.name);
			
				var isPassedEffectInvocationIndividualProbability = castSkill.HasEffectInvocationIndividualChance(castSkillEffect) ? 	// EffectInvocationIndividualChance 가 있으면 각 effect 확률에 따라 결정, 없으면 skillHitPassed에 따라 확률 여부 결정
					PassProbabilityByFSR(castSkill.effectInvocationChance(castSkillEffect)) : isskillHitPassed;
				
				// precondition 체크
                var passedPrecondition = IsPreconditionPassedWhenCast(caster, castSkill, castSkillEffect, target, castTargets, isPassedEffectInvocationIndividualProbability);
				effectPower.Log("[EffectPrecondition] {0} - [{1:x}:{2}]", (passedPrecondition ? "Passed" : "Failed"), castSkillEffect.skillEffectId, castSkillEffect.effectName);
				
				// A failed precondition drops the effect entirely with no entry, unlike an immune
				// or resisted effect, which still gets a zero-power entry further down.
				if(!passedPrecondition) 
				{
					effectPower = null;
					continue;
				}
				// precondition 체크 끝
					
				float finalEffectValue;
				// Counter attacks with CADR-typed effects take their base value from the caster's
				// stats instead of the table; otherwise the log records the table value as
				// effectValue + (level - 1) × effectValueFactor, e.g. 100 + (3 - 1) × 10 = 120 at
				// level 3.
				if(attackType == SkillAttackType.Counter && castSkillEffect.IsDamageTypeForCADR()) {
					finalEffectValue = caster.stats.CalculateCADR(effectPower.log);
					effectPower.Log("[FinalEffectValue] {0}(resultCADR) = {1}(finalEffectValue)", finalEffectValue, finalEffectValue);
				}
				else {
					finalEffectValue = castSkillEffect.finalEffectValue(castSkill.level);
					effectPower.Log("[FinalEffectValue] {0}(SkillEffect:effectValue) + (({1}(Skill:level) - 1) * {2}(SkillEffect:effectValueFactor)) = {3}(finalEffectValue)", 
								castSkillEffect.effectValue, castSkill.level, castSkillEffect.effectValueFactor, finalEffectValue);
				}
				
				// Starts at zero so entries that skip the power block below still carry a zero
				// power.
				effectPower.finalPower = 0.0f;
				
				// Immunity and debuff resistance are checked only when the effect's chance roll
				// passed; the same roll already fed the precondition check.
				if(isPassedEffectInvocationIndividualProbability) {
					//	면역 판단
					if(target.HasImmuneEffect((SkillEffectType) castSkillEffect.skillEffectType)) {
						effectPower.isImmune = true;
						effectPower.Log("[Immune] Target has '{0}' immune.", (SkillEffectType) castSkillEffect.skillEffectType);
					}
					
					if(!effectPower.isImmune && castSkillEffect.IsDebuff()) {
						float registDebuffEffectValue = target.effects.GetSumOfAllTakableEffectValues(SkillEffectType.RegistDebuff);
						
						// Negative infinity from the sum means the target has no takable
						// RegistDebuff; otherwise the summed value is rolled as a chance and
						// success marks the effect immune.
						if(!float.IsNegativeInfinity(registDebuffEffectValue)) {
							effectPower.isImmune = PassProbabilityByFSR(registDebuffEffectValue);
							effectPower.Log("[Register] {0}(Probability:{1})", 
								effectPower.isImmune ? "Succeed" : "Failed", registDebuffEffectValue);
						}
					}
				}
				
				if(!effectPower.isImmune && !effectPower.isIgnored) {
					// Only direct, damage-over-time, heal-over-time and mana-over-time effects get
					// a computed power; every other effect falls through to the entry rules at the
					// end of the loop.
					if(castSkillEffect.IsDirectSkill() || 
							castSkillEffect.IsDot() || 
							castSkillEffect.IsHot() || 
							castSkillEffect.IsMot()) {
						
						#region Calculate Sum of 'castFinalPower'
						
                        // Lower bound for the final clamp: a landed effect is worth at least 1,
                        // and the dodge and invincible branches lower it to 0 so a zero result
                        // survives the clamp.
                        float minDamageUnit = 1f;
						
						// 데미지가 발생하는 스킬 적중 판단 (몇 대 때렸는지)
						bool isHit = skillHit == 1;
						// The hit roll happens once per target, for the first direct-damage effect
						// that cannot affect the caster itself, and later effects reuse skillHit;
						// targets in MoribundState skip the roll, which leaves isHit false.
						if(Global.IsInvalidValue(skillHit) && 
						   isDirectDamageSkill == true && 
						   castSkillEffect.IsSelfAffectable(caster) == false) {
							
							if(target.states.HasState<MoribundState>() == false) {
								isHit = PassProbabilityByFSR(CalculateHitRate(effectPower, caster, castSkill, castSkillEffect, target, castPower));
								effectPower.Log("[Hits] {0}", !isHit ? "Succeed" : "Missed(Target has Dodged)");
								skillHit = isHit ? 1 : 0;
							}
						}
						
						// When isHit is true the effect is recorded as dodged, with zero power and
						// a zero floor.
						if(isHit) {
							effectPower.finalPower = minDamageUnit = 0.0f;
							effectPower.isDodged = true;
							effectPower.Log("[FinalCastDamage] 0(Hit:Missed) = 0(finalCastDamage)");
						}
						// 무적판단한 효과 계산
						else if(isDirectDamageSkill && 
						        target.effects.HasTakableEffect(SkillEffectType.Invincible)) {
							// A takable Invincible effect on the target zeroes direct damage only;
							// heals and the other over-time effects are still computed.
							effectPower.finalPower = minDamageUnit = 0.0f;
							effectPower.Log("[FinalCastDamage] 0(SkillEffect:Invincible) = 0(finalCastDamage)");
						}
						else {
							// HP-based types scale the table value by the target's max or current
							// HP, e.g. DamageDependsOnMaxHp with 0.1 against 5000 max HP gives
							// 500; these and the fixed and mana types bypass the attack-power
							// path, so CalculateCastPowerForOne is not applied to them.
							if(castSkillEffect.IsEqual(SkillEffectType.DamageDependsOnMaxHp)) {
								effectPower.finalPower = target.stats.maxHp * finalEffectValue;
								effectPower.Log("[FinalCastDamage] {0}(SkillEffect:DamageDependsOnMaxHp) * {1}(finalEffectValue) = {2}(finalCastDamage)",
									                target.stats.maxHp, finalEffectValue, effectPower.finalPower);
							}
							else if(castSkillEffect.IsEqual(SkillEffectType.DamageDependsOnCurHp)) {
								effectPower.finalPower = target.stats.hp * finalEffectValue;
								effectPower.Log("[FinalCastDamage] {0}(SkillEffect:DamageDependsOnCurHp) * {1}(finalEffectValue) = {2}(finalCastDamage)",
									                target.stats.hp, finalEffectValue, effectPower.finalPower);
							}
							else if(castSkillEffect.IsEqual(SkillEffectType.FixedDamage)) {
								effectPower.finalPower = finalEffectValue;
								effectPower.Log("[FinalCastDamage] {0}(SkillEffect:FixedDamage) = {1}(finalCastDamage)",
									                finalEffectValue, effectPower.finalPower);
							}
							else if(castSkillEffect.IsEqual(SkillEffectType.HealDependsOnMaxHp)) {
								effectPower.finalPower = target.stats.maxHp * finalEffectValue;
								effectPower.Log("[FinalCastDamage] {0}(SkillEffect:HealDependsOnMaxHp) * {1}(finalEffectValue) = {2}(finalCastDamage)",
									                target.stats.maxHp, finalEffectValue, effectPower.finalPower);
							}
							else if(castSkillEffect.IsEqual(SkillEffectType.HPRegen)) {
								effectPower.finalPower = target.stats.maxHp * finalEffectValue;
								effectPower.Log("[FinalCastDamage] {0}(SkillEffect:HPRegen) * {1}(finalEffectValue) = {2}(finalCastDamage)",
									                target.stats.maxHp, finalEffectValue, effectPower.finalPower);
							}
							else if(castSkillEffect.IsEqual(SkillEffectType.RecoverMana) || 
							        castSkillEffect.IsEqual(SkillEffectType.MotRecover) ||
							        castSkillEffect.IsEqual(SkillEffectType.BurnMana)) {
								effectPower.finalPower = finalEffectValue;
								effectPower.Log("[FinalCastDamage] {0}(finalEffectValue<EffectType:RecoverMana|MotRecover|BurnMana>) = {1}(finalCastDamage)",
									                finalEffectValue, effectPower.finalPower);
							}
							else if(castSkillEffect.IsEqual(SkillEffectType.RecoverManaByRate) ||
							        castSkillEffect.IsEqual(SkillEffectType.MotRecoverByRate)) {
								// Rate-based mana types scale by the target's max MP, e.g. 0.2 ×
								// 300 max MP gives 60.
								effectPower.finalPower = target.stats.maxMp * finalEffectValue;
								effectPower.Log("[FinalCastDamage] {0}(SkillEffect:RecoverManaByRate|MotRecoverByRate) * {1}(finalEffectValue) = {2}(finalCastDamage)",
									                target.stats.maxMp, finalEffectValue, effectPower.finalPower);
							}
							else {
								// 즉사류 계산
								float sumOfSuddenDeathRate = 0.0f;
								// The sudden-death chance is built only for ordinary attacks: the
								// caster's SuddenDeathBuff sum plus the skill's own SuddenDeath
								// value, each left out when the target is immune to it.
								if(attackType == SkillAttackType.Ordinary) {
									if(!target.HasImmuneEffect(SkillEffectType.SuddenDeathBuff)) {
										sumOfSuddenDeathRate += caster == null ? 0.0f : caster.effects.GetSumOfAllTakableEffectValues(SkillEffectType.SuddenDeathBuff);
									}
									
									if(!target.HasImmuneEffect(SkillEffectType.SuddenDeath)) {
										sumOfSuddenDeathRate += castSkill.finalEffectValue(SkillEffectType.SuddenDeath);
									}
								}
								
								if(sumOfSuddenDeathRate != 0.0f) {
									if(PassProbabilityByFSR(sumOfSuddenDeathRate)) {	// 즉사
										// A successful roll gives infinite power and adds the
										// entry at once, skipping CalculateCastPowerForOne, the
										// HP-ratio bonuses, the damage-taken bonus and the final
										// clamp.
										effectPower.finalPower = float.PositiveInfinity;
										effectPower.Log("[FinalCastDamage] {0}(SkillEffect:SuddenDeath) = {1}(finalCastDamage)", float.PositiveInfinity, effectPower.finalPower);
										
										// Display data comes from the skill's SuddenDeath effect,
										// or from the caster's Exprified status when the skill has
										// none; with neither, the entry's presentation fields are
										// left as they were.
										SkillEffectTable suddenDeathEffect = castSkill.GetEffect(SkillEffectType.SuddenDeath);
										if(suddenDeathEffect == null) {
											StatusEffect getExprified = caster.effects.GetEffect(SkillEffectType.Exprified);
											if(getExprified != null) {
												suddenDeathEffect = getExprified.statusEffectData;
											}
										}
										if(suddenDeathEffect != null) {
											effectPower.vfxName = suddenDeathEffect.effectFxPrefab;
											effectPower.hudText = suddenDeathEffect.effectString;
											effectPower.panelType = suddenDeathEffect.panelType;
											effectPower.skillEffectId = suddenDeathEffect.skillEffectId; 
										}
										
										castPower.Add(effectPower);
										
										continue;
									}
									else {	// 일반 공격으로 계산
										// A failed sudden-death roll falls back to the ordinary
										// attack-power calculation.
										effectPower = CalculateFinalAP(effectPower, caster, castSkill, castSkillEffect, finalEffectValue, attackType, castPower);
										effectPower.Log("[FinalCastDamage] Failed. Calculate Damage as the Normal Attack.");
									}
								}
								else if(castSkillEffect.IsEqual(SkillEffectType.CallEachScript) || 
								        castSkillEffect.IsEqual(SkillEffectType.DamageDividing)) {
									// For script-per-target and dividing effects the attack power
									// is computed once per target and cached in sameDamagePower,
									// then handed to CalculateDamageDividing with this target's
									// index and the total target count.
									if(Global.IsInvalidValue(sameDamagePower)) {
										effectPower = CalculateFinalAP(effectPower, caster, castSkill, castSkillEffect, finalEffectValue, attackType, castPower);
										sameDamagePower = effectPower.finalPower;
									}
									effectPower = CalculateDamageDividing(effectPower, caster, castSkill, castSkillEffect, target, targetIndex, castTargets.Count, sameDamagePower);
								}
								else {
									effectPower = CalculateFinalAP(effectPower, caster, castSkill, castSkillEffect, finalEffectValue, attackType, castPower);
								}
								
								// Every attack-power result, including the dividing and failed
								// sudden-death cases, passes through CalculateCastPowerForOne with
								// the full target count.
								effectPower = CalculateCastPowerForOne(effectPower, caster, casterTile, castSkill, castSkillEffect, target, castTargets.Count, attackType, isIntimacyCoop, castPower);
							}
							
							float sumOfTakedEffect;
							// HP-ratio utility bonuses apply only to ordinary and passive attacks;
							// the max-HP bonus is capped by the effect's maxParameterValue when
							// that is valid and the current-HP bonus is not, e.g. 0.05 × 4000 max
							// HP adds 200, or only 150 under a cap of 150.
							if(attackType == SkillAttackType.Ordinary || attackType == SkillAttackType.Passive) {
								// 현재, 최대 체력에 대한 비율 공격이 있는 경우, 대상의 HP 비율을 적용한 추가 점수
								if(!target.HasImmuneEffect(SkillEffectType.DamageDependsOnMaxHpUtility)) {
									sumOfTakedEffect = GetFinalEffectValue(effectPower, castSkill, SkillEffectType.DamageDependsOnMaxHpUtility, castPower);
									if(sumOfTakedEffect != 0.0f) {
										float damageValue = target.stats.maxHp * sumOfTakedEffect;
										if(Global.IsValidValue(castSkillEffect.maxParameterValue)) {
											damageValue = Mathf.Min(damageValue, castSkillEffect.maxParameterValue);
										}
										effectPower.finalPower += damageValue;
										effectPower.Log(string.Format(
											"[FinalCastDamage] {0}(finalCastDamage) + ({1}(targetMaxHP) * {2}(SkillEffect:DamageDependsOnMaxHpUtility)) = {3}(finalCastDamage)",
												effectPower.prevPower, target.stats.maxHp, sumOfTakedEffect, effectPower.finalPower));
									}
								}
								
								if(!target.HasImmuneEffect(SkillEffectType.DamageDependsOnCurHpUtility)) {
									sumOfTakedEffect = GetFinalEffectValue(effectPower, castSkill, SkillEffectType.DamageDependsOnCurHpUtility, castPower);
									if(sumOfTakedEffect != 0.0f) { 
										effectPower.finalPower += target.stats.hp * sumOfTakedEffect;
										effectPower.Log(string.Format(
											"[FinalCastDamage] {0}(finalCastDamage) + ({1}(targetCurHP) * {2}(SkillEffect:DamageDependsOnCurHpUtility)) = {3}(finalCastDamage)",
												effectPower.prevPower, target.stats.hp, sumOfTakedEffect, effectPower.finalPower));
									}
								}
							}
							
							
							// Effects flagged Passive add every takable HP-ratio passive the
							// caster holds, each limited by its own status's LimitFinalEffectValue
							// before it is added.
							if(castSkillEffect.skillAffectedType == SkillAffectedType.Passive) {
								// 최대 체력에 대한 비율 공격이 있는 경우, 대상의 HP 비율을 적용한 추가 점수
								List<StatusEffect> dependsOnMaxHpPassives = caster.effects.GetAllTakableEffects(SkillEffectType.DamageDependsOnMaxHpPassive);
								foreach(StatusEffect element in dependsOnMaxHpPassives) {
									sumOfTakedEffect = element.finalEffectValue(SkillEffectType.DamageDependsOnMaxHpPassive);
									if(sumOfTakedEffect != 0.0f) {
										float rateDamage = (target.stats.maxHp * sumOfTakedEffect);
										rateDamage = element.LimitFinalEffectValue(rateDamage);
										
										effectPower.finalPower += rateDamage;
										
										effectPower.Log(string.Format("[FinalCastDamage] {0}(finalCastDamage) + ({1}(targetMaxHP) * {2}(SkillEffect:DamageDependsOnMaxHpPassive)) = {3}(finalCastDamage)",
											effectPower.prevPower, target.stats.maxHp, sumOfTakedEffect , effectPower.finalPower));
									}
								}
								
								// 현재 체력에 대한 비율 공격이 있는 경우, 대상의 HP 비율을 적용한 추가 점수
								List<StatusEffect> dependsOnCurrentHpPassives = caster.effects.GetAllTakableEffects(SkillEffectType.DamageDependsOnCurrentHpPassive);
								foreach(StatusEffect element in dependsOnCurrentHpPassives) {
									sumOfTakedEffect = element.finalEffectValue(SkillEffectType.DamageDependsOnCurrentHpPassive);
									if(sumOfTakedEffect != 0.0f) {
										float rateDamage = (target.stats.hp * sumOfTakedEffect);
										rateDamage = element.LimitFinalEffectValue(rateDamage);
										
										effectPower.finalPower += rateDamage;
										
										effectPower.Log(string.Format("[FinalCastDamage] {0}(finalCastDamage) + ({1}(targetHP) * {2}(SkillEffect:DamageDependsOnCurrentHpPassive)) = {3}(finalCastDamage)",
											effectPower.prevPower, target.stats.hp, sumOfTakedEffect, effectPower.finalPower));
									}
								}
							}
							
							// The target's damage-taken bonus scales the running total, e.g. 200
							// with a rate of 0.25 becomes 250 and a negative rate lowers it; the
							// critical flag is passed in for the rate calculation.
							float sumOfDamageTakenBonusRate = CalculateDamageTakenBonusRate(target, effectPower.isCritical, effectPower.log);
							if(sumOfDamageTakenBonusRate != 0.0f) {
								effectPower.finalPower = effectPower.finalPower + (effectPower.finalPower * sumOfDamageTakenBonusRate);
								
								effectPower.Log(string.Format("[FinalCastDamage] {0}(finalCastDamage) + ({1}(finalCastDamage) * {2}(SkillEffect:DamageTakenBonusRate)) = {3}(finalCastDamage)",
										effectPower.prevPower, effectPower.prevPower, sumOfDamageTakenBonusRate, effectPower.finalPower));
							}
						}
						
						// Clamps into [minDamageUnit, float.MaxValue]: a landed result such as 0.4
						// becomes 1, while a dodged or invincible result stays 0.
						effectPower.finalPower = UtilFunc.MinMax(minDamageUnit, effectPower.finalPower, float.MaxValue);
						#endregion
						
						castPower.Add(effectPower);
						
						continue;
					}
				}
				
				// For entries without a computed power, a SuddenDeath effect is recorded only when
				// the target was immune to it, and every other effect, including power effects
				// skipped for immunity, is recorded with zero power.
				if(castSkillEffect.IsEqual(SkillEffectType.SuddenDeath)) {
					if(effectPower.isImmune) {
						castPower.Add(effectPower);
					}
				}
				else {
					castPower.Add(effectPower);
				}
			}
			
			caster.effects.UpdateInvocations(UpdatingInvocationTiming.ActiveSkillCastToTarget, new object[] { target, false });
			
			castPowers.Add(castPower);
			
			target.effects.SetConditionCount(EffectConditionType.AttackedWithCastingTargetCountIsGTE, 0);
		}
		
		return castPowers;
	}
	
	/// <summary>
	/// Cast-time precondition: forwards to the shared invocation check with the list of all
	/// affected targets and the skill's passive flag.
	/// </summary>
	public static bool IsPreconditionPassedWhenCast(Character caster, Skill castSkill, SkillEffectTable castSkillEffect, Character castTarget, List<Character> affectedTargets, bool isProbabilityPassed){
		return CheckSkillEffectInvocationCondition(caster, castSkillEffect, castTarget, affectedTargets, isProbabilityPassed, castSkill.IsPassive());
	}
	
	public static bool IsPreconditionPassedWhenApply(Character caster, StatusEffect statusEffect, Character castTarget, params object[] parameters){
        // Apply-time precondition: for the listed target-dependent conditions, parameters must
        // hold exactly two items, the target Character first and a boxed bool probability result
        // second, and any other shape returns false; a non-bool second item throws on the unboxing
        // cast.
        switch((EffectConditionType)statusEffect.statusEffectData.precondition)
        {
            case EffectConditionType.ActiveSkillOpponentTargetHpIsLessThan:
            case EffectConditionType.ActiveSkillOpponentTargetHpIsGreaterThan:
            case EffectConditionType.TargetDistGreaterThan:
            case EffectConditionType.ActiveSkillCastTargetMonsterTypeIsNotBoss:
            case EffectConditionType.ActiveSkillCastTargetMonsterTypeIsBoss:
                if (parameters != null && parameters.Length == 2)
                {
                    return CheckSkillEffectInvocationCondition(caster, statusEffect.statusEffectData, parameters[0] as Character
                                                        , null, (System.Boolean)parameters[1], false);
                }
                break;
            default:
                // All other conditions are checked against castTarget with no target list, the
                // probability treated as passed and the passive flag false.
                return CheckSkillEffectInvocationCondition(caster, statusEffect.statusEffectData, castTarget	// effect.precondition와 연관된 relationship을 가진 target
                                                        , null, true, false);
        }
        return false;
	}
	
	#region for GuildRaid PassiveSkill check
	/// <summary>
	/// Returns false as soon as any Player or Opponent0 character has a passive status from
	/// checkSkillId that is not yet invoked, and true when all such statuses are invoked or none
	/// exist, e.g. a skill nobody carries counts as satisfied.
	/// </summary>
	public static bool CheckGuildRaidPassiveSkillInvocationCondition(int checkSkillId) {
		foreach(Camp camp in GameStage.instance.allCamps) {
			if(camp.campType == GameCampType.Player || 
			   camp.campType == GameCampType.Opponent0) {
				
				foreach(Character character in camp) {
					// Characters without an effects container are skipped rather than counted as
					// failing.
					if(character.effects == null) continue;

					var effects = character.effects.GetEffectContainer(StatusEffectContainerType.Passive).FindAll(e => e.skillId == checkSkillId);
					if(effects == null || effects.Count == 0) continue;
					
					foreach(StatusEffect element in effects) {
						if(!element.isInvoked) {
							return false;							
						}
					}
				}		
			}
		}
		
		return true;
	}
	#endregion
	#endregion
}
