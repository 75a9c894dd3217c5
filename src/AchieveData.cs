using System;
using UnityEngine;

/// <summary>
/// One step of an achievement: its code (achieveNumber, the managed id: tab digit, subject, order),
/// the tab and kind, the order in its chain, the texts, the points, the count to reach, where the
/// "go to" button leads (place, achieveUnique) and the reward (rewardType with two values).
/// </summary>
[System.Serializable]
public class AchieveData
{
	[SerializeField] private int _id;
	[SerializeField] private int _achieveNumber;
	[SerializeField] private int _achieveType;
	[SerializeField] private int _achieveTap;
	[SerializeField] private int _achieveOrder;
	[SerializeField] private string _achieveName;
	[SerializeField] private string _achieveDisc;
	[SerializeField] private int _achievePoint;
	[SerializeField] private int _achieveCondition;
	[SerializeField] private int _place;
	[SerializeField] private int _achieveUnique;
	[SerializeField] private int _rewardType = -1;
	[SerializeField] private int _rewardValue;
	[SerializeField] private int _rewardValue2;

	/// <summary>
	/// The row's id; the guide quest shows the shop product of this id as the final reward.
	/// </summary>
	public int id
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

	public int achieveNumber
	{
		get
		{
			return _achieveNumber;
		}
		set
		{
			_achieveNumber = value;
		}
	}

	public int achieveType
	{
		get
		{
			return _achieveType;
		}
		set
		{
			_achieveType = value;
		}
	}

	/// <summary>
	/// The tab (AchievementType).
	/// </summary>
	public int achieveTap
	{
		get
		{
			return _achieveTap;
		}
		set
		{
			_achieveTap = value;
		}
	}

	/// <summary>
	/// The step in its chain, from 1.
	/// </summary>
	public int achieveOrder
	{
		get
		{
			return _achieveOrder;
		}
		set
		{
			_achieveOrder = value;
		}
	}

	public string achieveName
	{
		get
		{
			return _achieveName;
		}
		set
		{
			_achieveName = value;
		}
	}

	public string achieveDisc
	{
		get
		{
			return _achieveDisc;
		}
		set
		{
			_achieveDisc = value;
		}
	}

	public int achievePoint
	{
		get
		{
			return _achievePoint;
		}
		set
		{
			_achievePoint = value;
		}
	}

	public int achieveCondition
	{
		get
		{
			return _achieveCondition;
		}
		set
		{
			_achieveCondition = value;
		}
	}

	/// <summary>
	/// Where the "go to menu" button leads (AchievementToMenuType).
	/// </summary>
	public int place
	{
		get
		{
			return _place;
		}
		set
		{
			_place = value;
		}
	}

	/// <summary>
	/// The region, dungeon or recruit the place names.
	/// </summary>
	public int achieveUnique
	{
		get
		{
			return _achieveUnique;
		}
		set
		{
			_achieveUnique = value;
		}
	}

	/// <summary>
	/// The reward's RewardType; -1 for none.
	/// </summary>
	public int rewardType
	{
		get
		{
			return _rewardType;
		}
		set
		{
			_rewardType = value;
		}
	}

	public int rewardValue
	{
		get
		{
			return _rewardValue;
		}
		set
		{
			_rewardValue = value;
		}
	}

	public int rewardValue2
	{
		get
		{
			return _rewardValue2;
		}
		set
		{
			_rewardValue2 = value;
		}
	}
}
