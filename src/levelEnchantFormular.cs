/*
 * Holds one row of three columns, success, weight and value, filled from a CSV record. The
 * iSuccess, iWeight and iValue constants equal the column positions that ReadData reads and
 * GetValueAtIndex switches on, so a manager can look fields up by number.
 */
using System;

[Serializable]
public class levelEnchantFormular
{
	public const byte iSuccess = 0;
	public const byte iWeight = 1;
	public const byte iValue = 2;

	public levelEnchantFormular()
	{

	}
	
	#region Members
	[UnityEngine.SerializeField]
	private byte _success;
	[UnityEngine.SerializeField]
	private int _weight;
	[UnityEngine.SerializeField]
	private float _value;
	#endregion // Members
	
	#region Properties

	public byte success 
	{
		get { return _success; }
		set { _success = value; }
	}
	
	public int weight 
	{
		get { return _weight; }
		set { _weight = value; }
	}
	
	public float value 
	{
		get { return _value; }
		set { _value = value; }
	}
	#endregion // Properties

	public void ReadData(CsvHelper.CsvReader reader)
	{
		// A null reader or an empty record leaves the current field values unchanged.
		if(reader == null || reader.IsRecordEmpty())
		{
			return;
		}

		
		success = reader.GetField<byte>(0);
		weight = reader.GetField<int>(1);
		value = reader.GetField<float>(2);
	}
	
	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case 0:
				return success;
			case 1:
				return weight;
			case 2:
				return value;
		}
		
		// Any index other than 0 to 2 gives null.
		return null;
	}

	public void CopyTo(levelEnchantFormular other)
	{
		other.success = success;
		other.weight = weight;
		other.value = value;
	}
	
}
