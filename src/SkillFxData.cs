using System;

/// <summary>
/// Skill effect row of a creature, found by creature id or by its prefab name.
/// </summary>
[Serializable]
public class SkillFxData
{
	#region Members
	[UnityEngine.SerializeField]
	private int _creatureId;
	[UnityEngine.SerializeField]
	private string _creaturePrefeb;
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

	public string creaturePrefeb
	{
		get
		{
			return _creaturePrefeb;
		}
		set
		{
			_creaturePrefeb = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return creatureId;
			case 1: return creaturePrefeb;
		}
		return null;
	}
}
