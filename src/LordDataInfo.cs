using System.Collections.Generic;

/// <summary>
/// A lord's data (LordUserManager.instance.lordData: the player's own lord, or the visited lord
/// while a camp is visited): its id, level, mastery points, mastery and costumes. LordData.cs holds
/// the lord enums.
/// </summary>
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

	/// <summary>
	/// One container for the lord's life; the mastery code refills it (Create, UpdateActiveMastery).
	/// </summary>
	public LordMasteryPower lordMasteryPower { get { return _lordMasteryPower; } }

	/// <summary>
	/// The costume the lord wears, null for none.
	/// </summary>
	public CostumeData costumeData { get { return _costumeData; } }

	/// <summary>
	/// Puts a costume on the lord (null takes it off). A costume worn is one the lord has.
	/// </summary>
	public void SetCostume(CostumeData costume)
	{
		_costumeData = costume;
		if (costume != null)
			AddRetentionCostumes(costume);
	}

	/// <summary>
	/// Adds a costume the lord now has; one he has already is not added twice.
	/// </summary>
	public void AddRetentionCostumes(CostumeData costume)
	{
		if (costume == null || _retentionCostumes.Contains(costume))
			return;

		_retentionCostumes.Add(costume);
	}
}
