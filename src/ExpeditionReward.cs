using System;

/// <summary>
/// An expedition region: how long an expedition there lasts (time, in minutes).
/// </summary>
[Serializable]
public class ExpeditionReward
{
	#region Members
	[UnityEngine.SerializeField]
	private int _regionId;
	[UnityEngine.SerializeField]
	private int _time;
	#endregion // Members

	#region Properties
	public int regionId { get { return _regionId; } }
	public int time { get { return _time; } }
	#endregion // Properties
}
