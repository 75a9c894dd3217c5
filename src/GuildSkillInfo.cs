/*
 * One row of the guild skill info table: a skill id and name, three effect id/target pairs, a
 * shaderOff byte, an icon and a description. ReadData fills it from a CSV record, GetValueAtIndex
 * returns a field by column number, and CopyTo copies it onto another row.
 * GuildSkillInfoManager.GetData finds rows by guildSkillId.
 */
using System;
using UnityEngine;

//=====================================================
//GuildSkillInfo.cs
//date : 2024-07-24 오후 5:29:18
//=====================================================
[System.Serializable]
public class GuildSkillInfo {

	/// <summary>
	/// Constants 0 to 10 are both the CSV columns ReadData reads and the cases of GetValueAtIndex.
	/// Inserting a column means renumbering every later constant and read to match.
	/// </summary>
	public const byte iGuildSkillId = 0;
	public const byte iSkillName = 1;
	public const byte iEffect01Id = 2;
	public const byte iEffect01Target = 3;
	public const byte iEffect02Id = 4;
	public const byte iEffect02Target = 5;
	public const byte iEffect03Id = 6;
	public const byte iEffect03Target = 7;
	public const byte iShaderOff = 8;
	public const byte iSkillIcon = 9;
	public const byte iSkillDesc = 10;
	
	[SerializeField]
	private int _guildSkillId;
	[SerializeField]
	private string _skillName;
	[SerializeField]
	private int _effect01Id;
	[SerializeField]
	private byte _effect01Target;
	[SerializeField]
	private int _effect02Id;
	[SerializeField]
	private byte _effect02Target;
	[SerializeField]
	private int _effect03Id;
	[SerializeField]
	private byte _effect03Target;
	[SerializeField]
	private byte _shaderOff;
	[SerializeField]
	private string _skillIcon;
	[SerializeField]
	private string _skillDesc;
	
	public int guildSkillId
	{
		get { return _guildSkillId; }
		set { _guildSkillId = value; }
	}

	public string skillName
	{
		get { return _skillName; }
		set { _skillName = value; }
	}

	public int effect01Id
	{
		get { return _effect01Id; }
		set { _effect01Id = value; }
	}

	public byte effect01Target
	{
		get { return _effect01Target; }
		set { _effect01Target = value; }
	}

	public int effect02Id
	{
		get { return _effect02Id; }
		set { _effect02Id = value; }
	}

	public byte effect02Target
	{
		get { return _effect02Target; }
		set { _effect02Target = value; }
	}

	public int effect03Id
	{
		get { return _effect03Id; }
		set { _effect03Id = value; }
	}

	public byte effect03Target
	{
		get { return _effect03Target; }
		set { _effect03Target = value; }
	}

	public byte shaderOff
	{
		get { return _shaderOff; }
		set { _shaderOff = value; }
	}

	public string skillIcon
	{
		get { return _skillIcon; }
		set { _skillIcon = value; }
	}

	public string skillDesc
	{
		get { return _skillDesc; }
		set { _skillDesc = value; }
	}
	
	/// <summary>
	/// A null reader or an empty record leaves all fields as they were, so a reused row keeps its
	/// old values.
	/// </summary>
	public void ReadData(CsvHelper.CsvReader reader)
	{
		if (reader == null || reader.IsRecordEmpty())
			return;
		
		// Id columns pass their raw text through DataFunc.ConvertHexU32. The target and shaderOff
		// columns are read as bytes, which limits them to 0 to 255.
		guildSkillId	= DataFunc.ConvertHexU32(reader.GetField(0));
		skillName	= reader.GetField<string>(1);
		// Each effect is stored as a pair: its id column followed by its target byte in the next
		// column, for effects 1 to 3.
		effect01Id	= DataFunc.ConvertHexU32(reader.GetField(2));
		effect01Target	= reader.GetField<byte>(3);
		effect02Id	= DataFunc.ConvertHexU32(reader.GetField(4));
		effect02Target	= reader.GetField<byte>(5);
		effect03Id	= DataFunc.ConvertHexU32(reader.GetField(6));
		effect03Target	= reader.GetField<byte>(7);
		shaderOff	= reader.GetField<byte>(8);
		skillIcon	= reader.GetField<string>(9);
		skillDesc	= reader.GetField<string>(10);
	}
	/// <summary>
	/// Returns the boxed field, or null for any index outside 0 to 10. Strings come back as they
	/// are, so a value search on skillName compares the names directly as text.
	/// </summary>
	public object GetValueAtIndex(int index)
	{
		switch(index)
		{
			case iGuildSkillId : return guildSkillId; // 길드 스킬 id
			case iSkillName : return skillName; // 스킬명
			case iEffect01Id : return effect01Id; // 스킬이펙트 1
			case iEffect01Target : return effect01Target; // 스킬이펙트 1 Target
			case iEffect02Id : return effect02Id; // 스킬이펙트 2 
			case iEffect02Target : return effect02Target; // 스킬이펙트 2 Target
			case iEffect03Id : return effect03Id; // 스킬이펙트 3
			case iEffect03Target : return effect03Target; // 스킬이펙트 3 Target
			case iShaderOff : return shaderOff; // 쉐도우(쉐이더) OFF
			case iSkillIcon : return skillIcon; // 스킬 아이콘
			case iSkillDesc : return skillDesc; // 스킬 설명
		}
		return null;
	}
	
	/// <summary>
	/// other must not be null. skillName, skillIcon and skillDesc end up as the same string
	/// references in both rows.
	/// </summary>
	public void CopyTo(GuildSkillInfo other)
	{
		other.guildSkillId	= guildSkillId; // 길드 스킬 id
		other.skillName	= skillName; // 스킬명
		other.effect01Id	= effect01Id; // 스킬이펙트 1
		other.effect01Target	= effect01Target; // 스킬이펙트 1 Target
		other.effect02Id	= effect02Id; // 스킬이펙트 2 
		other.effect02Target	= effect02Target; // 스킬이펙트 2 Target
		other.effect03Id	= effect03Id; // 스킬이펙트 3
		other.effect03Target	= effect03Target; // 스킬이펙트 3 Target
		other.shaderOff	= shaderOff; // 쉐도우(쉐이더) OFF
		other.skillIcon	= skillIcon; // 스킬 아이콘
		other.skillDesc	= skillDesc; // 스킬 설명
	}
	
}
