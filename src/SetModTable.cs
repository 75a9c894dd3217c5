/*
 * Holds one row of a table read from CSV: two date strings, a reward id, and three pairs of a
 * set-group id with a float modifier. ReadData fills the row from a CsvReader by column position,
 * and GetValueAtIndex returns a column by the same position. The iXxx constants name those
 * positions, so all three must stay aligned. CopyTo copies every column into another row, and the
 * Unity-serializable fields are how SetModTableManager stores rows in its asset and JSON cache.
 */
using System;
using UnityEngine;
using CsvHelper;

[System.Serializable]
public class SetModTable {
	/// <summary>
	/// Dates are kept as the raw CSV text; nothing here parses them.
	/// </summary>
	[SerializeField] private string _startDate;
	[SerializeField] private string _endDate;
	[SerializeField] private int _rewardid;
	[SerializeField] private int _setgroupid01;
	[SerializeField] private float _setgroupMod01;
	[SerializeField] private int _setgroupid02;
	[SerializeField] private float _setgroupMod02;
	[SerializeField] private int _setgroupid03;
	[SerializeField] private float _setgroupMod03;

	/// <summary>
	/// These column positions are shared by ReadData and GetValueAtIndex, and one can be passed as
	/// fieldNo to the manager's lookups. For example, iRewardid (2) searches by rewardid.
	/// </summary>
	public const byte iStartDate = 0;
	public const byte iEndDate = 1;
	public const byte iRewardid = 2;
	public const byte iSetgroupid01 = 3;
	public const byte iSetgroupMod01 = 4;
	public const byte iSetgroupid02 = 5;
	public const byte iSetgroupMod02 = 6;
	public const byte iSetgroupid03 = 7;
	public const byte iSetgroupMod03 = 8;

	public string startDate {
		get {
			return _startDate;
		}
		set {
			_startDate = value;
		}
	}
	public string endDate {
		get {
			return _endDate;
		}
		set {
			_endDate = value;
		}
	}
	public int rewardid {
		get {
			return _rewardid;
		}
		set {
			_rewardid = value;
		}
	}
	public int setgroupid01 {
		get {
			return _setgroupid01;
		}
		set {
			_setgroupid01 = value;
		}
	}
	public float setgroupMod01 {
		get {
			return _setgroupMod01;
		}
		set {
			_setgroupMod01 = value;
		}
	}
	public int setgroupid02 {
		get {
			return _setgroupid02;
		}
		set {
			_setgroupid02 = value;
		}
	}
	public float setgroupMod02 {
		get {
			return _setgroupMod02;
		}
		set {
			_setgroupMod02 = value;
		}
	}
	public int setgroupid03 {
		get {
			return _setgroupid03;
		}
		set {
			_setgroupid03 = value;
		}
	}
	public float setgroupMod03 {
		get {
			return _setgroupMod03;
		}
		set {
			_setgroupMod03 = value;
		}
	}

	public void ReadData(CsvReader reader)
	{
		// A null reader or an empty record returns early and leaves every field as it was.
		// Otherwise, a column GetField cannot convert, such as text in column 2, makes it throw
		// partway, with the earlier columns already assigned.
		if (reader == null || reader.IsRecordEmpty()) return;
		startDate = reader.GetField<string>(0);
		endDate = reader.GetField<string>(1);
		rewardid = reader.GetField<int>(2);
		setgroupid01 = reader.GetField<int>(3);
		setgroupMod01 = reader.GetField<float>(4);
		setgroupid02 = reader.GetField<int>(5);
		setgroupMod02 = reader.GetField<float>(6);
		setgroupid03 = reader.GetField<int>(7);
		setgroupMod03 = reader.GetField<float>(8);
	}

	public object GetValueAtIndex(int index)
	{
		switch (index) {
		// Any index outside 0 to 8 gives null, and value columns come back boxed.
		default:
			return null;
		case 0:
			return startDate;
		case 1:
			return endDate;
		case 2:
			return rewardid;
		case 3:
			return setgroupid01;
		case 4:
			return setgroupMod01;
		case 5:
			return setgroupid02;
		case 6:
			return setgroupMod02;
		case 7:
			return setgroupid03;
		case 8:
			return setgroupMod03;
		}
	}
	public void CopyTo(SetModTable other)
	{
		other.startDate = startDate;
		other.endDate = endDate;
		other.rewardid = rewardid;
		other.setgroupid01 = setgroupid01;
		other.setgroupMod01 = setgroupMod01;
		other.setgroupid02 = setgroupid02;
		other.setgroupMod02 = setgroupMod02;
		other.setgroupid03 = setgroupid03;
		other.setgroupMod03 = setgroupMod03;
	}
}
