using System;
using System.Collections.Generic;

/// <summary>
/// The player's account as the server keeps it: name, currencies, stamina, the running dungeon key,
/// counters and the event coin (LordUserManager.instance.lordUser, one object for the session).
/// Gold and cash are each two purses, a free one and a bought one: gold and cash read their sum,
/// setting gold sets the free purse.
/// </summary>
public class LordUser
{
	private int _gold = 0;
	private int _cashGold = 0;
	private int _jewelry = 0;
	private int _cashJewelry = 0;
	private int _stamina = 0;
	private int _maxStamina = 0;
	private int _eventCoinCode = -1;
	private int _eventCoin = 0;
	private readonly Dictionary<int, int> _alchemySetCounts = new Dictionary<int, int>();
	private readonly Dictionary<int, int> _maxAlchemySetCounts = new Dictionary<int, int>();

	public string nickName = string.Empty;
	public string myWord = string.Empty;
	public short userPermission = 0;

	public int manaStone = 0;
	public int coin = 0;
	public int friendShipPoint = 0;
	/// <summary>
	/// Seconds until the server adds the next stamina point.
	/// </summary>
	public int leftTimeUpdateStamina = 0;

	/// <summary>
	/// The key of the dungeon run in progress (0 for none); the result packets send it back.
	/// </summary>
	public int dungeonKey = 0;
	public bool replay = false;

	/// <summary>
	/// The cash held before the purchase in progress, to report what the purchase gave.
	/// </summary>
	public int cashBeforePurchased = 0;

	// Attendance counters: -1 until the server or the device's saved copy gives one.
	public int attendanceCheckCount = -1;
	public int shortTermAttendanceCheckCount = -1;
	public int shortTermTargetAttendanceCheckCount = -1;

	// Lifetime counters of the permanent achievements; they only grow.
	public int attendanceTotalCount = 0;
	public int pvpTotalWinCount = 0;
	public int dbWinTotalCount = 0;

	public int monthlyDeliveryRemainCount = 0;
	public bool monthlyDeliveryToastRequested = false;
	public DateTime monthlyDeliveryStartDate = DateTime.MinValue;

	public const short GMPermission = -100;

	public bool isGM { get { return userPermission == GMPermission; } }

	public int gold
	{
		get { return _gold + _cashGold; }
		set { _gold = value; }
	}

	public int cashGold
	{
		get { return _cashGold; }
		set { _cashGold = value; }
	}

	public int jewelry
	{
		get { return _jewelry; }
		set { _jewelry = value; }
	}

	public int cashJewelry
	{
		get { return _cashJewelry; }
		set { _cashJewelry = value; }
	}

	public int cash
	{
		get { return _jewelry + _cashJewelry; }
	}

	public int stamina { get { return _stamina; } }
	public int maxStamina { get { return _maxStamina; } }

	public int eventCoinCode { get { return _eventCoinCode; } }
	public int eventCoin { get { return _eventCoin; } }

	/// <summary>
	/// Sets the stamina and its maximum as the server counts them; a negative value is one the
	/// reply did not carry and keeps the one held.
	/// </summary>
	public void SetStamina(int stamina, int maxStamina)
	{
		if (maxStamina >= 0)
			_maxStamina = maxStamina;
		if (stamina >= 0)
			_stamina = stamina;
	}

	/// <summary>
	/// Sets the event coin to the server's count. A coin of another event replaces the one held; the
	/// answer is true then, so that the whole count is taken as new. A code of 0 or less is no coin
	/// and changes nothing.
	/// </summary>
	public bool SetEventCoin(int code, int count, string source = null, string target = null, string action = null)
	{
		if (code <= 0)
			return false;

		bool isNewCoin = _eventCoinCode != code;
		_eventCoinCode = code;
		_eventCoin = Math.Max(count, 0);
		return isNewCoin;
	}

	public bool AddEventCoin(int code, int count, string source = null, string target = null, string action = null)
	{
		if (code <= 0)
			return false;

		if (_eventCoinCode > 0 && _eventCoinCode != code)
			return false;

		_eventCoinCode = code;
		_eventCoin = Math.Max(_eventCoin + count, 0);
		return true;
	}

	public void SetAlcemySetCount(int grade, int count)
	{
		_alchemySetCounts[grade] = count;
	}

	public void SetMaxAlcemySetCount(int grade, int maxCount)
	{
		_maxAlchemySetCounts[grade] = maxCount;
	}
}
