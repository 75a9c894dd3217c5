/*
 * Holds one row of nine byte values, an id and one value per language, that can be filled from a
 * CSV record and read by property or by column index. The constants iId to iChineseCn are column
 * numbers 0 to 8. GetIntValueAtIndex and GetValueAtIndex switch on those constants, and ReadData
 * reads the CSV fields in the same order. So each constant equals its column's position in the CSV
 * record, and a column added or moved must change all three places together.
 */
using UnityEngine;
using System;
using CsvHelper;

[Serializable]
public class VoicePatch
{
	/// <summary>
	/// Column indices: keep them in step with ReadData's field positions and with both switches.
	/// </summary>
	public const byte iId									= 0;
	public const byte iKorean								= 1;
	public const byte iEnglish								= 2;
	public const byte iJapanese								= 3;
	public const byte iChinese								= 4;
	public const byte iThai									= 5;
	public const byte iGerman								= 6;
	public const byte iSpanish								= 7;
	public const byte iChineseCn							= 8;
	
	/// <summary>
	/// Each field is serialized by Unity and starts at 0 until set or read from CSV.
	/// </summary>
	[SerializeField]
	private byte						_id					= 0;
	[SerializeField]
	private byte						_korean				= 0;
	[SerializeField]
	private byte						_english			= 0;
	[SerializeField]
	private byte						_japanese			= 0;
	[SerializeField]
	private byte						_chinese			= 0;
	[SerializeField]
	private byte						_thai				= 0;
	[SerializeField]
	private byte						_german				= 0;
	[SerializeField]
	private byte						_spanish			= 0;
	[SerializeField]
	private byte						_chineseCn			= 0;


	public VoicePatch()
	{
	}
	
	/// <summary>
	/// Widens the byte to int; an unknown index returns -1, which no byte value from 0 to 255 can
	/// produce, so callers can tell it apart from a real value.
	/// </summary>
	public int GetIntValueAtIndex(int index)
	{
		switch (index)
		{
			case iId:				return (int)id;
			case iKorean:			return (int)korean;
			case iEnglish:			return (int)english;
			case iJapanese:			return (int)japanese;
			case iChinese:			return (int)chinese;
			case iThai:				return (int)thai;
			case iGerman:			return (int)german;
			case iSpanish:			return (int)spanish;
			case iChineseCn:		return (int)chineseCn;
			default:			return -1;
		}
	}
	
	public byte id
	{
		get
		{
			return _id;	
		}
		
		set
		{
			_id = value;	
		}
	}	

	public byte korean
	{
		get
		{
			return _korean;	
		}
		
		set
		{
			_korean = value;	
		}
	}	

	public byte english
	{
		get
		{
			return _english;	
		}
		
		set
		{
			_english = value;	
		}
	}	

	public byte japanese
	{
		get
		{
			return _japanese;	
		}
		
		set
		{
			_japanese = value;	
		}
	}	

	public byte chinese
	{
		get
		{
			return _chinese;	
		}
		
		set
		{
			_chinese = value;	
		}
	}	

	public byte thai
	{
		get
		{
			return _thai;	
		}
		
		set
		{
			_thai = value;	
		}
	}	

	public byte german
	{
		get
		{
			return _german;	
		}
		
		set
		{
			_german = value;	
		}
	}	

	public byte spanish
	{
		get
		{
			return _spanish;	
		}
		
		set
		{
			_spanish = value;	
		}
	}	

	public byte chineseCn
	{
		get
		{
			return _chineseCn;	
		}
		
		set
		{
			_chineseCn = value;	
		}
	}	
	
	public void ReadData(CsvReader reader)
	{
		// A null reader or an empty record returns early and leaves every field at its previous
		// value.
		if (reader == null || reader.IsRecordEmpty())
		{
			return;
		}
		
		// Positions 0 to 8 match the index constants, so GetIntValueAtIndex(iThai) returns what
		// was read from field 5.
		id = reader.GetField<byte>(0);
		korean = reader.GetField<byte>(1);
		english = reader.GetField<byte>(2);
		japanese = reader.GetField<byte>(3);
		chinese = reader.GetField<byte>(4);
		thai = reader.GetField<byte>(5);
		german = reader.GetField<byte>(6);
		spanish = reader.GetField<byte>(7);
		chineseCn = reader.GetField<byte>(8);
	}
	
	/// <summary>
	/// Returns the byte boxed as object, while an unknown index returns null rather than the -1
	/// that GetIntValueAtIndex uses.
	/// </summary>
	public object GetValueAtIndex(int index)
	{
		switch (index)
		{
			case iId:				return id;
			case iKorean:			return korean;
			case iEnglish:			return english;
			case iJapanese:			return japanese;
			case iChinese:			return chinese;
			case iThai:				return thai;
			case iGerman:			return german;
			case iSpanish:			return spanish;
			case iChineseCn:		return chineseCn;
			default:			return null;
		}
	}

	/// <summary>
	/// Overwrites all nine values on other with this row's values and leaves this row unchanged.
	/// </summary>
	public void CopyTo(VoicePatch other)
	{
		other.id = id;
		other.korean = korean;
		other.english = english;
		other.japanese = japanese;
		other.chinese = chinese;
		other.thai = thai;
		other.german = german;
		other.spanish = spanish;
		other.chineseCn = chineseCn;
	}
}
