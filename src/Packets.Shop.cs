using System;
using System.Collections.Generic;

// The shop: its tables (sent when the device's copy is out of date), purchases with game money,
// with the contents shop's coins and in-app, selling, coupons and the package popups. Shop codes are
// hex table ids.

#region Parts
public partial class ShopSellTime
{
}

public partial class ShopSetEquipEvent
{
}

public partial class ShopPackageInfo
{
}

public partial class ShopPackageControlInfo
{
}

public partial class ShopPackagePopupInfo
{
}

/// <summary>
/// Whether the lord has closed a package popup for good (expired).
/// </summary>
public partial class ShopPopupInfo
{
	public int popup_code;
	public bool expired;
}
#endregion

#region Shop tables
public partial class Packet_GET_SHOP_LIST : PacketAuth
{
	public int shop_time_idx;

	public Packet_GET_SHOP_LIST()
	{
		CMD = PACKET_CMD.GET_SHOP_LIST;
	}
}

/// <summary>
/// The shop tables when is_update, and the server's local time (DateTime.MinValue when not sent).
/// </summary>
public partial class Result_GET_SHOP_LIST : ResultPacket
{
	public bool is_update;
	public int shop_time_idx;
	public DateTime local_time = DateTime.MinValue;
	public List<ShopData> shop_list;
	public List<ShopContentsData> shop_contents_list;
	public List<ShopPackageInfo> shop_package_list;
	public List<ShopPackageControlInfo> shop_package_control;
	public List<ShopPackagePopupInfo> shop_package_popup;
	public List<ShopSellTime> shop_sell_time;
	public List<ShopSetEquipEvent> shop_setequip_event;
}
#endregion

#region Buying
/// <summary>
/// Buys buy_count of a product; event_no is the sale event (-1 for none); region_code and
/// dungeon_code name the region or dungeon whose clear count is bought back.
/// </summary>
public partial class Packet_SHOP_BUY : PacketAuth
{
	public string shop_code;
	public int buy_count;
	public int event_no = -1;
	public string region_code;
	public string dungeon_code;

	public Packet_SHOP_BUY()
	{
		CMD = PACKET_CMD.SHOP_BUY;
	}
}

public partial class Result_SHOP_BUY : ResultPacket
{
	public string shop_code;
	public LordInfo lord_info;
	public EventCoin event_coin;
	public List<GeneInfo> genes;
	public List<CreatureInfo> creatures;
	public List<EquipmentInfo> equipments;
	public List<EquipBook> equip_books;
	public List<MonsterInfo> monsters;
	public List<CostumeInfo> costumes;
	public List<ItemInfo> items;
	public List<PermanentAchieve> permanent_achieve_arr;
	public DailyCountInfo daily_limit_count;
}

/// <summary>
/// Buys from the contents shop (honour, event coin and guild shops).
/// </summary>
public partial class Packet_SHOP_BUY_CONTENTS : PacketAuth
{
	public string shop_code;
	public int buy_count;

	public Packet_SHOP_BUY_CONTENTS()
	{
		CMD = PACKET_CMD.SHOP_BUY_CONTENTS;
	}
}

public partial class Result_SHOP_BUY_CONTENTS : Result_SHOP_BUY
{
}

public partial class Packet_SHOP_ENABLE_BUY : PacketAuth
{
	public string shop_code;

	public Packet_SHOP_ENABLE_BUY()
	{
		CMD = PACKET_CMD.SHOP_ENABLE_BUY;
	}
}

public partial class Result_SHOP_ENABLE_BUY : ResultPacket
{
}

/// <summary>
/// Reports a Google Play purchase with its signed data, for the server to check before it gives the
/// product: the country (VALRITOCountry), the currency code and the price.
/// </summary>
public partial class Packet_SHOP_BUY_CASH_GOOGLE : PacketAuth
{
	public int country;
	public string code;
	public string price;
	public string shop_code;
	public string sign_data;

	public Packet_SHOP_BUY_CASH_GOOGLE()
	{
		CMD = PACKET_CMD.SHOP_BUY_CASH_GOOGLE;
	}
}

/// <summary>
/// What the checked purchase gave (ERROR_BILLING_USED: given before).
/// </summary>
public partial class Result_SHOP_BUY_CASH_GOOGLE : Result_SHOP_BUY
{
}
#endregion

#region Selling, coupons
/// <summary>
/// Sells monsters ("mon") or equipment ("equip") by instance id.
/// </summary>
public partial class Packet_SHOP_SELL : PacketAuth
{
	public string sell_sutff_type;
	public List<long> stuff_array;

	public Packet_SHOP_SELL()
	{
		CMD = PACKET_CMD.SHOP_SELL;
	}
}

public partial class Result_SHOP_SELL : ResultPacket
{
	public LordInfo lord_info;
}

/// <summary>
/// Uses a coupon (coupon_type, a CouponType).
/// </summary>
public partial class Packet_COUPON : PacketAuth
{
	public int coupon_type;
	public string coupon_code;

	public Packet_COUPON()
	{
		CMD = PACKET_CMD.COUPON;
	}
}

/// <summary>
/// The coupon's text (coupon_id, a string table id in hex) or, when empty, the product it gave.
/// </summary>
public partial class Result_COUPON : ResultPacket
{
	public string coupon_id;
	public string shop_code;
}
#endregion

#region Package popups
public partial class Packet_GET_MY_SHOP_POPUP_INFO : PacketAuth
{
	public Packet_GET_MY_SHOP_POPUP_INFO()
	{
		CMD = PACKET_CMD.GET_MY_SHOP_POPUP_INFO;
	}
}

public partial class Result_GET_MY_SHOP_POPUP_INFO : ResultPacket
{
	public List<ShopPopupInfo> popup_list;
}

public partial class Packet_SET_MY_SHOP_POPUP_INFO : PacketAuth
{
	public int popup_code;
	public bool expired;

	public Packet_SET_MY_SHOP_POPUP_INFO()
	{
		CMD = PACKET_CMD.SET_MY_SHOP_POPUP_INFO;
	}
}

public partial class Result_SET_MY_SHOP_POPUP_INFO : ResultPacket
{
	public ShopPopupInfo popup;
}
#endregion
