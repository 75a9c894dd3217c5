using System;

/// <summary>
/// One stage of the infinity dungeon. The server's stage list overwrites stageId, mapPrefeb and miNo
/// row by row (NetworkManager.DungeonResults).
/// </summary>
[Serializable]
public class InfinityDungeonData
{
	#region Members
	[UnityEngine.SerializeField]
	private int _stageId;
	[UnityEngine.SerializeField]
	private string _mapPrefeb;
	[UnityEngine.SerializeField]
	private byte _miNo;
	#endregion // Members

	#region Properties

	public int stageId
	{
		get
		{
			return _stageId;
		}
		set
		{
			_stageId = value;
		}
	}

	public string mapPrefeb
	{
		get
		{
			return _mapPrefeb;
		}
		set
		{
			_mapPrefeb = value;
		}
	}

	public byte miNo
	{
		get
		{
			return _miNo;
		}
		set
		{
			_miNo = value;
		}
	}

	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return stageId;
			case 1: return mapPrefeb;
			case 2: return miNo;
		}
		return null;
	}
}
