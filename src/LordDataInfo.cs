using System.Collections.Generic;

public class LordData
{
	private readonly LordMasteryPower _lordMasteryPower = new LordMasteryPower();
	private readonly List<CostumeData> _retentionCostumes = new List<CostumeData>();
	private CostumeData _costumeData = null;

	/// <summary>
	/// The lord's id on the server; -1 until the server gave it.
	/// </summary>
	public long lordID = -1;
	public int lordLevel = 0;
	/// <summary>
	/// The battle and support mastery points not yet spent.
	/// </summary>
	public int battlePoint = 0;
	public int supportPoint = 0;

	public LordMasteryPower lordMasteryPower { get { return _lordMasteryPower; } }

	public CostumeData costumeData { get { return _costumeData; } }

	public void SetCostume(CostumeData costume)
	{
		_costumeData = costume;
		if (costume != null)
			AddRetentionCostumes(costume);
	}

	public void AddRetentionCostumes(CostumeData costume)
	{
		if (costume == null || _retentionCostumes.Contains(costume))
			return;

		_retentionCostumes.Add(costume);
	}
}
