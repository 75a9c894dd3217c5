/*
 * Holds one row with a level column and an exp column, read from a CSV record; the iLevel and iExp
 * constants give the column positions used by ReadData and GetValueAtIndex.
 */
using System;

[Serializable]
public class levelEnchantTable
{
	public const byte iLevel = 0;
	public const byte iExp = 1;

	public levelEnchantTable()
	{

	}
	
	#region Members
	[UnityEngine.SerializeField]
	private int _level;
	[UnityEngine.SerializeField]
	private int _exp;
	#endregion // Members
	
	#region Properties

	public int level 
	{
		get { return _level; }
		set { _level = value; }
	}
	
	public int exp 
	{
		get { return _exp; }
		set { _exp = value; }
	}
	#endregion // Properties

	public void ReadData(CsvHelper.CsvReader reader)
	{
		// A null reader or an empty record returns early and keeps the existing values.
		if(reader == null || reader.IsRecordEmpty())
		{
			return;
		}

		
		level = reader.GetField<int>(0);
		exp = reader.GetField<int>(1);
	}
	
	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0:
				return level;
			case 1:
				return exp;
		}
		
		return null;
	}

	public void CopyTo(levelEnchantTable other)
	{
		other.level = level;
		other.exp = exp;
	}
	
}
