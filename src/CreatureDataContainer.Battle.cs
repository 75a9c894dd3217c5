using System.Collections.Generic;

/// <summary>
/// What the battle reads of the creature a unit plays; a potential is the sum of the values of its kind.
/// </summary>
public partial class CreatureDataContainer
{
	private readonly Dictionary<PotentialType, float> _potentials = new Dictionary<PotentialType, float>();
	private readonly Dictionary<PotentialType, float> _equipmentPotentials = new Dictionary<PotentialType, float>();

	public CreatureDataContainer()
	{
	}

	public CreatureDataContainer(CreatureData cdata, int level = 1)
	{
		this.cdata = cdata;
		this.level = level;
	}

	public CreatureData cdata { get; protected set; }

	public MonsterData mdata { get; set; }

	public int level { get; set; } = 1;

	public JobType jobType { get { return cdata == null ? JobType.None : (JobType)cdata.creatureType; } }

	public byte coopPlayGrade { get { return cdata == null ? (byte)0 : cdata.cooperationGrade; } }

	/// <summary>
	/// The creature's skill in a slot (0 to 4); -1 for an empty slot, a slot past the last or no creature.
	/// </summary>
	public int skillId(int index)
	{
		return SkillDataManager.GetSkillIdAtIndex(cdata, index);
	}

	public float GetPotentialValue(PotentialType type)
	{
		float value;
		return _potentials.TryGetValue(type, out value) ? value : 0f;
	}

	public float GetEquipmentPotentialValue(PotentialType type)
	{
		float value;
		return _equipmentPotentials.TryGetValue(type, out value) ? value : 0f;
	}
}
