using System;

/// <summary>
/// One row of the potential table: the potential's id, what it raises (PotentialType), its grade
/// (PotentialGrade) and its value.
/// </summary>
[Serializable]
public class PotentialTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _potentialId;
	[UnityEngine.SerializeField]
	private int _potentialtype;
	[UnityEngine.SerializeField]
	private int _grade;
	[UnityEngine.SerializeField]
	private float _value;
	#endregion // Members

	#region Properties

	public int potentialId
	{
		get
		{
			return _potentialId;
		}
		set
		{
			_potentialId = value;
		}
	}

	public int potentialtype
	{
		get
		{
			return _potentialtype;
		}
		set
		{
			_potentialtype = value;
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

	public float value
	{
		get
		{
			return _value;
		}
		set
		{
			_value = value;
		}
	}

	#endregion // Properties
}
