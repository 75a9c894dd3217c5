using System;

/// <summary>
/// One row of the skill level table: a skill's highest level and the genes each level-up needs
/// (needGenes[0] from level 1 to 2, and so on).
/// </summary>
[Serializable]
public class SkillLevelTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _skillId;
	[UnityEngine.SerializeField]
	private int _maxLevel;
	[UnityEngine.SerializeField]
	private int[] _needGenes;
	#endregion // Members

	#region Properties

	public int skillId
	{
		get
		{
			return _skillId;
		}
		set
		{
			_skillId = value;
		}
	}

	public int maxLevel
	{
		get
		{
			return _maxLevel;
		}
		set
		{
			_maxLevel = value;
		}
	}

	public int[] needGenes
	{
		get
		{
			return _needGenes;
		}
		set
		{
			_needGenes = value;
		}
	}

	#endregion // Properties
}
