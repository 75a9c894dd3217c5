using System;

/// <summary>
/// One row of the learn skill table: the grade and level at which a creature can cast the skill of a
/// skill slot (skillIndex).
/// </summary>
[Serializable]
public class LearnSkillTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _skillIndex;
	[UnityEngine.SerializeField]
	private int _grade;
	[UnityEngine.SerializeField]
	private int _level;
	#endregion // Members

	#region Properties

	public int skillIndex
	{
		get
		{
			return _skillIndex;
		}
		set
		{
			_skillIndex = value;
		}
	}

	public int grade
	{
		get
		{
			return _grade;
		}
		set
		{
			_grade = value;
		}
	}

	public int level
	{
		get
		{
			return _level;
		}
		set
		{
			_level = value;
		}
	}

	#endregion // Properties
}
