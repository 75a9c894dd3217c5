/*
 * One row of the guild rank table: a rank number plus six bool flags. ReadData fills it from a CSV
 * record, GetValueAtIndex returns a field by column number, and CopyTo copies the row onto
 * another. The i-constants number the columns for both ReadData and GetValueAtIndex.
 */
using System;
using UnityEngine;

//=====================================================
//GuildRank.cs
//date : 2024-07-24 오후 1:01:42
//=====================================================
[System.Serializable]
public class GuildRank {

	public const byte iMemberRank = 0;
	public const byte iRankAdjust = 1;
	public const byte iInvitation = 2;
	public const byte iConsectAdmission = 3;
	public const byte iMemberEjectment = 4;
	public const byte iMasterTakeover = 5;
	public const byte iGuildBreakup = 6;
	
	/// <summary>
	/// memberRank is a byte, so rank values lie between 0 and 255.
	/// </summary>
	[SerializeField]
	private byte _memberRank;
	[SerializeField]
	private bool _rankAdjust;
	[SerializeField]
	private bool _invitation;
	[SerializeField]
	private bool _consectAdmission;
	[SerializeField]
	private bool _memberEjectment;
	[SerializeField]
	private bool _masterTakeover;
	[SerializeField]
	private bool _guildBreakup;
	
	public byte memberRank
	{
		get { return _memberRank; }
		set { _memberRank = value; }
	}

	public bool rankAdjust
	{
		get { return _rankAdjust; }
		set { _rankAdjust = value; }
	}

	public bool invitation
	{
		get { return _invitation; }
		set { _invitation = value; }
	}

	public bool consectAdmission
	{
		get { return _consectAdmission; }
		set { _consectAdmission = value; }
	}

	public bool memberEjectment
	{
		get { return _memberEjectment; }
		set { _memberEjectment = value; }
	}

	public bool masterTakeover
	{
		get { return _masterTakeover; }
		set { _masterTakeover = value; }
	}

	public bool guildBreakup
	{
		get { return _guildBreakup; }
		set { _guildBreakup = value; }
	}
	
	public void ReadData(CsvHelper.CsvReader reader)
	{
		if (reader == null || reader.IsRecordEmpty())
			return;
		
		memberRank	= reader.GetField<byte>(0);
		// Columns 1 to 6 are parsed by GetField<bool>; CsvHelper throws if the text cannot be
		// converted to a bool.
		rankAdjust	= reader.GetField<bool>(1);
		invitation	= reader.GetField<bool>(2);
		consectAdmission	= reader.GetField<bool>(3);
		memberEjectment	= reader.GetField<bool>(4);
		masterTakeover	= reader.GetField<bool>(5);
		guildBreakup	= reader.GetField<bool>(6);
	}
	/// <summary>
	/// Bools come back boxed and print as "True" or "False". So a search such as
	/// GuildRankManager.GetIndexWithValue(GuildRank.iInvitation, true) matches, but passing the
	/// string "true" does not.
	/// </summary>
	public object GetValueAtIndex(int index)
	{
		switch(index)
		{
			case iMemberRank : return memberRank; // 등급
			case iRankAdjust : return rankAdjust; // 등급조정
			case iInvitation : return invitation; // 길드 초대
			// iConsectAdmission has no column note, but like the rest it is the bool read from its
			// own column, here 3.
			case iConsectAdmission : return consectAdmission;
			case iMemberEjectment : return memberEjectment; // 강제 방출
			case iMasterTakeover : return masterTakeover; // 맨장권한 위임
			case iGuildBreakup : return guildBreakup; // 길드 해체
		}
		return null;
	}
	
	/// <summary>
	/// other must not be null. All seven fields are value types, so the copy shares nothing with
	/// this row.
	/// </summary>
	public void CopyTo(GuildRank other)
	{
		other.memberRank	= memberRank; // 등급
		other.rankAdjust	= rankAdjust; // 등급조정
		other.invitation	= invitation; // 길드 초대
		other.consectAdmission	= consectAdmission;
		other.memberEjectment	= memberEjectment; // 강제 방출
		other.masterTakeover	= masterTakeover; // 맨장권한 위임
		other.guildBreakup	= guildBreakup; // 길드 해체
	}
	
}
