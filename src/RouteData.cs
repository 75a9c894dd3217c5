using System;

/// <summary>
/// One step of a region's route: the dungeon, the region it lies in, the dungeon that must be
/// cleared before it (predgId) and the one it opens (nextdgId); -1 where there is none.
/// </summary>
[Serializable]
public class RouteData
{
	#region Members
	[UnityEngine.SerializeField]
	private int _dgId;
	[UnityEngine.SerializeField]
	private int _regionId;
	[UnityEngine.SerializeField]
	private int _predgId;
	[UnityEngine.SerializeField]
	private int _nextdgId;
	#endregion // Members

	#region Properties
	public int dgId { get { return _dgId; } }
	public int regionId { get { return _regionId; } }
	public int predgId { get { return _predgId; } }
	public int nextdgId { get { return _nextdgId; } }
	#endregion // Properties
}
