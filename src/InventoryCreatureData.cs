/*
 * A creature is built from, and refreshed by, the server's CreatureInfo through Update.
 * ConvertCreatureData turns it back into one. Who wears a piece is stored on the piece itself
 * (creatureInstanceID): equipment is found by scanning InventoryEquipmentManager's items, while
 * costumes and soul gears are found in this creature's retention lists. Each change of level,
 * potential, equipment, costume or soul gear ends in UpdateDynamicData, which rebuilds every stat
 * from scratch. RebuildModel, implemented in the Model part, redraws the figure on request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An owned creature (hero): its creature table row, level and experience, the levels of its skill
/// slots, its potential slots, and what it wears: equipment (one piece per category and grade; the
/// pieces whose wearer is this creature), costume and soul gears (one per part). Its grade is the job level its id carries (the id's lowest
/// hex digit), so a rebirth, which makes it the next creature id, raises it; rebirthCount is the
/// rebirths that took it there from grade 1. Its stats (UpdateDynamicData) are the table's base
/// values grown by level, with the costume's and the potentials' bonuses.
/// </summary>
[Serializable]
public partial class InventoryCreatureData : InventoryDataBase
{
	/// <summary>
	/// The number of skill slots and potential slots a creature has.
	/// </summary>
	public const int SkillSlotCount = 5;
	/// <summary>
	/// Potential slot numbers (pt_no) run from 1 to this count and map to _potentials[pt_no - 1].
	/// </summary>
	public const int PotentialSlotCount = 5;

	[SerializeField] private int _level = 1;
	[SerializeField] private int _exp = 0;
	/// <summary>
	/// Indexed by skill slot, in the order SkillDataManager.GetSkillIdAtIndex uses for this
	/// creature's table row.
	/// </summary>
	[SerializeField] private byte[] _skillLevels = new byte[SkillSlotCount];
	/// <summary>
	/// Every slot holds an object numbered 1 to 5, so UpdatePotential can copy into it without a
	/// null check.
	/// </summary>
	[SerializeField] private PotentialData[] _potentials = NewPotentials();

	private LordType _lordType = LordType.MyLord;
	private int _dimensionHp = -1;
	private InventoryCostumeData _costume = null;
	/// <summary>
	/// Costumes known to this creature. AddRetentionCostumes makes one the worn costume when its
	/// wearer is this creature.
	/// </summary>
	private readonly List<InventoryCostumeData> _retentionCostumes = new List<InventoryCostumeData>();
	private readonly List<InventorySoulGearData> _retentionSoulGears = new List<InventorySoulGearData>();
	/// <summary>
	/// Indexed by HeroStatType and rebuilt wholly by UpdateDynamicData; it reads as all zeros until
	/// the first rebuild.
	/// </summary>
	private readonly float[] _stats = new float[(int)HeroStatType.Count];

	public InventoryCreatureData()
	{
	}

	public InventoryCreatureData(CreatureInfo info) : this(info, LordType.MyLord)
	{
	}

	/// <summary>
	/// The instance id is set here because Update never changes it.
	/// </summary>
	public InventoryCreatureData(CreatureInfo info, LordType lordType)
	{
		_lordType = lordType;
		_instanceId = info.crs_idx;
		Update(info);
	}

	public int level { get { return _level; } }
	public int exp { get { return _exp; } }

	/// <summary>
	/// Example: id 0x10A3 gives grade 3, so rebirthCount is 2.
	/// </summary>
	public int grade { get { return _dataId & 0xF; } }

	/// <summary>
	/// Math.Max keeps a grade of 0 from giving -1.
	/// </summary>
	public int rebirthCount { get { return Math.Max(grade - 1, 0); } }

	/// <summary>
	/// Null when the id has no table row; name and jobType then return empty text and JobType.None.
	/// </summary>
	public CreatureData data { get { return CreatureDataManager.GetData(_dataId); } }

	public string name
	{
		get
		{
			CreatureData creature = data;
			return creature != null ? creature.name : string.Empty;
		}
	}

	/// <summary>
	/// Rock, scissors or paper: the creature table's combat type.
	/// </summary>
	public JobType jobType
	{
		get
		{
			CreatureData creature = data;
			return creature != null ? (JobType)creature.combatType : JobType.None;
		}
	}

	/// <summary>
	/// The creature's HP left in the dimension break (-1 before the dimension break gave one).
	/// </summary>
	public int dimensionHp
	{
		get { return _dimensionHp; }
		set { _dimensionHp = value; }
	}

	public PotentialData[] potentials { get { return _potentials; } }

	public InventoryCostumeData costume { get { return _costume; } }

	/// <summary>
	/// The cast truncates, e.g. 280.9 HP shows as 280.
	/// </summary>
	public int maxHp { get { return (int)_stats[(int)HeroStatType.HP]; } }
	public int maxMp { get { return (int)_stats[(int)HeroStatType.MP]; } }
	public float attackPoint { get { return _stats[(int)HeroStatType.AP]; } }
	public float defenseRate { get { return _stats[(int)HeroStatType.DR]; } }

	/// <summary>
	/// Returns a fresh copy in HeroStatType order, so changing the list leaves the stats alone.
	/// </summary>
	public List<float> GetStatList()
	{
		List<float> list = new List<float>();
		for (int i = 0; i < (int)HeroStatType.Count; ++i)
			list.Add(_stats[i]);
		return list;
	}

	/// <summary>
	/// Takes the creature's state as the server sends it: id, level, experience, skill levels and
	/// potential slots (a part the reply leaves out keeps what is held), then works its stats out.
	/// </summary>
	public void Update(CreatureInfo info)
	{
		// GetCreatureId and ConvertCreatureData write this id back as uppercase hex.
		_dataId = ConvertCode(info.crs_code);
		_level = info.crs_level;
		_exp = info.experience;

		// All five slots are rewritten: missing entries become 0 and negative levels 0, e.g. [3,
		// -1] gives 3,0,0,0,0. A level above 255 wraps on the byte cast.
		if (info.skill_levels != null)
		{
			for (int i = 0; i < SkillSlotCount; ++i)
				_skillLevels[i] = i < info.skill_levels.Count ? (byte)Math.Max(info.skill_levels[i], 0) : (byte)0;
		}

		if (info.potentials != null)
		{
			// Stats are not recomputed per potential; the single UpdateDynamicData below covers
			// them all.
			foreach (PotentialInfo potential in info.potentials)
				UpdatePotential(potential, false);
		}

		UpdateDynamicData();
	}

	public string GetCreatureId()
	{
		return _dataId.ToString("X");
	}

	/// <summary>
	/// Builds a new CreatureInfo from the held state, listing all five skill levels and all five
	/// potential slots, empty ones included.
	/// </summary>
	public CreatureInfo ConvertCreatureData()
	{
		CreatureInfo info = new CreatureInfo();
		info.crs_idx = _instanceId;
		info.crs_code = _dataId.ToString("X");
		info.crs_level = _level;
		info.experience = _exp;
		info.skill_levels = new List<int>();
		foreach (byte skillLevel in _skillLevels)
			info.skill_levels.Add(skillLevel);
		info.potentials = new List<PotentialInfo>();
		foreach (PotentialData potential in _potentials)
		{
			PotentialInfo potentialInfo = new PotentialInfo();
			potentialInfo.idx = potential.instanceID;
			potentialInfo.pt_no = potential.number;
			potentialInfo.pt_code = potential.dataID;
			potentialInfo.pt_phase = potential.potentialPhase;
			potentialInfo.pt_level = potential.potentialLevel;
			info.potentials.Add(potentialInfo);
		}
		return info;
	}

	#region Skills
	public int skillId(int skillIndex)
	{
		return SkillDataManager.GetSkillIdAtIndex(data, skillIndex);
	}

	/// <summary>
	/// Returns the first slot holding the skill. A skill id of 0 or less always gives -1.
	/// </summary>
	public int skillIndex(int skillId)
	{
		for (int i = 0; i < SkillSlotCount; ++i)
		{
			if (skillId > 0 && this.skillId(i) == skillId)
				return i;
		}
		return -1;
	}

	/// <summary>
	/// Gives 0 when the creature has no slot with this skill.
	/// </summary>
	public byte skillLevel(int skillId)
	{
		int index = skillIndex(skillId);
		return index >= 0 ? _skillLevels[index] : (byte)0;
	}
	#endregion

	#region Potentials
	/// <summary>
	/// The public form recomputes the stats at once.
	/// </summary>
	public void UpdatePotential(PotentialInfo info)
	{
		UpdatePotential(info, true);
	}

	private void UpdatePotential(PotentialInfo info, bool isUpdateDynamicData)
	{
		// A null reply or a pt_no outside 1..5 is ignored; pt_no 3 goes to _potentials[2].
		if (info == null || info.pt_no < 1 || info.pt_no > PotentialSlotCount)
			return;

		_potentials[info.pt_no - 1].CopyPotential(info);
		if (isUpdateDynamicData)
			UpdateDynamicData();
	}

	private static PotentialData[] NewPotentials()
	{
		PotentialData[] potentials = new PotentialData[PotentialSlotCount];
		for (int i = 0; i < PotentialSlotCount; ++i)
		{
			potentials[i] = new PotentialData();
			potentials[i].number = i + 1;
		}
		return potentials;
	}
	#endregion

	#region Equipment
	/// <summary>
	/// Puts a piece of equipment on: the piece of the same category and grade worn before comes
	/// off. isUpdateModel builds the creature's figure again at once (a caller changing several
	/// pieces builds it once at the end, UpdateModel).
	/// </summary>
	public void SetEquipment(long equipInstanceId, bool isUpdateModel)
	{
		InventoryEquipmentData equipment = InventoryEquipmentManager.instance.GetItem(equipInstanceId);
		// An unknown instance id changes nothing, and the stats are not recomputed.
		if (equipment == null)
			return;

		EquipTable table = equipment.data;
		// Without a table row, no worn piece comes off, but the new piece is still put on.
		if (table != null)
		{
			InventoryEquipmentData worn = GetEquipment((EquipCategory)(byte)table.equipCategory, table.equipGrade);
			// Checking worn != equipment keeps a piece that is put on again from being taken off.
			if (worn != null && worn != equipment)
				worn.creatureInstanceID = -1;
		}
		// Taking a piece from another creature only overwrites its wearer id; that creature's
		// stats are not recomputed here.
		equipment.creatureInstanceID = _instanceId;

		UpdateDynamicData();
		if (isUpdateModel)
			RebuildModel();
	}

	/// <summary>
	/// Acts only on a piece this creature wears, and does not rebuild the figure.
	/// </summary>
	public void UnSetEquipment(long equipInstanceId)
	{
		InventoryEquipmentData equipment = InventoryEquipmentManager.instance.GetItem(equipInstanceId);
		if (equipment == null || equipment.creatureInstanceID != _instanceId)
			return;

		equipment.creatureInstanceID = -1;
		UpdateDynamicData();
	}

	/// <summary>
	/// Scans every owned piece and returns the first one this creature wears in that category and
	/// grade.
	/// </summary>
	public InventoryEquipmentData GetEquipment(EquipCategory category, int equipGrade)
	{
		foreach (InventoryEquipmentData equipment in InventoryEquipmentManager.instance.items)
		{
			if (equipment.creatureInstanceID != _instanceId)
				continue;

			EquipTable table = equipment.data;
			if (table != null && (EquipCategory)(byte)table.equipCategory == category && table.equipGrade == equipGrade)
				return equipment;
		}
		return null;
	}
	#endregion

	#region Costume
	/// <summary>
	/// A duplicate is ignored. Stats are not recomputed here, even when the costume becomes the
	/// worn one.
	/// </summary>
	public void AddRetentionCostumes(InventoryCostumeData costume)
	{
		if (costume == null || _retentionCostumes.Contains(costume))
			return;

		_retentionCostumes.Add(costume);
		if (costume.creatureInstanceID == _instanceId)
			_costume = costume;
	}

	/// <summary>
	/// Changes only which costume this creature counts. The costume's own creatureInstanceID is
	/// left as it was. Null removes the costume bonus but keeps the list.
	/// </summary>
	public void SetCostome(InventoryCostumeData costume, bool isUpdateModel = false)
	{
		_costume = costume;
		if (costume != null && !_retentionCostumes.Contains(costume))
			_retentionCostumes.Add(costume);

		UpdateDynamicData();
		if (isUpdateModel)
			RebuildModel();
	}
	#endregion

	#region SoulGear
	public void AddRetentionSoulGear(InventorySoulGearData soulGear)
	{
		if (soulGear == null || _retentionSoulGears.Contains(soulGear))
			return;

		_retentionSoulGears.Add(soulGear);
	}

	/// <summary>
	/// Only gears in this creature's retention list are taken off. If either gear's table row is
	/// missing, nothing comes off.
	/// </summary>
	public void SetSoulGear(InventorySoulGearData soulGear, bool isUpdateModel)
	{
		if (soulGear == null)
			return;

		AddRetentionSoulGear(soulGear);
		SoulGearTable table = soulGear.data;
		foreach (InventorySoulGearData other in _retentionSoulGears)
		{
			if (other == soulGear || other.creatureInstanceID != _instanceId)
				continue;

			SoulGearTable otherTable = other.data;
			if (table != null && otherTable != null && otherTable.parts == table.parts)
				other.creatureInstanceID = -1;
		}
		soulGear.creatureInstanceID = _instanceId;

		UpdateDynamicData();
		if (isUpdateModel)
			RebuildModel();
	}

	/// <summary>
	/// The stats are recomputed even when no gear matched.
	/// </summary>
	public void UnsetSoulGear(long soulGearInstanceId, bool isUpdateModel)
	{
		foreach (InventorySoulGearData soulGear in _retentionSoulGears)
		{
			if (soulGear.instanceId == soulGearInstanceId && soulGear.creatureInstanceID == _instanceId)
				soulGear.creatureInstanceID = -1;
		}

		UpdateDynamicData();
		if (isUpdateModel)
			RebuildModel();
	}

	/// <summary>
	/// Returns the first retained gear worn by this creature for that part, or null.
	/// </summary>
	public InventorySoulGearData GetActiveSoulGear(SoulGearParts part)
	{
		foreach (InventorySoulGearData soulGear in _retentionSoulGears)
		{
			if (soulGear.creatureInstanceID != _instanceId)
				continue;

			SoulGearTable table = soulGear.data;
			if (table != null && table.parts == (byte)part)
				return soulGear;
		}
		return null;
	}
	#endregion

	#region Stats
	public void UpdateDynamicData()
	{
		// Cleared first, so a creature with no table row has every stat at zero.
		Array.Clear(_stats, 0, _stats.Length);
		CreatureData creature = data;
		if (creature == null)
			return;

		// Level 1 adds no growth. Example: level 10, baseHp 100 and hpf 20 give 100 + 20 × 9 =
		// 280.
		int growth = Math.Max(_level - 1, 0);
		_stats[(int)HeroStatType.HP] = creature.baseHp + creature.hpf * growth;
		_stats[(int)HeroStatType.MP] = creature.baseMp + creature.mpf * growth;
		_stats[(int)HeroStatType.MPRegen] = creature.baseMpRegen + creature.mprf * growth;
		_stats[(int)HeroStatType.AP] = creature.baseAttackPoint + creature.apf * growth;
		// Move points and mastery come straight from the table and do not grow with level.
		_stats[(int)HeroStatType.MovePoint] = creature.movePoint;
		_stats[(int)HeroStatType.DR] = creature.baseDr + creature.drf * growth;
		_stats[(int)HeroStatType.CR] = creature.baseCr + creature.crf * growth;
		_stats[(int)HeroStatType.DGR] = creature.baseDgr + creature.dgrf * growth;
		_stats[(int)HeroStatType.HR] = creature.baseHr + creature.hrf * growth;
		_stats[(int)HeroStatType.CAR] = creature.baseCar + creature.carf * growth;
		_stats[(int)HeroStatType.CADR] = creature.baseCadr + creature.cadrf * growth;
		_stats[(int)HeroStatType.Mastery] = creature.mastery;

		// Costume bonuses are flat additions made before any potential.
		CostumeData costumeData = _costume != null ? _costume.data : null;
		if (costumeData != null)
		{
			_stats[(int)HeroStatType.HP] += costumeData.costumeHp;
			_stats[(int)HeroStatType.MP] += costumeData.costumeMp;
			_stats[(int)HeroStatType.MPRegen] += costumeData.costumeMpRegen;
			_stats[(int)HeroStatType.AP] += costumeData.costumeAttack;
			_stats[(int)HeroStatType.MovePoint] += costumeData.costumeMovePoint;
			_stats[(int)HeroStatType.DR] += costumeData.costumeDr;
			_stats[(int)HeroStatType.CR] += costumeData.costumeCr;
			_stats[(int)HeroStatType.DGR] += costumeData.costumeDgr;
			_stats[(int)HeroStatType.HR] += costumeData.costumeHr;
			_stats[(int)HeroStatType.CAR] += costumeData.costumeCar;
			_stats[(int)HeroStatType.CADR] += costumeData.costumeCadr;
			_stats[(int)HeroStatType.Mastery] += costumeData.costumeMastery;
		}

		// With this manager switch off, potentials add nothing and the stats stop after the
		// costume.
		if (!InventoryCreatureManager.instance.updateDynamicPotentialData)
			return;

		// Constant raises first, then the rate raises on the sum.
		foreach (PotentialData potential in _potentials)
		{
			// A slot whose table row is missing is skipped in both passes.
			PotentialTable table = potential.data;
			if (table == null)
				continue;

			switch ((PotentialType)table.potentialtype)
			{
				case PotentialType.HPConstUp: _stats[(int)HeroStatType.HP] += table.value; break;
				case PotentialType.MPConstUp: _stats[(int)HeroStatType.MP] += table.value; break;
				case PotentialType.APConstUp: _stats[(int)HeroStatType.AP] += table.value; break;
				case PotentialType.DGRConstUp: _stats[(int)HeroStatType.DGR] += table.value; break;
				case PotentialType.DRConstUp: _stats[(int)HeroStatType.DR] += table.value; break;
				case PotentialType.CRConstUp: _stats[(int)HeroStatType.CR] += table.value; break;
			}
		}

		// Rate raises multiply the sum and compound with each other. Example: HP 280 plus a
		// constant 20 is 300; two 0.1 rate raises give 300 × 1.1 × 1.1 = 363.
		foreach (PotentialData potential in _potentials)
		{
			PotentialTable table = potential.data;
			if (table == null)
				continue;

			switch ((PotentialType)table.potentialtype)
			{
				case PotentialType.HPRateUp: _stats[(int)HeroStatType.HP] *= 1f + table.value; break;
				case PotentialType.MPRateUp: _stats[(int)HeroStatType.MP] *= 1f + table.value; break;
				case PotentialType.APRateUp: _stats[(int)HeroStatType.AP] *= 1f + table.value; break;
				case PotentialType.DGRRateUp: _stats[(int)HeroStatType.DGR] *= 1f + table.value; break;
				case PotentialType.DRRateUp: _stats[(int)HeroStatType.DR] *= 1f + table.value; break;
				case PotentialType.CRRateUp: _stats[(int)HeroStatType.CR] *= 1f + table.value; break;
			}
		}
	}
	#endregion

	/// <summary>
	/// Implemented in the Model part, which removes the figure and creates it again.
	/// </summary>
	partial void RebuildModel();
}
