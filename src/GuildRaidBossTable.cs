using System;
using UnityEngine;

//=====================================================
//GuildRaidBossTable.cs
//date : 2022-11-10 오전 1:58:36
//=====================================================
[System.Serializable]
public class GuildRaidBossTable {

	/// <summary>
	/// Field ordinals for GetValueAtIndex; each also matches its CSV column number in ReadData.
	/// </summary>
	public const byte iSpawnGroupId = 0;
	public const byte iSpawnNum = 1;
	public const byte iMonsterId = 2;
	public const byte iSkillId = 3;
	public const byte iSpawnCount = 4;
	public const byte iClearScore = 5;
	public const byte iSpawnScale = 6;
	public const byte iStringId = 7;
	public const byte iCamaraScale = 8;
	
	[SerializeField]
	private byte _spawnGroupId;
	[SerializeField]
	private byte _spawnNum;
	[SerializeField]
	private int _monsterId;
	[SerializeField]
	private int _skillId;
	[SerializeField]
	private byte _spawnCount;
	[SerializeField]
	private float _clearScore;
	[SerializeField]
	private float _spawnScale;
	[SerializeField]
	private int _stringId;
	[SerializeField]
	private float _camaraScale;
	
	public byte spawnGroupId
	{
		get { return _spawnGroupId; }
		set { _spawnGroupId = value; }
	}

	public byte spawnNum
	{
		get { return _spawnNum; }
		set { _spawnNum = value; }
	}

	public int monsterId
	{
		get { return _monsterId; }
		set { _monsterId = value; }
	}

	public int skillId
	{
		get { return _skillId; }
		set { _skillId = value; }
	}

	public byte spawnCount
	{
		get { return _spawnCount; }
		set { _spawnCount = value; }
	}

	public float clearScore
	{
		get { return _clearScore; }
		set { _clearScore = value; }
	}

	public float spawnScale
	{
		get { return _spawnScale; }
		set { _spawnScale = value; }
	}

	public int stringId
	{
		get { return _stringId; }
		set { _stringId = value; }
	}

	public float camaraScale
	{
		get { return _camaraScale; }
		set { _camaraScale = value; }
	}
	
	public void ReadData(CsvHelper.CsvReader reader)
	{
		// An empty record leaves every field at its previous value rather than clearing it.
		if (reader == null || reader.IsRecordEmpty())
			return;
		
		spawnGroupId	= reader.GetField<byte>(0);
		spawnNum	= reader.GetField<byte>(1);
		// Id columns are hex text, turned into int through ConvertHexU32 instead of a plain
		// numeric parse.
		monsterId	= DataFunc.ConvertHexU32(reader.GetField(2));
		skillId	= DataFunc.ConvertHexU32(reader.GetField(3));
		spawnCount	= reader.GetField<byte>(4);
		// Scores are floats, so the running total for a clear is summed from each row's
		// clearScore, for example 1 + 1 + 1 = 3.
		clearScore	= reader.GetField<float>(5);
		spawnScale	= reader.GetField<float>(6);
		stringId	= DataFunc.ConvertHexU32(reader.GetField(7));
		camaraScale	= reader.GetField<float>(8);
	}
	public object GetValueAtIndex(int index)
	{
		switch(index)
		{
			case iSpawnGroupId : return spawnGroupId; // 레이드 스폰 그룹
			case iSpawnNum : return spawnNum; // 스폰 번호
			case iMonsterId : return monsterId; // 몬스터 ID
			case iSkillId : return skillId; // 스킬 ID
			case iSpawnCount : return spawnCount; // 같은 n 번째 몬스터 스폰하는데 몇번 스폰할것인지 
			case iClearScore : return clearScore; // n번째 몹 잡으면 오르는 점수 (전체 3점이라서 1점 / 1점 / 1점 컸을 때 클리어)
			case iSpawnScale : return spawnScale; // 스폰 몬스터 스케일
			case iStringId : return stringId; // n 번째 몹 혹은 게임이 클리어됐을 때 말풍선 Id
			case iCamaraScale : return camaraScale; // 카메라와 몬스터 거리
		}
		// Any ordinal outside 0 to 8 returns null, and the managers then call ToString on that
		// null.
		return null;
	}
	
	/// <summary>
	/// Copies every field into an existing row; reference fields are not involved, since all fields
	/// are value types.
	/// </summary>
	public void CopyTo(GuildRaidBossTable other)
	{
		other.spawnGroupId	= spawnGroupId; // 레이드 스폰 그룹
		other.spawnNum	= spawnNum; // 스폰 번호
		other.monsterId	= monsterId; // 몬스터 ID
		other.skillId	= skillId; // 스킬 ID
		other.spawnCount	= spawnCount; // 같은 n 번째 몬스터 스폰하는데 몇번 스폰할것인지 
		other.clearScore	= clearScore; // n번째 몹 잡으면 오르는 점수 (전체 3점이라서 1점 / 1점 / 1점 컸을 때 클리어)
		other.spawnScale	= spawnScale; // 스폰 몬스터 스케일
		other.stringId	= stringId; // n 번째 몹 혹은 게임이 클리어됐을 때 말풍선 Id
		other.camaraScale	= camaraScale; // 카메라와 몬스터 거리
	}
	
}
