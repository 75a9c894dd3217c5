/*
 * Holds one skill row as private serialized fields, each exposed by a read-write property with no
 * checks. SkillDataManager's asset keeps an array of these rows, and its GetData looks one up by
 * skillId.
 */
using System;

/// <summary>
/// One row of the skill table: its id, name, description text and its attack and effect ranges
/// (a RangeType value and a size each).
/// </summary>
[Serializable]
public class SkillData
{
	#region Members
	[UnityEngine.SerializeField]
	private int _skillId;
	[UnityEngine.SerializeField]
	private string _skillName;
	[UnityEngine.SerializeField]
	private string _skillDesc;
	/// <summary>
	/// Paired with _range below: the kind of attack range and its size.
	/// </summary>
	[UnityEngine.SerializeField]
	private byte _skillRangeType;
	[UnityEngine.SerializeField]
	private int _range;
	/// <summary>
	/// Paired with _skillEffectRange below, in the same way as the attack range pair above.
	/// </summary>
	[UnityEngine.SerializeField]
	private byte _skillEffectRangeType;
	[UnityEngine.SerializeField]
	private int _skillEffectRange;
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

	public string skillName
	{
		get
		{
			return _skillName;
		}
		set
		{
			_skillName = value;
		}
	}

	public string skillDesc
	{
		get
		{
			return _skillDesc;
		}
		set
		{
			_skillDesc = value;
		}
	}

	public byte skillRangeType
	{
		get
		{
			return _skillRangeType;
		}
		set
		{
			_skillRangeType = value;
		}
	}

	public int range
	{
		get
		{
			return _range;
		}
		set
		{
			_range = value;
		}
	}

	public byte skillEffectRangeType
	{
		get
		{
			return _skillEffectRangeType;
		}
		set
		{
			_skillEffectRangeType = value;
		}
	}

	public int skillEffectRange
	{
		get
		{
			return _skillEffectRange;
		}
		set
		{
			_skillEffectRange = value;
		}
	}

	#endregion // Properties
}
