/*
 * One row of the guild raid reward table. ReadData fills its seventeen fields from a CSV record,
 * GetValueAtIndex returns any field by its column number, and CopyTo duplicates the row into
 * another instance. The i-constants are those column numbers, shared by the CSV reads and by
 * lookups that pass a field number.
 */
using System;
using UnityEngine;

//=====================================================
//GuildRaidReward.cs
//date : 2024-07-26 오후 5:22:56
//=====================================================
[System.Serializable]
public class GuildRaidReward {

	/// <summary>
	/// Each constant equals the CSV column ReadData reads for that field and the case
	/// GetValueAtIndex answers for it. Changing one without the other two makes a lookup return a
	/// different field than intended.
	/// </summary>
	public const byte iRaidrewardType = 0;
	public const byte iRewardId = 1;
	public const byte iRewardTitle = 2;
	public const byte iRewardDesc = 3;
	public const byte iRewardTitleIcon = 4;
	public const byte iValueMin = 5;
	public const byte iValueMax = 6;
	public const byte iItemCode = 7;
	public const byte iItemNum = 8;
	public const byte iGacha01 = 9;
	public const byte iGacha01Num = 10;
	public const byte iRandomItemValue1 = 11;
	public const byte iGacha02 = 12;
	public const byte iGacha02Num = 13;
	public const byte iRandomItemValue2 = 14;
	public const byte iGold = 15;
	public const byte iManastone = 16;
	
	/// <summary>
	/// SerializeField makes Unity store these private fields in the asset; the public properties
	/// below only wrap them.
	/// </summary>
	[SerializeField]
	private byte _raidrewardType;
	[SerializeField]
	private int _rewardId;
	[SerializeField]
	private string _rewardTitle;
	[SerializeField]
	private string _rewardDesc;
	[SerializeField]
	private string _rewardTitleIcon;
	[SerializeField]
	private float _valueMin;
	[SerializeField]
	private float _valueMax;
	[SerializeField]
	private int _itemCode;
	[SerializeField]
	private int _itemNum;
	[SerializeField]
	private int _gacha01;
	[SerializeField]
	private int _gacha01Num;
	[SerializeField]
	private byte _randomItemValue1;
	[SerializeField]
	private int _gacha02;
	[SerializeField]
	private int _gacha02Num;
	[SerializeField]
	private byte _randomItemValue2;
	[SerializeField]
	private int _gold;
	[SerializeField]
	private int _manastone;
	
	public byte raidrewardType
	{
		get { return _raidrewardType; }
		set { _raidrewardType = value; }
	}

	public int rewardId
	{
		get { return _rewardId; }
		set { _rewardId = value; }
	}

	public string rewardTitle
	{
		get { return _rewardTitle; }
		set { _rewardTitle = value; }
	}

	public string rewardDesc
	{
		get { return _rewardDesc; }
		set { _rewardDesc = value; }
	}

	public string rewardTitleIcon
	{
		get { return _rewardTitleIcon; }
		set { _rewardTitleIcon = value; }
	}

	public float valueMin
	{
		get { return _valueMin; }
		set { _valueMin = value; }
	}

	public float valueMax
	{
		get { return _valueMax; }
		set { _valueMax = value; }
	}

	public int itemCode
	{
		get { return _itemCode; }
		set { _itemCode = value; }
	}

	public int itemNum
	{
		get { return _itemNum; }
		set { _itemNum = value; }
	}

	public int gacha01
	{
		get { return _gacha01; }
		set { _gacha01 = value; }
	}

	public int gacha01Num
	{
		get { return _gacha01Num; }
		set { _gacha01Num = value; }
	}

	public byte randomItemValue1
	{
		get { return _randomItemValue1; }
		set { _randomItemValue1 = value; }
	}

	public int gacha02
	{
		get { return _gacha02; }
		set { _gacha02 = value; }
	}

	public int gacha02Num
	{
		get { return _gacha02Num; }
		set { _gacha02Num = value; }
	}

	public byte randomItemValue2
	{
		get { return _randomItemValue2; }
		set { _randomItemValue2 = value; }
	}

	public int gold
	{
		get { return _gold; }
		set { _gold = value; }
	}

	public int manastone
	{
		get { return _manastone; }
		set { _manastone = value; }
	}
	
	/// <summary>
	/// A null reader or an empty record returns at once, leaving every field at the value it
	/// already had.
	/// </summary>
	public void ReadData(CsvHelper.CsvReader reader)
	{
		if (reader == null || reader.IsRecordEmpty())
			return;
		
		raidrewardType	= reader.GetField<byte>(0);
		// Id and code columns pass their raw field text through DataFunc.ConvertHexU32 instead of
		// using a typed GetField read.
		rewardId	= DataFunc.ConvertHexU32(reader.GetField(1));
		rewardTitle	= reader.GetField<string>(2);
		rewardDesc	= reader.GetField<string>(3);
		rewardTitleIcon	= reader.GetField<string>(4);
		// valueMin and valueMax are read as written; nothing in this class orders them or checks
		// the range.
		valueMin	= reader.GetField<float>(5);
		valueMax	= reader.GetField<float>(6);
		itemCode	= DataFunc.ConvertHexU32(reader.GetField(7));
		itemNum	= reader.GetField<int>(8);
		gacha01	= DataFunc.ConvertHexU32(reader.GetField(9));
		gacha01Num	= reader.GetField<int>(10);
		// randomItemValue1 and randomItemValue2 are bytes, so columns 11 and 14 must hold 0 to 255
		// for GetField<byte> to read them.
		randomItemValue1	= reader.GetField<byte>(11);
		gacha02	= DataFunc.ConvertHexU32(reader.GetField(12));
		gacha02Num	= reader.GetField<int>(13);
		randomItemValue2	= reader.GetField<byte>(14);
		gold	= reader.GetField<int>(15);
		manastone	= reader.GetField<int>(16);
	}
	/// <summary>
	/// Returns the field boxed as object, or null for any number outside 0 to 16. For example,
	/// index 15 gives gold, a boxed int such as 500 that prints "500" in text comparisons.
	/// </summary>
	public object GetValueAtIndex(int index)
	{
		switch(index)
		{
			case iRaidrewardType : return raidrewardType; // 레이드 보상 타입
			case iRewardId : return rewardId; // 보상 ID
			case iRewardTitle : return rewardTitle; // 보상 제목
			case iRewardDesc : return rewardDesc; // 보상 설명
			case iRewardTitleIcon : return rewardTitleIcon; // 보상 타이틀 아이콘
			case iValueMin : return valueMin; // 그룹 보상 보상 Value 하한 값
			case iValueMax : return valueMax; // 그룹 보상 보상 Value 상한 값
			case iItemCode : return itemCode; // 상자 Hero_id
			case iItemNum : return itemNum; // 상자 개수
			case iGacha01 : return gacha01; //  확정 Gacha Id
			case iGacha01Num : return gacha01Num; // 확정 Gacha 회수
			case iRandomItemValue1 : return randomItemValue1; // 랜덤 legend 혹은 hero 보상 갯수
			case iGacha02 : return gacha02; //  추가 Gacha Id
			case iGacha02Num : return gacha02Num; // 추가 Gacha 회수
			case iRandomItemValue2 : return randomItemValue2;
			case iGold : return gold;
			case iManastone : return manastone;
		}
		return null;
	}
	
	/// <summary>
	/// other must not be null. The three strings end up shared by both rows, and every other field
	/// is a value type copied outright.
	/// </summary>
	public void CopyTo(GuildRaidReward other)
	{
		other.raidrewardType	= raidrewardType; // 레이드 보상 타입
		other.rewardId	= rewardId; // 보상 ID
		other.rewardTitle	= rewardTitle; // 보상 제목
		other.rewardDesc	= rewardDesc; // 보상 설명
		other.rewardTitleIcon	= rewardTitleIcon; // 보상 타이틀 아이콘
		other.valueMin	= valueMin; // 그룹 보상 보상 Value 하한 값
		other.valueMax	= valueMax; // 그룹 보상 보상 Value 상한 값
		other.itemCode	= itemCode; // 상자 Hero_id
		other.itemNum	= itemNum; // 상자 개수
		other.gacha01	= gacha01; //  확정 Gacha Id
		other.gacha01Num	= gacha01Num; // 확정 Gacha 회수
		other.randomItemValue1	= randomItemValue1; // 랜덤 legend 혹은 hero 보상 갯수
		other.gacha02	= gacha02; //  추가 Gacha Id
		other.gacha02Num	= gacha02Num; // 추가 Gacha 회수
		other.randomItemValue2	= randomItemValue2;
		other.gold	= gold;
		other.manastone	= manastone;
	}
	
}
