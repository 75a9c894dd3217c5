using System;

/// <summary>
/// One row of the cooperation grade table; the row's position is the grade, its value the attack factor.
/// </summary>
[Serializable]
public class CooperationGrade
{
	#region Members
	[UnityEngine.SerializeField]
	private float _cooperationGradeAttack;
	#endregion // Members

	#region Properties

	public float cooperationGradeAttack
	{
		get
		{
			return _cooperationGradeAttack;
		}
		set
		{
			_cooperationGradeAttack = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return cooperationGradeAttack;
		}
		return null;
	}
}
