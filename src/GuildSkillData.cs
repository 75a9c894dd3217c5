/*
 * One row of the guild skill effect table: an effect id and two float value/factor pairs. ReadData
 * fills it from a CSV record, GetValueAtIndex returns a field by column number for searches, and
 * CopyTo copies it onto another row. GuildSkillDataManager.GetData matches rows by
 * guildSkillEffectId.
 */
using System;
using UnityEngine;

//=====================================================
//GuildSkillData.cs
//date : 2024-07-24 오후 5:44:38
//=====================================================
[System.Serializable]
public class GuildSkillData {

	public const byte iGuildSkillEffectId = 0;
	public const byte iValue01 = 1;
	public const byte iValue01Factor = 2;
	public const byte iValue02 = 3;
	public const byte iValue02Factor = 4;
	
	[SerializeField]
	private int _guildSkillEffectId;
	[SerializeField]
	private float _value01;
	[SerializeField]
	private float _value01Factor;
	[SerializeField]
	private float _value02;
	[SerializeField]
	private float _value02Factor;
	
	public int guildSkillEffectId
	{
		get { return _guildSkillEffectId; }
		set { _guildSkillEffectId = value; }
	}

	public float value01
	{
		get { return _value01; }
		set { _value01 = value; }
	}

	public float value01Factor
	{
		get { return _value01Factor; }
		set { _value01Factor = value; }
	}

	public float value02
	{
		get { return _value02; }
		set { _value02 = value; }
	}

	public float value02Factor
	{
		get { return _value02Factor; }
		set { _value02Factor = value; }
	}
	
	public void ReadData(CsvHelper.CsvReader reader)
	{
		if (reader == null || reader.IsRecordEmpty())
			return;
		
		// The id column passes its raw text through DataFunc.ConvertHexU32, while the four float
		// columns use GetField<float>.
		guildSkillEffectId	= DataFunc.ConvertHexU32(reader.GetField(0));
		value01	= reader.GetField<float>(1);
		value01Factor	= reader.GetField<float>(2);
		value02	= reader.GetField<float>(3);
		value02Factor	= reader.GetField<float>(4);
	}
	/// <summary>
	/// Floats come back boxed, and value searches compare their ToString text. So 1.5f matches the
	/// value "1.5" but not "1.50".
	/// </summary>
	public object GetValueAtIndex(int index)
	{
		switch(index)
		{
			case iGuildSkillEffectId : return guildSkillEffectId;
			case iValue01 : return value01;
			case iValue01Factor : return value01Factor;
			case iValue02 : return value02;
			case iValue02Factor : return value02Factor;
		}
		return null;
	}
	
	/// <summary>
	/// other must not be null. Every field is a value type, so nothing is shared after the copy.
	/// </summary>
	public void CopyTo(GuildSkillData other)
	{
		other.guildSkillEffectId	= guildSkillEffectId;
		other.value01	= value01;
		other.value01Factor	= value01Factor;
		other.value02	= value02;
		other.value02Factor	= value02Factor;
	}
	
}
