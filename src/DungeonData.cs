using System;

/// <summary>
/// One dungeon (stage): its id (hex: the region id, then the stage), the region it lies in, its
/// number and name in the region, its kind (DungeonType), the map it plays on, the stamina it costs
/// and the combat power it asks for.
/// </summary>
[Serializable]
public class DungeonData
{
	#region Members
	[UnityEngine.SerializeField]
	private int _dgId;
	[UnityEngine.SerializeField]
	private int _regionId;
	[UnityEngine.SerializeField]
	private int _dgNo;
	[UnityEngine.SerializeField]
	private string _dgName;
	[UnityEngine.SerializeField]
	private byte _dgType;
	[UnityEngine.SerializeField]
	private string _mapPrefeb;
	[UnityEngine.SerializeField]
	private int _costStamina;
	[UnityEngine.SerializeField]
	private int _combatpower;
	#endregion // Members

	#region Properties
	public int dgId { get { return _dgId; } }
	public int regionId { get { return _regionId; } }
	public int dgNo { get { return _dgNo; } }
	public string dgName { get { return _dgName; } }
	public byte dgType { get { return _dgType; } }
	public string mapPrefeb { get { return _mapPrefeb; } }
	public int costStamina { get { return _costStamina; } }
	public int combatpower { get { return _combatpower; } }
	#endregion // Properties
}
