/*
 * Builds request packets for the game and shop servers and hands each to _Send together with the
 * handler that should process its response, returning or dropping _Send's accept flag depending on
 * the method. Battle result requests (cancelled PVP, dimension stage, infinity dungeon) are
 * serialized to the single ES2 slot Global.tagSave so a matching Fallback method can reload and
 * resend them; because all three share that slot, a fallback resends only the most recently saved
 * packet and must deserialize it as the same type. Purchase and birthday requests are registered
 * with AddPacketResend only after _Send accepts them. Several list reads reset PacketLockManager's
 * waitingServerTime once a send is accepted.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using NxJSON;

public partial class NetworkManager : MonoBehaviour, NPA.INPListenerType, NPA.INPListener, NPA.INPRecvNotificationListener, NPA.INPBannerListener, NPA.INPOnCloseListener, NPA.INPPlateListener
{
	#region REQ_RESULT_PVP FOR_CANCELLED_RESTORATION
	/// <summary>
	/// Reports a forced loss for a PVP match whose restoration was cancelled; is_win is always
	/// false here. The packet is saved to Global.tagSave whether or not _Send accepted it, so
	/// FallbackSendReqPVPResultForCancelledRestoration can replay it later.
	/// </summary>
	public bool SendReqPVPResultForCancelledRestoration(int dungeonId, int dungeonKey)
	{
		#region RESULT
		Packet_REQ_RESULT_PVP packet = new Packet_REQ_RESULT_PVP();

		// Lower-case hex without padding, e.g. dungeonId 255 gives "ff", unlike the upper-case "X"
		// used by the matching and start requests.
		packet.dg_code = dungeonId.ToString("x");
		packet.dungeon_key = dungeonKey;
		packet.is_win = false;
		var result = _Send(NetworkDefine.urlGameServer, packet, OnReqPVPResultForCancelledRestoration);
		ES2.Save(UtilFunc.JsonSerialize(packet), Global.tagSave);
		return result;
		#endregion RESULT

	}
	/// <summary>
	/// Reloads whatever packet is in Global.tagSave as a PVP result and resends it; the message box
	/// result is not read, so the resend happens for any button. It must only follow
	/// SendReqPVPResultForCancelledRestoration, since a dimension or infinity result saved later
	/// would overwrite the slot.
	/// </summary>
	public void FallbackSendReqPVPResultForCancelledRestoration(MessageBoxResult result)
	{
		var packet = UtilFunc.JsonDeserialize<Packet_REQ_RESULT_PVP>(ES2.Load<string>(Global.tagSave));
		_Send(NetworkDefine.urlGameServer, packet, OnReqPVPResultForCancelledRestoration);
	}
	#endregion //! REQ_RESULT_PVP FOR_CANCELLED_RESTORATION

	#region GET_VISIT_ATTACK_TEAM_PVP
	/// <summary>
	/// Requests another lord's attack team by their index; the send's accept flag is returned
	/// unchanged.
	/// </summary>
	public bool SendVisitPVPUser(long userId)
	{
		var packet = new Packet_GET_VISIT_ATTACK_TEAM_PVP();
		packet.req_lord_idx = userId;
		return _Send(NetworkDefine.urlGameServer, packet, OnVisitPVPUser);
	}
	#endregion //! GET_VISIT_ATTACK_TEAM_PVP

	#region SERVER_CHECK
	#region GET_SERVER_INFO
	/// <summary>
	/// Meant as a message box callback, so the retry is driven by the player's answer.
	/// </summary>
	public void ResendGetServerInfo(MessageBoxResult result)
	{
		// Anything other than OK drops the retry.
		if (result.resultType == MessageBoxResultType.OK)
			SendGetServerInfo();
	}
	#endregion //! GET_SERVER_INFO
	#endregion //! SERVER_CHECK

	#region SHOP
	#region UI
	/// <summary>
	/// Sends the shop time index currently held by ShopManager, so the list returned matches the
	/// shop opening period the client has.
	/// </summary>
	public bool SendShopDataList()
	{
		var packet = new Packet_GET_SHOP_LIST();
        packet.shop_time_idx = ShopManager.instance.shopOpenTimeIdx;

		return _Send(NetworkDefine.urlShopServer, packet, OnShopListData);
	}
	#endregion 

	#region STAMINA
	#region SHOP_RECHARGE
	/// <summary>
	/// Buys one unit of a fixed shop code, formatted as upper-case hex the same way other shop
	/// codes in this class are.
	/// </summary>
	public bool SendShopRechargeStamina()
	{
		var packet = new Packet_SHOP_BUY();
		packet.shop_code = 0x100001.ToString("X");
		packet.buy_count = 1;

		return _Send(NetworkDefine.urlShopServer, packet, OnShopRechargeStamina);
	}
	#endregion 
	#endregion 

	#region BUY / SELL
	#region BUY
	#region GAMEDATA
	/// <summary>
	/// eventNumber defaults to -1 and is sent as-is when the caller has no event; the accept flag
	/// from _Send is discarded.
	/// </summary>
	public void SendShopBuy(string shop_code, int buy_count, int eventNumber = -1)
	{
		var packet = new Packet_SHOP_BUY();
		packet.shop_code = shop_code;
		packet.buy_count = buy_count;
		packet.event_no = eventNumber;
		_Send(NetworkDefine.urlShopServer, packet, OnShopBuy);
	}
	#endregion //! GAMEDATA
	#endregion //! BUY

	#region SELL
	#region GAMEDATA
	public void SendContentsShopBuy(string shop_code, int buyCount)
	{
		var packet = new Packet_SHOP_BUY_CONTENTS();
		packet.shop_code = shop_code;
		packet.buy_count = buyCount;
		
		_Send(NetworkDefine.urlShopServer, packet, OnContentsShopBuy);
	}
	/// <summary>
	/// Only a send that _Send accepted is registered for resend, keyed by the packet's CMD with the
	/// same response handler, so a rejected send leaves nothing queued.
	/// </summary>
	public void SendShopBuyDungeonResurrectionWithCash(string shop_code, int buy_count)
	{
		var packet = new Packet_SHOP_BUY();
		packet.shop_code = shop_code;
		packet.buy_count = buy_count;

		if (_Send(NetworkDefine.urlShopServer, packet, OnShopBuyDungeonResurrectionWithCash))
		{
			AddPacketResend(packet.CMD, packet, OnShopBuyDungeonResurrectionWithCash);
		}
	}

	/// <summary>
	/// Recharge purchases always buy a count of 1; the region id goes out as upper-case hex, e.g.
	/// 26 becomes "1A".
	/// </summary>
	public void SendShopBuyRechageRegionClearCount(string shop_code, int regionID)
	{
		var packet = new Packet_SHOP_BUY();
		packet.shop_code = shop_code;
		packet.buy_count = 1;
		packet.region_code = regionID.ToString("X");
		_Send(NetworkDefine.urlShopServer, packet, OnShopBuyRechageRegionCount);
	}

	/// <summary>
	/// Same as the region recharge but fills dungeon_code instead of region_code, also as
	/// upper-case hex.
	/// </summary>
	public void SendShopBuyRechageDungeonClearCount(string shop_code, int dungeonID)
	{
		var packet = new Packet_SHOP_BUY();
		packet.shop_code = shop_code;
		packet.buy_count = 1;
		packet.dungeon_code = dungeonID.ToString("X");
		_Send(NetworkDefine.urlShopServer, packet, OnShopBuyRechageDungeonCount);
	}

	/// <summary>
	/// An empty or null list logs an error and sends nothing.
	/// </summary>
	public void SendShopSell(SellItemType sellType, List<long> shop_codes)
	{
		if (shop_codes == null || shop_codes.Count <= 0)
		{
			Debug.LogError(" No Shop Sell Item Code Data ");
			return;
		}

		var packet = new Packet_SHOP_SELL();
		// SellItemType.None returns silently after the packet is created, so nothing is sent and
		// no error is logged.
		if (sellType == SellItemType.None)
			return;

		// Only mon maps to "mon"; every other non-None value is sent as "equip".
		if (sellType == SellItemType.mon)
			packet.sell_sutff_type = "mon";
		else
			packet.sell_sutff_type = "equip";

		packet.stuff_array = shop_codes;
		_Send(NetworkDefine.urlShopServer, packet, OnShopSellItem);
	}
	#endregion //! GAMEDATA
	#endregion //! SELL
	#endregion //! BUY / SELL

	#region SHOP INAPP
	#region ENABLE_BUY
	/// <summary>
	/// Asks the shop server whether the product may be bought before payment; the packet is logged
	/// to the in-app purchase log first, and the server wait time is reset only when the send was
	/// accepted.
	/// </summary>
	public void SendShopEnableBuy(string shopCode)
	{
		var packet = new Packet_SHOP_ENABLE_BUY();
		packet.shop_code = shopCode;
		InAppPurchaseManager.instance.AddLog("SendShopEnableBuy : " + packet.ToString());
		if (_Send(NetworkDefine.urlShopServer, packet, OnShopEnableBuy))
			PacketLockManager.instance.waitingServerTime = 0;
	}
	#endregion //! ENABLE_BUY

	#region BUY_CASH
	/// <summary>
	/// Coroutine that holds the packet lock under the name "DeferredSendShopCashBuy" for 10
	/// seconds, releases it with SUCCESS, then sends the cash purchase; the Lock and Unlock names
	/// must stay identical or the lock is not released.
	/// </summary>
	private IEnumerator DeferredSendShopCashBuy(string shopCode, VALRITOCountry countryCode, string price, string currencyCode, string signData, string productId = "")
	{
		#region NONE
		PacketLockManager.instance.Lock("DeferredSendShopCashBuy");

		yield return new WaitForSeconds(10f);

		PacketLockManager.instance.Unlock("DeferredSendShopCashBuy", ErrorCodes.SUCCESS);

		SendShopCashBuy(shopCode, countryCode, price, currencyCode, signData, productId);
		#endregion //! NONE
	}

	/// <summary>
	/// Sends a cash purchase with its signed data; the country enum is sent as its int value. Once
	/// accepted, the packet is registered for resend under its CMD and the server wait time is
	/// reset.
	/// </summary>
	public void SendShopCashBuy(string shopCode, VALRITOCountry countryCode, string price, string currencyCode, string signData, string productId = "")
	{
		#region NONE
		var packet = new Packet_SHOP_BUY_CASH_GOOGLE();
		packet.country = (int)countryCode;
		packet.shop_code = shopCode;
		packet.code = currencyCode;
		packet.price = price;
		packet.sign_data = signData;

		InAppPurchaseManager.instance.AddLog("GoogleInAppPurchase.SendShopCashBuy : " + packet.ToString());

		if (_Send(NetworkDefine.urlShopServer, packet, OnShopBuyCash))
		{
			AddPacketResend(packet.CMD, packet, OnShopBuyCash);
			PacketLockManager.instance.waitingServerTime = 0;
		}
		#endregion //! NONE
	}
	#endregion //! BUY_CASH
	#endregion //! SHOP INAPP

	#region PPRODUCTS(USE_ITEM)
	/// <summary>
	/// Uses an inventory item by its code string; the accept flag is not returned.
	/// </summary>
	public void SendUseInvenItem(string itemId)
	{
		var packet = new Packet_USE_ITEM();
		packet.item_code = itemId;
		_Send(NetworkDefine.urlGameServer, packet, OnUseInvenItem);
	}
	#endregion //! PPRODUCTS(USE_ITEM)

	#endregion //! SHOP

	#region KEEP_ALIVE
	public void SendChatting(string content)
	{
	}
	/// <summary>
	/// Keep-alive ping, skipped entirely while isEnableLivePacket is false.
	/// </summary>
	public void SendLive()
	{
		if (!isEnableLivePacket)
			return;

		var packet = new Packet_LIVE();
		_Send(NetworkDefine.urlGameServer, packet, OnLive);
	}
	#endregion //! KEEP_ALIVE

	#region TEST
	public void SendTest()
	{
		var packet = new Packet_TEST();
		_Send(NetworkDefine.urlGameServer, packet, OnTest);
	}
	#endregion //! TEST

	#region DIMENSION_BOARD
	#region REAd
	/// <summary>
	/// Reads a page of board posts starting at nextBoardContentId; the device language enum is sent
	/// as an int with every board request. On acceptance the server wait time is reset and true is
	/// returned.
	/// </summary>
	public bool SendReadDungeonBoardContents(string boardCode, long nextBoardContentId)
	{
		var packet = new Packet_READ_DUNGEON_BOARD();
		packet.lang = (int)UnityEngine.Application.systemLanguage;
		packet.dg_code = boardCode;
		packet.board_idx = nextBoardContentId;
		if (_Send(NetworkDefine.urlGameServer, packet, OnReadDungeonBoardContents))
		{
			PacketLockManager.instance.waitingServerTime = 0;
			return true;
		}

		return false;
	}
	#endregion REAd

	#region Like
	/// <summary>
	/// Always sends BoardLike.Like, whereas the report method below passes the caller's BoardLike
	/// value through the same packet type.
	/// </summary>
	public bool SendLikeDungeonBoardContent(string boardCode, long boardContentId)
	{
		var packet = new Packet_LIKEIT_DUNGEON_BOARD();
		packet.lang = (int)UnityEngine.Application.systemLanguage;
		packet.dg_code = boardCode;
		packet.board_idx = boardContentId;
		packet.like = BoardLike.Like;
		return _Send(NetworkDefine.urlGameServer, packet, OnLikeDungeonBoardContent);
	}
	#endregion Like

	#region Report
	public bool SendReportDungeonBoardContent(string boardCode, long boardContentId, BoardLike reportType)
	{
		var packet = new Packet_LIKEIT_DUNGEON_BOARD();
		packet.lang = (int)UnityEngine.Application.systemLanguage;
		packet.dg_code = boardCode;
		packet.board_idx = boardContentId;
		packet.like = reportType;
		return _Send(NetworkDefine.urlGameServer, packet, OnReportDungeonBoardContent);
	}
	#endregion Report

	#region Register
	/// <summary>
	/// Registration and deletion use their own packet types but the same dg_code and language
	/// fields as reads.
	/// </summary>
	public bool SendRegisterDungeonBoardContent(string boardCode, string boardContent)
	{
		var packet = new Packet_REGISTER_DUNGEON_BOARD();
		packet.lang = (int)UnityEngine.Application.systemLanguage;
		packet.dg_code = boardCode;
		packet.content = boardContent;
		return _Send(NetworkDefine.urlGameServer, packet, OnRegisterDungeonBoardContent);
	}
	#endregion Register

	#region Delete
	public bool SendDeleteDungeonBoardContent(string boardCode, long boardContentId)
	{
		var packet = new Packet_DEL_DUNGEON_BOARD();
		packet.lang = (int)UnityEngine.Application.systemLanguage;
		packet.dg_code = boardCode;
		packet.board_idx = boardContentId;
		return _Send(NetworkDefine.urlGameServer, packet, OnDeleteDungeonBoardContent);
	}
	#endregion Delete
	#endregion DIMENSION_BOARD

	#region DUNGEON_BOARD
	#region REAd
	/// <summary>
	/// The hero board methods build exactly the same packets as the dimension board methods above;
	/// only the response handlers differ, which decides where the reply is applied.
	/// </summary>
	public bool SendReadHeroBoardContents(string boardCode, long nextBoardContentId)
	{
		var packet = new Packet_READ_DUNGEON_BOARD();
		packet.lang = (int)UnityEngine.Application.systemLanguage;
		packet.dg_code = boardCode;
		packet.board_idx = nextBoardContentId;
		if (_Send(NetworkDefine.urlGameServer, packet, OnReadHeroBoardContents))
		{
			PacketLockManager.instance.waitingServerTime = 0;
			return true;
		}

		return false;
	}
	#endregion REAd

	#region Like
	public bool SendLikeHeroBoardContent(string boardCode, long boardContentId)
	{
		var packet = new Packet_LIKEIT_DUNGEON_BOARD();
		packet.lang = (int)UnityEngine.Application.systemLanguage;
		packet.dg_code = boardCode;
		packet.board_idx = boardContentId;
		packet.like = BoardLike.Like;
		return _Send(NetworkDefine.urlGameServer, packet, OnLikeHeroBoardContent);
	}
	#endregion Like

	#region Report
	public bool SendReportHeroBoardContent(string boardCode, long boardContentId, BoardLike reportType)
	{
		var packet = new Packet_LIKEIT_DUNGEON_BOARD();
		packet.lang = (int)UnityEngine.Application.systemLanguage;
		packet.dg_code = boardCode;
		packet.board_idx = boardContentId;
		packet.like = reportType;
		return _Send(NetworkDefine.urlGameServer, packet, OnReportHeroBoardContent);
	}
	#endregion Report

	#region Register
	public bool SendRegisterHeroBoardContent(string boardCode, string boardContent)
	{
		var packet = new Packet_REGISTER_DUNGEON_BOARD();
		packet.lang = (int)UnityEngine.Application.systemLanguage;
		packet.dg_code = boardCode;
		packet.content = boardContent;
		return _Send(NetworkDefine.urlGameServer, packet, OnRegisterHeroBoardContent);
	}
	#endregion Register

	#region Delete
	public bool SendDeleteHeroBoardContent(string boardCode, long boardContentId)
	{
		var packet = new Packet_DEL_DUNGEON_BOARD();
		packet.lang = (int)UnityEngine.Application.systemLanguage;
		packet.dg_code = boardCode;
		packet.board_idx = boardContentId;
		return _Send(NetworkDefine.urlGameServer, packet, OnDeleteHeroBoardContent);
	}
	#endregion Delete
	#endregion DUNGEON_BOARD

	#region COUPON
	/// <summary>
	/// The coupon type enum is sent as its int value to the shop server.
	/// </summary>
	public bool SendUseCoupon(CouponType type, string code)
	{
		var packet = new Packet_COUPON();
		packet.coupon_type = (int)type;
		packet.coupon_code = code;

		return _Send(NetworkDefine.urlShopServer, packet, OnUseCoupon);
	}
	#endregion //! COUPON

	#region ACHIEVEMENTS
	#region UPDATE_WHEN_LOGIN
	/// <summary>
	/// Login-time refresh of the daily list; it uses the UPDATE packet, while
	/// SendGetDailyAchievements uses the GET packet.
	/// </summary>
	private bool SendUpdateDailyAchievementsWhenLogin()
	{
		var packet = new Packet_UPDATE_ACHIEVE_DAILY_LIST();

		return _Send(NetworkDefine.urlGameServer, packet, OnUpdateDailyAchievementsWhenLogin);
	}

	/// <summary>
	/// Login-time permanent list request always asks for tab 0.
	/// </summary>
	private bool SendUpdatePermanentAchievementsWhenLogin()
	{
		var packet = new Packet_GET_ACHIEVE_PERMANENT_LIST();
		packet.acv_tap = 0;
		return _Send(NetworkDefine.urlGameServer, packet, OnUpdatePermanentAchievementsWhenLogin);
	}
	#endregion //! UPDATE_WHEN_LOGIN

	#region GET_LIST
	private bool SendGetDailyAchievements()
	{
		var packet = new Packet_GET_ACHIEVE_DAILY_LIST();
		if (_Send(NetworkDefine.urlGameServer, packet, OnGetDailyAchievements))
		{
			PacketLockManager.instance.waitingServerTime = 0;
			return true;
		}

		return false;
	}

	/// <summary>
	/// achieveType is sent as the tab number, so the caller's enum value selects the tab.
	/// </summary>
	private bool SendGetPermanentAchievements(int achieveType)
	{
		var packet = new Packet_GET_ACHIEVE_PERMANENT_LIST();
		packet.acv_tap = achieveType;
		if (_Send(NetworkDefine.urlGameServer, packet, OnGetPermanentAchievements))
		{
			PacketLockManager.instance.waitingServerTime = 0;
			return true;
		}

		return false;
	}

	/// <summary>
	/// Sends the same daily-list packet as SendGetDailyAchievements; only the handler
	/// OnGetAllAchievements differs.
	/// </summary>
	public bool SendGetAllAchievements()
	{
		var packet = new Packet_GET_ACHIEVE_DAILY_LIST();

		if (_Send(NetworkDefine.urlGameServer, packet, OnGetAllAchievements))
		{
			PacketLockManager.instance.waitingServerTime = 0;
			return true;
		}

		return false;
	}
	#endregion GET_LIST

	#region GET
	/// <summary>
	/// Daily goes to the daily list request; every other type is cast to int and used as the
	/// permanent tab, e.g. a type whose value is 2 requests tab 2.
	/// </summary>
	public bool SendGetAchievements(AchievementType achievementType)
	{
		if (achievementType == AchievementType.Daily)
			return SendGetDailyAchievements();

		return SendGetPermanentAchievements((int)achievementType);
	}
	#endregion //! GET

	#region BOUNUS
	public bool SendReqAchievementReward(int managedAchievementId)
	{
		var packet = new Packet_REQ_REWARD_ACHIEVE();
		// Padded to six upper-case hex digits, e.g. 4660 becomes "001234".
		packet.acv_code = managedAchievementId.ToString("X6");

		return _Send(NetworkDefine.urlGameServer, packet, OnReqAchievementReward);
	}
	#endregion //! BONUS

	#region SYNC
	public bool SendReqAchievePermanentAccount()
	{
		var packet = new Packet_REQ_ACHIEVE_PERMANENT_ACCOUNT();

		return _Send(NetworkDefine.urlGameServer, packet, OnReqAchievePermanentAccount);
	}
	#endregion //! SYNC

	#endregion //! ACHIEVEMENTS

	#region LABORATORY
	/// <summary>
	/// Both laboratory info requests send the same packet and differ only in the handler that
	/// receives the reply.
	/// </summary>
	private bool SendGetLaboratoryInfo()
	{
		var packet = new Packet_GET_LABORATORY_INFO();

		return _Send(NetworkDefine.urlGameServer, packet, OnGetLaboratoryInfo);
	}

	private bool SendGetLaboratoryInfoForRefresh()
	{
		var packet = new Packet_GET_LABORATORY_INFO();

		return _Send(NetworkDefine.urlGameServer, packet, OnGetLaboratoryInfoForRefresh);
	}

	/// <summary>
	/// The tool type comes from the fixed GoodsCollectionLaboraty value, so collectionType does not
	/// change the packet; only useCash varies.
	/// </summary>
	public bool SendGoodsCollection(GoodsCollectionType collectionType, bool useCash)
	{
		var packet = new Packet_USE_LABORATORY();
		packet.tool_type = (int)GoodsCollectionLaboraty.Collection;
		packet.use_cash = useCash;

		return _Send(NetworkDefine.urlGameServer, packet, OnGoodsCollection);
	}

	public bool SendGoodsDrawCuts(GoodsDrawCutsType drawCutsType, bool useCash)
	{
		var packet = new Packet_USE_LABORATORY();
		packet.tool_type = (int)GoodsCollectionLaboraty.DrawCuts;
		packet.use_cash = useCash;

		return _Send(NetworkDefine.urlGameServer, packet, OnGoodsDrawCuts);
	}

	public bool SendGoodsReceipt(GoodsReceiptType receiptType, bool useCash)
	{
		var packet = new Packet_USE_LABORATORY();
		packet.tool_type = (int)GoodsCollectionLaboraty.Receipt;
		packet.use_cash = useCash;

		return _Send(NetworkDefine.urlGameServer, packet, OnGoodsReceipt);
	}

	/// <summary>
	/// Sent to the shop server with use_cash always false; the creature id is upper-case hex, e.g.
	/// 171 gives "AB".
	/// </summary>
	public void SendGeneCulture(string itemCode, int creatureId)
	{
		var packet = new Packet_REQ_TRANSFORM_GENE();
		packet.item_code = itemCode;
		packet.use_cash = false;
		packet.creature_id = creatureId.ToString("X");

		_Send(NetworkDefine.urlShopServer, packet, OnGeneCulture);
	}

	/// <summary>
	/// Sent to the game server with item_code null and creature_id fixed at "-1"; only useCash
	/// comes from the caller.
	/// </summary>
	public bool SendGeneCultureCharge(GeneCultureType geneCultureType, bool useCash)
	{
		var packet = new Packet_REQ_TRANSFORM_GENE();
		packet.use_cash = useCash;
		packet.item_code = null;
		packet.creature_id = "-1";

		return _Send(NetworkDefine.urlGameServer, packet, OnGeneCultureCharge);
	}
	#endregion LABORATORY

	#region DIMENSION_BREAK
	#region GET_HEROES_STAT_INFO
	public bool SendGetDimensionStatInfo()
	{
		var packet = new Packet_GET_MY_HEROES();
		return _Send(NetworkDefine.urlGameServer, packet, OnGetDimensionStatInfo);
	}
	#endregion //! GET_HEROES_STAT_INFO

	#region CHARGE_RESTORTED_GAUGE
	/// <summary>
	/// The InputBreaker window is opened only when the send was accepted, so a rejected send leaves
	/// input usable.
	/// </summary>
	public bool SendReqDimensionBreakRestart()
	{
		var packet = new Packet_REQ_RESET_PENETRATION();
		var result = _Send(NetworkDefine.urlGameServer, packet, OnReqDimensionBreakRestart);
		if (result)
			GUIManager.instance.OpenWindow(WindowType.InputBreaker);
		return result;
	}
	#endregion //! CHARGE_RESTORTED_GAUGE

	#region MATCHING
	/// <summary>
	/// Team combat power is truncated to int, e.g. 1234.9 becomes 1234; the dungeon id goes out as
	/// upper-case hex.
	/// </summary>
	public bool SendReqDimensionStageMatching(int stageNo, int dungeonId, float teamCP, bool isMandatory)
	{
		var packet = new Packet_REQ_STAGE_MATCHING();
		packet.stage = stageNo;
		packet.dg_code = string.Format("{0:X}", dungeonId);
		packet.combat_force = (int)teamCP;
		packet.is_mandatory = isMandatory;

		var result = _Send(NetworkDefine.urlGameServer, packet, OnReqDimensionStageMatching);
		if (result)
			GUIManager.instance.OpenWindow(WindowType.InputBreaker);
		return result;
	}
	#endregion //! MATCHING

	#region REMATCH
	public bool SendReqDimensionStageRematching(int stageNo, int dungeonId, float teamCP)
	{
		var packet = new Packet_REQ_STAGE_REMATCHING();
		packet.stage = stageNo;
		packet.dg_code = string.Format("{0:X}", dungeonId);
		packet.combat_force = (int)teamCP;

		var result = _Send(NetworkDefine.urlGameServer, packet, OnReqDimensionStageRematching);
		if (result)
			GUIManager.instance.OpenWindow(WindowType.InputBreaker);
		return result;
	}

	/// <summary>
	/// Buys one rematch item with the product id as the upper-case hex shop code.
	/// </summary>
	public bool SendBuyStageRematchingItem(int productId)
	{
		var packet = new Packet_SHOP_BUY();
		packet.shop_code = productId.ToString("X");
		packet.buy_count = 1;

		return _Send(NetworkDefine.urlShopServer, packet, OnBuyStageRematchingItem);
	}
	#endregion //! REMATCH
	
	#region GET_RESTORED_GAUGE
	public bool SendUpdateDimensionStaminaInfo()
	{
		var packet = new Packet_UPDATE_RESET_COUNT();
		return _Send(NetworkDefine.urlGameServer, packet, OnUpdateDimensionStaminaInfo);
	}
	#endregion //! GET_RESTORED_GAUGE

	#region GAME
	#region START
	/// <summary>
	/// The attack team is read from DimensionBreakManager's current team at send time, so it must
	/// be set before this is called.
	/// </summary>
	public bool SendReqDimensionGameStart(long oppLordId, int stageNo, int dungeonId)
	{
		var packet = new Packet_REQ_STAGE_START();
		packet.opp_lord_idx = oppLordId;
		packet.stage = stageNo;
		packet.dg_code = string.Format("{0:X}", dungeonId);
		packet.attack_team = DimensionBreakManager.instance.myDimensionTeam.GetCurrentTeamInstanceIdList();

		return _Send(NetworkDefine.urlGameServer, packet, OnReqDimensionGameStart);
	}
	#endregion //! START

	#region RESULT
	/// <summary>
	/// On a win, replay data is sent when the abusing score is positive or the lord has the replay
	/// flag, and otherwise only if the trace log manager marks this dungeon for replay; losses send
	/// neither score bonus nor replay. Example: win, score 0, replay false, flag false leaves
	/// replay_data null.
	/// </summary>
	public bool SendReqDimensionGameResult(int dungeonId, int dungeonKey, int lordGauge, bool isWin, int stageNo, float oppTeamCP, List<HeroesInfo> myCreatureStats, int abusingScore, string abusingTraceLog)
	{
		var packet = new Packet_REQ_STAGE_RESULT();
		packet.dg_code = dungeonId.ToString("x");
		packet.dungeon_key = dungeonKey;
		packet.now_lord_gauge = lordGauge;
		packet.is_win = isWin;
		packet.stage = stageNo;
		packet.opp_combat_force = (int)oppTeamCP;
		packet.my_heroes = myCreatureStats;
		
		if (isWin)
		{
			packet.score_bonus = abusingScore;
			packet.replay_data = (abusingScore > 0 || LordUserManager.instance.lordUser.replay) ? abusingTraceLog : null;
			if (packet.replay_data == null && StatChangeTraceLogManager.instance.IsDungeonToSendReplay)
				packet.replay_data = abusingTraceLog;
		}

		var result = _Send(NetworkDefine.urlGameServer, packet, OnReqDimensionGameResult);
		// Saved after the send regardless of its result, overwriting any earlier result in
		// Global.tagSave.
		ES2.Save(UtilFunc.JsonSerialize(packet), Global.tagSave);
		return result;
	}
	/// <summary>
	/// Resends the stage result stored by SendReqDimensionGameResult; the message box result is not
	/// read.
	/// </summary>
	public void FallbackSendReqDimensionGameResult(MessageBoxResult result)
	{
		var packet = UtilFunc.JsonDeserialize<Packet_REQ_STAGE_RESULT>(ES2.Load<string>(Global.tagSave));
		_Send(NetworkDefine.urlGameServer, packet, OnReqDimensionGameResult);
	}
	#endregion //! RESULT

	#region PP
	/// <summary>
	/// Saves the player's PVP team combat power on the server.
	/// </summary>
	public bool SendDimensionBreakMatchingPP(int myPVPTeamCP)
	{
		var packet = new Packet_SET_SAVE_FORCE();
		packet.combat_force = myPVPTeamCP;
		return _Send(NetworkDefine.urlGameServer, packet, OnDimensionBreakMatchingPP);
	}
	#endregion //! PP
	#endregion //! GAME
	#endregion //! DIMENSION_BREAK

	#region INFINITY_DUNGEON
	#region CLEAR_COUNT
	public bool SendGetClearInfinityDungeon()
	{
		var packet = new Packet_INFINITY_CLEAR_LIST();
		return _Send(NetworkDefine.urlGameServer, packet, OnGetInfinityDungeonClear);
	}
	#endregion //! CLEAR_COUNT

	#region DUNGEON_LIST
	/// <summary>
	/// The year-month value and the system version are passed straight into the list request.
	/// </summary>
	public bool SendInfinityDungeonList(int yymm, int systemVersion)
	{
		var packet = new Packet_GET_INFINITY_LIST();
		packet.yymm = yymm;
		packet.system_infinity_update_idx = systemVersion;
		return _Send(NetworkDefine.urlGameServer, packet, OnInfinityDungeonList);
	}
	#endregion //! DUNGEON_LIST

	#region GAME
	#region START_GAME
	/// <summary>
	/// Dungeon id is formatted as upper-case hex; the friend recommendation flag is sent as given.
	/// </summary>
	public bool SendInfinityDungeonStartGame(int dungeonID, bool req_recommend_friend)
	{
		var packet = new Packet_INFINITY_START_GAME();
		packet.req_recommend_friend = req_recommend_friend;
		packet.dg_code = string.Format("{0:X}", dungeonID);
		return _Send(NetworkDefine.urlGameServer, packet, OnInfinityDungeonStartGame);
	}

	/// <summary>
	/// Second start step: takes dg_code as an already formatted string and fills yymm from
	/// DungeonInfinityManager and the team from AttackTeamManager at send time.
	/// </summary>
	public bool SendInfinityDungeonStartGame2nd(string dg_code, int dungeonKey, long friend_idx)
	{
		var packet = new Packet_INFINITY_START_GAME_2ND();
		packet.dg_code = dg_code;
		packet.friend_idx = friend_idx;
		packet.yymm = DungeonInfinityManager.instance.yymm;
		packet.dg_key = dungeonKey;
		packet.attack_team = AttackTeamManager.instance.GetCurrentTeamInstanceIdList();
		return _Send(NetworkDefine.urlGameServer, packet, OnInfinityDungeonStartGame2nd);
	}
	#endregion //! START_GAME

	#region GAME_RESULT
	public bool SendInfinityDungeonGameResult(int dungeonID, int dungeonKey, int lordGauge, int monsterKillCount, bool isWin, int abusingScore, string abusingTraceLog)
	{
		var packet = new Packet_INFINITY_RESULT_GAME();
		packet.yymm = DungeonInfinityManager.instance.yymm;
		packet.dg_code = string.Format("{0:X}", dungeonID);

		// The raw dungeonKey is not sent; it seeds a Well512 generator and the first value drawn
		// between the bounds parsed from SecureDataManager becomes dungeon_key. int.Parse throws
		// if either bound string is not an integer.
		var well = new Well512(dungeonKey);
		packet.dungeon_key = (int)well.Next(int.Parse(SecureDataManager.GetIDKeyStart()), int.Parse(SecureDataManager.GetIDKeyEnd()));
		well = null;

		// is_win is an int here, 1 for a win and 0 otherwise, unlike the bool used by the
		// dimension result.
		packet.is_win = isWin ? 1 : 0;
		packet.kill_count = monsterKillCount;
		packet.now_lord_gauge = lordGauge;
		if (isWin)
		{
			packet.score_bonus = abusingScore;
			packet.replay_data = (abusingScore > 0 || LordUserManager.instance.lordUser.replay) ? abusingTraceLog : null;
			if (packet.replay_data == null && StatChangeTraceLogManager.instance.IsDungeonToSendReplay)
				packet.replay_data = abusingTraceLog;
		}

		// Saved before the send, unlike the dimension and PVP results which save after calling
		// _Send; in both cases the save happens even if the send is rejected.
		ES2.Save(UtilFunc.JsonSerialize(packet), Global.tagSave);
		return _Send(NetworkDefine.urlGameServer, packet, OnInfinityDungeonGameReulst);
	}

	/// <summary>
	/// Resends the infinity result stored in Global.tagSave; the message box result is not read.
	/// </summary>
	public void FallbackSendReqInfinityDungeonResult(MessageBoxResult result)
	{
		var packet = UtilFunc.JsonDeserialize<Packet_INFINITY_RESULT_GAME>(ES2.Load<string>(Global.tagSave));
		_Send(NetworkDefine.urlGameServer, packet, OnInfinityDungeonGameReulst);
	}
	#endregion //! GAME_RESULT
	#endregion //! GAME

	#region INFINITY_DUNGEON_RANKING
	/// <summary>
	/// Pages the ranking ten entries at a time, starting at the count the ranking manager reports
	/// for the current level type.
	/// </summary>
	public bool SendInfinityDungeonRankingRequest()
	{
		DungeonInfinityLevelType dungeonType = DungeonInfinityManager.instance.currentInfinityLevelType;
		var packet = new Packet_INFINITY_RANK_LIST();
		packet.req_type = (short)dungeonType;
		packet.rank_start = DungeonInfinityRankingManager.instance.GetCount(dungeonType);
		packet.rank_count = 10;
		return _Send(NetworkDefine.urlGameServer, packet, OnInfinityDungeonRanking);
	}
	public bool SendInfinityDungeonMyRankingRequest()
	{
		var packet = new Packet_INFINITY_GET_MY_RANK();
		DungeonInfinityLevelType dungeonType = DungeonInfinityManager.instance.currentInfinityLevelType;
		packet.req_type = (short)dungeonType;
		return _Send(NetworkDefine.urlGameServer, packet, OnInfinityDungeonMyRanking);
	}
	#endregion //! INFINITY_DUNGEON_RANKING
	#endregion //! INFINITY_DUNGEON

	#region LATENCY
	/// <summary>
	/// Reports one command's latency along with the country and the game time zone offset string.
	/// </summary>
	public bool SendLatency(string latencyCMD, int latency)
	{
		var packet = new Packet_LOG_LATENCY();
		packet.region = GetCountry().ToString();
		packet.time_zone = UtilFunc.GetUtcOffsetString(UtilFunc.GetGameTimeZoneOffset());
		packet.log_cmd = latencyCMD;
		packet.latency = latency;

		return _Send(NetworkDefine.urlGameServer, packet, OnLatency);
	}
	#endregion //! LATENCY

	#region PACKAGE_SHOP
	public bool SendGetMyPackageShopPopupInfoWhenLogin()
	{
		var packet = new Packet_GET_MY_SHOP_POPUP_INFO();
		return _Send(NetworkDefine.urlGameServer, packet, OnGetMyPackageShopPopupInfoWhenLogin);
	}

	/// <summary>
	/// The popup is always marked as not expired.
	/// </summary>
	public bool SendSetMyPackageShopPopupInfo(int popackagePopupId)
	{
		var packet = new Packet_SET_MY_SHOP_POPUP_INFO();
		packet.popup_code = popackagePopupId;
		packet.expired = false;
		return _Send(NetworkDefine.urlGameServer, packet, OnSetMyPackageShopPopupInfo);
	}

	#endregion //PACKAGE_SHOP

	#region GALLERY
	/// <summary>
	/// Resets the server wait time before sending, so it applies even when _Send rejects the
	/// packet.
	/// </summary>
	public bool SendEquipmentDictionaryVerification(long firstInstacneID, long lastInstanceID)
	{
		PacketLockManager.instance.waitingServerTime = 0;

		var packet = new Packet_GET_EQUIP_BOOK();
		packet.first_book_idx = firstInstacneID;
		packet.last_book_idx = lastInstanceID;
		return _Send(NetworkDefine.urlGameServer, packet, OnEquipmentDictionaryVerification);
	}
	#endregion //! GALLERY

	#region KOREA_ADVENT_LAW
	/// <summary>
	/// The birthday is formatted without padding, e.g. 2005 and 3 give "2005-3"; it is registered
	/// for resend only if the send was accepted.
	/// </summary>
	public bool SendKidLogShopBirthDay(int birthYear, int birthMonth)
	{
		var packet = new Packet_LOG_SHOP_BIRTHDAY();
		packet.birthday = string.Format("{0}-{1}", birthYear, birthMonth);
		bool result = _Send(NetworkDefine.urlGameServer, packet, OnKidLogShopBirthDay);

		if ( result )
		{
			AddPacketResend(packet.CMD, packet, OnKidLogShopBirthDay);
		}

		return result;
	}
	/// <summary>
	/// Builds the same packet as the kid version; only the response handler differs.
	/// </summary>
	public bool SendAdultLogShopBirthDay(int birthYear, int birthMonth)
	{
		var packet = new Packet_LOG_SHOP_BIRTHDAY();
		packet.birthday = string.Format("{0}-{1}", birthYear, birthMonth);
		bool result = _Send(NetworkDefine.urlGameServer, packet, OnAdultLogShopBirthDay);

		if ( result )
		{
			AddPacketResend(packet.CMD, packet, OnAdultLogShopBirthDay);
		}

		return result;
	}
	#endregion //! KOREA_ADVENT_LAW

	#region IXBEDEX_TNC
	/// <summary>
	/// Both the site user id and the terms number are constants, not taken from any parameter.
	/// </summary>
	public bool SendTermsConditions()
	{
		var packet = new Packet_TERMS_CONDITIONS();
		packet.site_user_id = "REMOVED_040117_FH";
		packet.tnc_num = 1;

		return _Send(NetworkDefine.urlGameServer, packet, OnTermsConditions);
	}
	#endregion //! IXBEDEX_TNC

	#region PROMOTION
	/// <summary>
	/// Requests promotion info with an empty packet; the accept flag is returned.
	/// </summary>
	public bool SendGetPromotionInfo()
	{
		var packet = new Packet_GET_PROMOTION();
		return _Send(NetworkDefine.urlGameServer, packet, OnPromotionInfo);
	}	
	#endregion //!PROMOTION
}
