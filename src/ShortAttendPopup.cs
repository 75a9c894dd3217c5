/*
 * Holds one row of a popup table read from CSV. It has a target byte, a popup code, start, end and
 * last-login date strings, a day count, and three int values for the popup's title, description
 * and warning. ReadData fills it from a CsvReader by column position, and GetValueAtIndex returns
 * a column by that position. The iXxx constants name the positions, and CopyTo copies every column
 * to another instance.
 */
using System;
using UnityEngine;
using CsvHelper;

[System.Serializable]
public class ShortAttendPopup {
	[SerializeField] private byte _target;
	[SerializeField] private int _popupCode;
	/// <summary>
	/// The three date columns are stored as raw CSV text and not parsed here.
	/// </summary>
	[SerializeField] private string _startDate;
	[SerializeField] private string _endDate;
	[SerializeField] private byte _dueDays;
	[SerializeField] private string _lastLoginDate;
	/// <summary>
	/// Title, description and warning are ints read through DataFunc.ConvertHexU32, not strings.
	/// </summary>
	[SerializeField] private int _popupTitle;
	[SerializeField] private int _popupDesc;
	[SerializeField] private int _popupWarning;

	/// <summary>
	/// popupCode is column 1 here but column 0 in ShortAttendData, so a field number from one class
	/// does not carry over to the other.
	/// </summary>
	public const byte iTarget = 0;
	public const byte iPopupCode = 1;
	public const byte iStartDate = 2;
	public const byte iEndDate = 3;
	public const byte iDueDays = 4;
	public const byte iLastLoginDate = 5;
	public const byte iPopupTitle = 6;
	public const byte iPopupDesc = 7;
	public const byte iPopupWarning = 8;

	public byte target {
		get {
			return _target;
		}
		set {
			_target = value;
		}
	}
	public int popupCode {
		get {
			return _popupCode;
		}
		set {
			_popupCode = value;
		}
	}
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
	public byte dueDays {
		get {
			return _dueDays;
		}
		set {
			_dueDays = value;
		}
	}
	public string lastLoginDate {
		get {
			return _lastLoginDate;
		}
		set {
			_lastLoginDate = value;
		}
	}
	public int popupTitle {
		get {
			return _popupTitle;
		}
		set {
			_popupTitle = value;
		}
	}
	public int popupDesc {
		get {
			return _popupDesc;
		}
		set {
			_popupDesc = value;
		}
	}
	public int popupWarning {
		get {
			return _popupWarning;
		}
		set {
			_popupWarning = value;
		}
	}

	public void ReadData(CsvReader reader)
	{
		// A null reader or an empty record leaves every field unchanged.
		if (reader == null || reader.IsRecordEmpty()) return;
		target = reader.GetField<byte>(0);
		popupCode = reader.GetField<int>(1);
		startDate = reader.GetField<string>(2);
		endDate = reader.GetField<string>(3);
		// dueDays is a byte, so column 4 holds at most 255.
		dueDays = reader.GetField<byte>(4);
		lastLoginDate = reader.GetField<string>(5);
		popupTitle = DataFunc.ConvertHexU32( reader.GetField(6) );
		popupDesc = DataFunc.ConvertHexU32( reader.GetField(7) );
		popupWarning = DataFunc.ConvertHexU32( reader.GetField(8) );
	}

	public object GetValueAtIndex(int index)
	{
		switch (index) {
		// Indexes outside 0 to 8 return null.
		default:
			return null;
		case 0:
			return target;
		case 1:
			return popupCode;
		case 2:
			return startDate;
		case 3:
			return endDate;
		case 4:
			return dueDays;
		case 5:
			return lastLoginDate;
		case 6:
			return popupTitle;
		case 7:
			return popupDesc;
		case 8:
			return popupWarning;
		}
	}
	public void CopyTo(ShortAttendPopup other)
	{
		other.target = target;
		other.popupCode = popupCode;
		other.startDate = startDate;
		other.endDate = endDate;
		other.dueDays = dueDays;
		other.lastLoginDate = lastLoginDate;
		other.popupTitle = popupTitle;
		other.popupDesc = popupDesc;
		other.popupWarning = popupWarning;
	}
}
