using System;

/// <summary>
/// One region of the world map: its id, number and name, its kind (RegionType), whether its name
/// shows the stage numbers (rgNumOnoff) and how many clears a day it allows (useNo, 0 for no limit).
/// </summary>
[Serializable]
public class RegionData
{
	#region Members
	[UnityEngine.SerializeField]
	private int _regionId;
	[UnityEngine.SerializeField]
	private int _regionNo;
	[UnityEngine.SerializeField]
	private string _regionName;
	[UnityEngine.SerializeField]
	private byte _regionType;
	[UnityEngine.SerializeField]
	private byte _rgNumOnoff;
	[UnityEngine.SerializeField]
	private byte _useNo;
	#endregion // Members

	#region Properties
	public int regionId { get { return _regionId; } }
	public int regionNo { get { return _regionNo; } }
	public string regionName { get { return _regionName; } }
	public byte regionType { get { return _regionType; } }
	public byte rgNumOnoff { get { return _rgNumOnoff; } }
	public byte useNo { get { return _useNo; } }
	#endregion // Properties

	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0: return regionId;
			case 1: return regionNo;
			case 2: return regionName;
			case 3: return regionType;
			case 4: return rgNumOnoff;
			case 5: return useNo;
		}
		return null;
	}
}
