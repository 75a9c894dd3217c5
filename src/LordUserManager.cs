using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the player's lord: the account (lordUser) and the lord's data (lordData). While a visited
/// lord's camp is shown, lordData and UpdateServerData answer for the visited lord instead, from a
/// cache kept per lord (ClearVisitCache); the account and myLordData stay the player's own. Found in
/// the scene, or created there on first use and kept across scene loads.
/// </summary>
public partial class LordUserManager : MonoBehaviour
{
	private static LordUserManager _instance;

	public static LordUserManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(LordUserManager)) as LordUserManager;
				if (_instance == null)
				{
					GameObject managerObject = new GameObject("LordUserManager");
					_instance = managerObject.AddComponent<LordUserManager>();
					DontDestroyOnLoad(managerObject);
				}
			}
			return _instance;
		}
	}

	private readonly LordUser _lordUser = new LordUser();
	private readonly LordData _lordData = new LordData();
	private readonly Dictionary<long, LordData> _visitLordDatas = new Dictionary<long, LordData>();

	public LordUser lordUser { get { return _lordUser; } }

	public LordData lordData
	{
		get
		{
			if (!InventoryVisit.isVisiting)
				return _lordData;

			long lordId = InventoryVisit.visitLordId;
			LordData visitData;
			if (!_visitLordDatas.TryGetValue(lordId, out visitData))
			{
				visitData = new LordData();
				visitData.lordID = lordId;
				_visitLordDatas.Add(lordId, visitData);
			}
			return visitData;
		}
	}

	public LordData myLordData { get { return _lordData; } }

	/// <summary>
	/// The player's own lord id, also during a visit (chat lines are told apart by it).
	/// </summary>
	public long originalLordID { get { return _lordData.lordID; } }

	public void ClearVisitCache(long userId)
	{
		_visitLordDatas.Remove(userId);
	}

	/// <summary>
	/// Applies the lord's state a reply carries and answers which lord fields it changed. A value
	/// the reply did not carry (-1, an empty name, level 0) keeps the one held. With isChangedOnly
	/// false every field the reply carried is named, as the login's full state needs; with
	/// isLevelUpCheck a risen level also names the lord gauge, which starts anew. The inventory slots
	/// the reply carries go to the monster and equipment inventories. During a visit only the visited
	/// lord's data (id, level, points) is set, never the player's account.
	/// </summary>
	public LordFlag UpdateServerData(LordInfo lordInfo, bool isLevelUpCheck = false, bool isChangedOnly = true)
	{
		LordFlag flag = (LordFlag)0;
		if (lordInfo == null)
			return flag;

		LordData data = lordData;
		if (lordInfo.lord_idx >= 0)
			data.lordID = lordInfo.lord_idx;

		if (lordInfo.lord_level > 0)
		{
			int beforeLevel = data.lordLevel;
			data.lordLevel = lordInfo.lord_level;
			flag |= Changed(beforeLevel, data.lordLevel, LordFlag.Level, isChangedOnly);
			if (isLevelUpCheck && data.lordLevel > beforeLevel)
				flag |= LordFlag.LordGauge;
		}

		int beforeBattlePoint = data.battlePoint;
		int beforeSupportPoint = data.supportPoint;
		bool isPointCarried = false;
		if (lordInfo.bt_lord_point >= 0)
		{
			data.battlePoint = lordInfo.bt_lord_point;
			isPointCarried = true;
		}
		if (lordInfo.ut_lord_point >= 0)
		{
			data.supportPoint = lordInfo.ut_lord_point;
			isPointCarried = true;
		}
		if (isPointCarried && (!isChangedOnly || beforeBattlePoint != data.battlePoint || beforeSupportPoint != data.supportPoint))
			flag |= LordFlag.Lordpoint;

		if (InventoryVisit.isVisiting)
			return flag;

		LordUser user = _lordUser;
		if (!string.IsNullOrEmpty(lordInfo.nick_name))
		{
			string beforeName = user.nickName;
			user.nickName = lordInfo.nick_name;
			if (!isChangedOnly || beforeName != user.nickName)
				flag |= LordFlag.NickName;
		}

		if (lordInfo.user_permission != -1)
			user.userPermission = lordInfo.user_permission;

		int beforeGold = user.gold;
		bool isGoldCarried = false;
		if (lordInfo.gold >= 0)
		{
			user.gold = lordInfo.gold;
			isGoldCarried = true;
		}
		if (lordInfo.cash_gold >= 0)
		{
			user.cashGold = lordInfo.cash_gold;
			isGoldCarried = true;
		}
		if (isGoldCarried)
			flag |= Changed(beforeGold, user.gold, LordFlag.Gold, isChangedOnly);

		int beforeCash = user.cash;
		bool isCashCarried = false;
		if (lordInfo.jewelry >= 0)
		{
			user.jewelry = lordInfo.jewelry;
			isCashCarried = true;
		}
		if (lordInfo.cash_jewelry >= 0)
		{
			user.cashJewelry = lordInfo.cash_jewelry;
			isCashCarried = true;
		}
		if (isCashCarried)
			flag |= Changed(beforeCash, user.cash, LordFlag.Cash, isChangedOnly);

		if (lordInfo.manastone >= 0)
		{
			int before = user.manaStone;
			user.manaStone = lordInfo.manastone;
			flag |= Changed(before, user.manaStone, LordFlag.ManaStone, isChangedOnly);
		}

		if (lordInfo.coin >= 0)
		{
			int before = user.coin;
			user.coin = lordInfo.coin;
			flag |= Changed(before, user.coin, LordFlag.Coin, isChangedOnly);
		}

		if (lordInfo.friendship_point >= 0)
		{
			int before = user.friendShipPoint;
			user.friendShipPoint = lordInfo.friendship_point;
			flag |= Changed(before, user.friendShipPoint, LordFlag.FriendshipPoint, isChangedOnly);
		}

		if (lordInfo.stamina >= 0 || lordInfo.max_stamina >= 0)
		{
			int beforeStamina = user.stamina;
			int beforeMaxStamina = user.maxStamina;
			user.SetStamina(lordInfo.stamina, lordInfo.max_stamina);
			if (!isChangedOnly || beforeStamina != user.stamina || beforeMaxStamina != user.maxStamina)
				flag |= LordFlag.Stamina;
		}

		if (lordInfo.max_monster_slot >= 0 || lordInfo.max_equipment_slot >= 0)
		{
			int beforeMonsterSlot = InventoryMonsterManager.instance.maxCount;
			int beforeEquipmentSlot = InventoryEquipmentManager.instance.maxCount;
			if (lordInfo.max_monster_slot >= 0)
				InventoryMonsterManager.instance.maxCount = lordInfo.max_monster_slot;
			if (lordInfo.max_equipment_slot >= 0)
				InventoryEquipmentManager.instance.maxCount = lordInfo.max_equipment_slot;
			if (!isChangedOnly || beforeMonsterSlot != InventoryMonsterManager.instance.maxCount
				|| beforeEquipmentSlot != InventoryEquipmentManager.instance.maxCount)
				flag |= LordFlag.InventoryCapacity;
		}

		return flag;
	}

	private static LordFlag Changed(int before, int after, LordFlag field, bool isChangedOnly)
	{
		return (!isChangedOnly || before != after) ? field : (LordFlag)0;
	}
}
