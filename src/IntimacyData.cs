using System;

/// <summary>
/// One row of the intimacy table: a creature and the creatures it is friendly with, in the order of
/// its friendship slots (friendCreatureIds[0] opens with OpenLoveC2, [1] with OpenLoveC3).
/// </summary>
[Serializable]
public class IntimacyData
{
	#region Members
	[UnityEngine.SerializeField]
	private int _creatureId;
	[UnityEngine.SerializeField]
	private int[] _friendCreatureIds;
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

	public int[] friendCreatureIds
	{
		get
		{
			return _friendCreatureIds;
		}
		set
		{
			_friendCreatureIds = value;
		}
	}

	#endregion // Properties
}
