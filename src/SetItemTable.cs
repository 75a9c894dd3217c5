/*
 * Holds one serialized row of the set item table, with ten int columns. Each property only reads
 * or writes its backing field, so Unity's serializer and code see the same value. GetValueAtIndex
 * returns the columns by position, for lookups that name a field by its number.
 */
using System;

/// <summary>
/// The bonus of a set group worn with a given number of parts: up to four bonus skills and the
/// precondition the wearer must pass, with the string shown when it fails.
/// </summary>
[Serializable]
public class SetItemTable
{
	#region Members
	/// <summary>
	/// These private fields hold the asset's stored data; renaming one would make Unity drop its
	/// serialized value.
	/// </summary>
	[UnityEngine.SerializeField]
	private int _setgroupid;
	[UnityEngine.SerializeField]
	private int _setitemNum;
	[UnityEngine.SerializeField]
	private int _equipType;
	[UnityEngine.SerializeField]
	private int _setPreconditionid;
	[UnityEngine.SerializeField]
	private int _preconValue2;
	[UnityEngine.SerializeField]
	private int _errerstringid;
	[UnityEngine.SerializeField]
	private int _setSkillid01;
	[UnityEngine.SerializeField]
	private int _setSkillid02;
	[UnityEngine.SerializeField]
	private int _setSkillid03;
	[UnityEngine.SerializeField]
	private int _setSkillid04;
	#endregion // Members

	#region Properties

	public int setgroupid
	{
		get
		{
			return _setgroupid;
		}
		set
		{
			_setgroupid = value;
		}
	}

	public int setitemNum
	{
		get
		{
			return _setitemNum;
		}
		set
		{
			_setitemNum = value;
		}
	}

	public int equipType
	{
		get
		{
			return _equipType;
		}
		set
		{
			_equipType = value;
		}
	}

	public int setPreconditionid
	{
		get
		{
			return _setPreconditionid;
		}
		set
		{
			_setPreconditionid = value;
		}
	}

	public int preconValue2
	{
		get
		{
			return _preconValue2;
		}
		set
		{
			_preconValue2 = value;
		}
	}

	public int errerstringid
	{
		get
		{
			return _errerstringid;
		}
		set
		{
			_errerstringid = value;
		}
	}

	public int setSkillid01
	{
		get
		{
			return _setSkillid01;
		}
		set
		{
			_setSkillid01 = value;
		}
	}

	public int setSkillid02
	{
		get
		{
			return _setSkillid02;
		}
		set
		{
			_setSkillid02 = value;
		}
	}

	public int setSkillid03
	{
		get
		{
			return _setSkillid03;
		}
		set
		{
			_setSkillid03 = value;
		}
	}

	public int setSkillid04
	{
		get
		{
			return _setSkillid04;
		}
		set
		{
			_setSkillid04 = value;
		}
	}

	#endregion // Properties

	/// <summary>
	/// Indexes 0 to 9 follow the declaration order of the fields; for example, 3 returns
	/// setPreconditionid, boxed as an int.
	/// </summary>
	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return setgroupid;
			case 1: return setitemNum;
			case 2: return equipType;
			case 3: return setPreconditionid;
			case 4: return preconValue2;
			case 5: return errerstringid;
			case 6: return setSkillid01;
			case 7: return setSkillid02;
			case 8: return setSkillid03;
			case 9: return setSkillid04;
		}
		// Any index outside 0 to 9, including a negative one, returns null rather than throwing,
		// so callers must check for it.
		return null;
	}
}
