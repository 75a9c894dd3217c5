/*
 * Holds one row of a table read from CSV, keyed by a popup code and a day number. The row also has
 * a name value, description text, a resource type, five resource values and a display string.
 * ReadData fills it from a CsvReader by column position, and GetValueAtIndex returns a column by
 * the same position named in the iXxx constants. CopyTo copies every column into another instance.
 */
using System;
using UnityEngine;
using CsvHelper;

[System.Serializable]
public class ShortAttendData {
	[SerializeField] private int _popupCode;
	[SerializeField] private byte _dayNo;
	/// <summary>
	/// name is stored as an int, not a string, and ReadData fills it through DataFunc.ConvertHexU32
	/// from column 2.
	/// </summary>
	[SerializeField] private int _name;
	[SerializeField] private string _desc;
	[SerializeField] private byte _resourceType;
	/// <summary>
	/// The five resource values sit at columns 5 to 9. Only the first goes through
	/// DataFunc.ConvertHexU32; the other four are read with GetField&lt;int&gt;.
	/// </summary>
	[SerializeField] private int _resourceValue01;
	[SerializeField] private int _resourceValue02;
	[SerializeField] private int _resourceValue03;
	[SerializeField] private int _resourceValue04;
	[SerializeField] private int _resourceValue05;
	[SerializeField] private string _display;

	public const byte iPopupCode = 0;
	public const byte iDayNo = 1;
	public const byte iName = 2;
	public const byte iDesc = 3;
	public const byte iResourceType = 4;
	public const byte iResourceValue01 = 5;
	public const byte iResourceValue02 = 6;
	public const byte iResourceValue03 = 7;
	public const byte iResourceValue04 = 8;
	public const byte iResourceValue05 = 9;
	public const byte iDisplay = 10;

	public int popupCode {
		get {
			return _popupCode;
		}
		set {
			_popupCode = value;
		}
	}
	public byte dayNo {
		get {
			return _dayNo;
		}
		set {
			_dayNo = value;
		}
	}
	public int name {
		get {
			return _name;
		}
		set {
			_name = value;
		}
	}
	public string desc {
		get {
			return _desc;
		}
		set {
			_desc = value;
		}
	}
	public byte resourceType {
		get {
			return _resourceType;
		}
		set {
			_resourceType = value;
		}
	}
	public int resourceValue01 {
		get {
			return _resourceValue01;
		}
		set {
			_resourceValue01 = value;
		}
	}
	public int resourceValue02 {
		get {
			return _resourceValue02;
		}
		set {
			_resourceValue02 = value;
		}
	}
	public int resourceValue03 {
		get {
			return _resourceValue03;
		}
		set {
			_resourceValue03 = value;
		}
	}
	public int resourceValue04 {
		get {
			return _resourceValue04;
		}
		set {
			_resourceValue04 = value;
		}
	}
	public int resourceValue05 {
		get {
			return _resourceValue05;
		}
		set {
			_resourceValue05 = value;
		}
	}
	public string display {
		get {
			return _display;
		}
		set {
			_display = value;
		}
	}

	public void ReadData(CsvReader reader)
	{
		// Returns early with all fields untouched for a null reader or an empty record.
		if (reader == null || reader.IsRecordEmpty()) return;
		popupCode = reader.GetField<int>(0);
		// dayNo is a byte, so column 1 must hold a value from 0 to 255.
		dayNo = reader.GetField<byte>(1);
		name = DataFunc.ConvertHexU32( reader.GetField(2) );
		desc = reader.GetField<string>(3);
		resourceType = reader.GetField<byte>(4);
		resourceValue01 = DataFunc.ConvertHexU32( reader.GetField(5) );
		resourceValue02 = reader.GetField<int>(6);
		resourceValue03 = reader.GetField<int>(7);
		resourceValue04 = reader.GetField<int>(8);
		resourceValue05 = reader.GetField<int>(9);
		display = reader.GetField<string>(10);
	}

	public object GetValueAtIndex(int index)
	{
		switch (index) {
		// Any index outside 0 to 10 returns null, and name comes back as a boxed int.
		default:
			return null;
		case 0:
			return popupCode;
		case 1:
			return dayNo;
		case 2:
			return name;
		case 3:
			return desc;
		case 4:
			return resourceType;
		case 5:
			return resourceValue01;
		case 6:
			return resourceValue02;
		case 7:
			return resourceValue03;
		case 8:
			return resourceValue04;
		case 9:
			return resourceValue05;
		case 10:
			return display;
		}
	}
	public void CopyTo(ShortAttendData other)
	{
		// Overwrites all eleven columns of other in declaration order.
		other.popupCode = popupCode;
		other.dayNo = dayNo;
		other.name = name;
		other.desc = desc;
		other.resourceType = resourceType;
		other.resourceValue01 = resourceValue01;
		other.resourceValue02 = resourceValue02;
		other.resourceValue03 = resourceValue03;
		other.resourceValue04 = resourceValue04;
		other.resourceValue05 = resourceValue05;
		other.display = display;
	}
}
