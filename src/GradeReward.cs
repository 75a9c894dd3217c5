using System;

/// <summary>
/// One row of the grade reward table, per creature and grade. Field 1 is the grade
/// (GradeRewardManager.GetDataAsGrade looks it up by field 1).
/// </summary>
[Serializable]
public class GradeReward
{
	#region Members
	[UnityEngine.SerializeField]
	private int _creatureId;
	[UnityEngine.SerializeField]
	private int _creatureGrade;
	#endregion // Members

	#region Properties

	public int creatureId
	{
		get
		{
			return _creatureId;
		}
		set
		{
			_creatureId = value;
		}
	}

	public int creatureGrade
	{
		get
		{
			return _creatureGrade;
		}
		set
		{
			_creatureGrade = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return creatureId;
			case 1: return creatureGrade;
		}
		return null;
	}
}
