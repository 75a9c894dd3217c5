using System;

/// <summary>
/// One expedition level: the slot it opens (1 to 3) and the share of the jewel price taken off an
/// early finish at that level (completeCost, 0.2 for a fifth).
/// </summary>
[Serializable]
public class ExpeditionLevelTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int _expeditionLevel;
	[UnityEngine.SerializeField]
	private int _slot;
	[UnityEngine.SerializeField]
	private float _completeCost;
	#endregion // Members

	#region Properties
	public int expeditionLevel { get { return _expeditionLevel; } }
	public int slot { get { return _slot; } }
	public float completeCost { get { return _completeCost; } }
	#endregion // Properties
}
