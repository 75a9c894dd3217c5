using System;

/// <summary>
/// One level of a creature level table (LevelTable1Manager to LevelTable5Manager, one table per job
/// level; a table's row count is the highest level at that job level): the total experience that ends
/// the level for each growth type (GrowthType 1 to 5 read exps[0] to exps[4]).
/// </summary>
[Serializable]
public class LevelTable
{
	#region Members
	[UnityEngine.SerializeField]
	private int[] _exps;
	#endregion // Members

	#region Properties

	public int[] exps
	{
		get
		{
			return _exps;
		}
		set
		{
			_exps = value;
		}
	}

	#endregion // Properties
}
