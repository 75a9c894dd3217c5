using System.Collections.Generic;

/// <summary>
/// An experience merge: the monsters spent, the gold it cost, and the creature's level before
/// (SetPostBaseCreature) and after (SetCurrentBaseCreature).
/// </summary>
public class CreatureEXPResult
{
	private readonly List<InventoryMonsterData> _materialCreatures = new List<InventoryMonsterData>();
	private bool _isDone = false;

	public ResultType resultType = ResultType.None;
	public int costGold = 0;
	public int pastLevel = 0;
	public int currentLevel = 0;
	public InventoryCreatureData baseCreature = null;

	public void SetPostBaseCreature(InventoryCreatureData creature)
	{
		StartIfDone();
		baseCreature = creature;
		pastLevel = creature != null ? creature.level : 0;
		currentLevel = pastLevel;
	}

	public void SetCurrentBaseCreature(InventoryCreatureData creature)
	{
		baseCreature = creature;
		currentLevel = creature != null ? creature.level : 0;
		_isDone = true;
	}

	/// <summary>
	/// A monster spent, by instance id, looked up before the inventory lets it go (the merge's
	/// materials come before its creature).
	/// </summary>
	public void AddMaterialCreature(long monsterInstanceId)
	{
		StartIfDone();
		InventoryMonsterData monster = InventoryMonsterManager.instance.GetItem(monsterInstanceId);
		if (monster != null && !_materialCreatures.Contains(monster))
			_materialCreatures.Add(monster);
	}

	// A new merge after a complete one starts with no material.
	private void StartIfDone()
	{
		if (!_isDone)
			return;

		_materialCreatures.Clear();
		_isDone = false;
	}
}

/// <summary>
/// A rebirth: the monsters spent, the gold it cost, and the creature's grade, level, stats and
/// combat power before (SetPostBaseCreature) and after (SetCurrentBaseCreature).
/// </summary>
public partial class CreatureRebirthResult
{
	private readonly List<InventoryMonsterData> _materialCreatures = new List<InventoryMonsterData>();

	public ResultType resultType = ResultType.None;
	public int costGold = 0;
	public InventoryCreatureData baseCreature = null;

	public int pastGrade = 0;
	public int pastLevel = 0;
	public int beforeHP = 0;
	public int beforeMP = 0;
	public float beforeAP = 0f;
	public float beforeDR = 0f;
	public int beforeCombat = 0;
	public List<float> beforeStat = new List<float>();

	public int afterHP = 0;
	public int afterMP = 0;
	public float afterAP = 0f;
	public float afterDR = 0f;
	public int afterCombat = 0;
	public List<float> afterStat = new List<float>();

	public void SetPostBaseCreature(InventoryCreatureData creature)
	{
		_materialCreatures.Clear();
		baseCreature = creature;
		if (creature == null)
			return;

		pastGrade = creature.grade;
		pastLevel = creature.level;
		beforeHP = creature.maxHp;
		beforeMP = creature.maxMp;
		beforeAP = creature.attackPoint;
		beforeDR = creature.defenseRate;
		beforeStat = creature.GetStatList();
		beforeCombat = 0;
		RecordCombatPower(creature, true);
	}

	public void SetCurrentBaseCreature(InventoryCreatureData creature)
	{
		baseCreature = creature;
		if (creature == null)
			return;

		afterHP = creature.maxHp;
		afterMP = creature.maxMp;
		afterAP = creature.attackPoint;
		afterDR = creature.defenseRate;
		afterStat = creature.GetStatList();
		afterCombat = 0;
		RecordCombatPower(creature, false);
	}

	public void AddMaterialCreature(InventoryMonsterData monster)
	{
		if (monster != null)
			_materialCreatures.Add(monster);
	}

	partial void RecordCombatPower(InventoryCreatureData creature, bool isBefore);
}

/// <summary>
/// A potential reroll: the creature and the slot before it, and each candidate after it with the
/// creature's combat power with that candidate (afterPotentials and afterCombatPower line up by
/// index; one candidate for a single reroll, ten for the ten-times reroll, whose id is
/// potentialMulitiID).
/// </summary>
public class CreatureUpgradeResult
{
	private readonly List<PotentialData> _afterPotentials = new List<PotentialData>();
	private readonly List<int> _afterCombatPower = new List<int>();

	public PotentialGrade resultType = PotentialGrade.None;
	public long potentialMulitiID = -1;
	public InventoryCreatureData baseCreature = null;
	public PotentialData beforePotential = null;
	public int beforeCombatPower = 0;

	public List<PotentialData> afterPotentials { get { return _afterPotentials; } }
	public List<int> afterCombatPower { get { return _afterCombatPower; } }

	public void Clear()
	{
		resultType = PotentialGrade.None;
		potentialMulitiID = -1;
		baseCreature = null;
		beforePotential = null;
		beforeCombatPower = 0;
		_afterPotentials.Clear();
		_afterCombatPower.Clear();
	}

	public void SetBeforeBaseCreature(InventoryCreatureData creature, PotentialData potential)
	{
		baseCreature = creature;
		beforePotential = Copy(potential);
	}

	/// <summary>
	/// A candidate (kept as a copy, since the caller reuses its object).
	/// </summary>
	public void SetAfterBaseCreature(PotentialData potential)
	{
		_afterPotentials.Add(Copy(potential));
	}

	public int GetHigherPowerIndex()
	{
		int highIndex = 0;
		for (int i = 1; i < _afterCombatPower.Count; ++i)
		{
			if (_afterCombatPower[i] > _afterCombatPower[highIndex])
				highIndex = i;
		}
		return highIndex;
	}

	private static PotentialData Copy(PotentialData potential)
	{
		if (potential == null)
			return null;

		PotentialData copy = new PotentialData();
		copy.DeepCopy(potential);
		return copy;
	}
}
