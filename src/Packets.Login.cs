using System;
using System.Collections.Generic;

/// <summary>
/// Where the check of the server's version stands: GET_SERVER_INFO sets Queried until its reply.
/// </summary>
public enum GameUpdateStatus : int
{
	None,
	Queried,
}

#region Server and account
public partial class Packet_GET_SERVER_INFO : PacketCmd
{
	public Packet_GET_SERVER_INFO()
	{
		CMD = PACKET_CMD.GET_SERVER_INFO;
	}
}

/// <summary>
/// Sign-in: site_user_id and npa_code are the account ids (hidden by NetworkYelshoi), login_code a
/// one-time code; the reply gives the lord_idx and access_code of the session.
/// </summary>
public partial class Packet_LOGIN : PacketCmd
{
	public string site_user_id;
	public string npa_code;
	public string npa_token;
	public string login_code;
	public int platform_type;
	public string country;
	public string language;

	public Packet_LOGIN()
	{
		CMD = PACKET_CMD.LOGIN;
	}
}

/// <summary>
/// The Android sign-in also carries the anti-cheat cookie.
/// </summary>
public partial class Packet_LOGIN_ANDROID : Packet_LOGIN
{
	public string xign_cookie;

	public Packet_LOGIN_ANDROID()
	{
		CMD = PACKET_CMD.LOGIN_ANDROID;
	}
}

public partial class Packet_CREATE_ACCOUNT : PacketCmd
{
	public string nick_name;
	public string site_user_id;
	public string npa_code;
	public string kakao_id;
	public int lord_gender;
	public string country;
	public string language;
	public int zone_offset;
	public string line;
	public int platform_type;

	public Packet_CREATE_ACCOUNT()
	{
		CMD = PACKET_CMD.CREATE_ACCOUNT;
	}
}

public partial class Packet_LOGOUT : PacketAuth
{
	public Packet_LOGOUT()
	{
		CMD = PACKET_CMD.LOGOUT;
	}
}

/// <summary>
/// The lord's time zone offset (UtilFunc.GetUtcOffset).
/// </summary>
public partial class Packet_CHANGE_COUNTRY : PacketAuth
{
	public int zone_offset;

	public Packet_CHANGE_COUNTRY()
	{
		CMD = PACKET_CMD.CHANGE_COUNTRY;
	}
}

public partial class Packet_UNREGISTER : PacketAuth
{
	public string site_user_id;

	public Packet_UNREGISTER()
	{
		CMD = PACKET_CMD.UNREGISTER;
	}
}

/// <summary>
/// Sent before signing in (the session is cleared first), so it carries the account id only.
/// </summary>
public partial class Packet_UNREGISTER_CANCEL : PacketCmd
{
	public string site_user_id;

	public Packet_UNREGISTER_CANCEL()
	{
		CMD = PACKET_CMD.UNREGISTER_CANCEL;
	}
}

/// <summary>
/// Terms and conditions accepted (tnc_num is their version).
/// </summary>
public partial class Packet_TERMS_CONDITIONS : PacketCmd
{
	public string site_user_id;
	public int tnc_num;

	public Packet_TERMS_CONDITIONS()
	{
		CMD = PACKET_CMD.TERMS_CONDITIONS;
	}
}

public partial class Result_TERMS_CONDITIONS : ResultPacket
{
}
#endregion

#region Lord
public partial class Packet_GET_MY_INFO : PacketAuth
{
	public Packet_GET_MY_INFO()
	{
		CMD = PACKET_CMD.GET_MY_INFO;
	}
}

/// <summary>
/// The profile read once after login. A list the reply leaves out stays null; local_time stays
/// DateTime.MinValue when the server sent no local time.
/// </summary>
public partial class Result_GET_MY_INFO : ResultPacket
{
	public LordInfo my_info;
	public string line;
	public long hired_soldier_idx = -1L;
	public TotalTierInfo total_tier_info;
	public EventCoin event_coin;
	public List<GeneInfo> gene_list;
	public List<DailyCountInfo> daily_count;
	public List<ShopBuyCount> shop_buy_count_list;
	public List<AlchemySetEquipmentsCount> alchemy;
	/// <summary>
	/// Seconds until the daily data is reset.
	/// </summary>
	public int left_seconds;
	public int midnight_add_minutes;
	public DateTime local_time = DateTime.MinValue;
}

public partial class Packet_UPDATE_STAMINA_TIME : PacketAuth
{
	public Packet_UPDATE_STAMINA_TIME()
	{
		CMD = PACKET_CMD.UPDATE_STAMINA_TIME;
	}
}

public partial class Result_UPDATE_STAMINA_TIME : ResultPacket
{
	public int left_stamina;
	public int max_stamina;
	public int left_seconds;
}

public partial class Packet_UPDATE_DAILY_DATA : PacketAuth
{
	public Packet_UPDATE_DAILY_DATA()
	{
		CMD = PACKET_CMD.UPDATE_DAILY_DATA;
	}
}

public partial class Result_UPDATE_DAILY_DATA : ResultPacket
{
	public int left_seconds;
	public List<DailyCountInfo> daily_counts;
}

public partial class Packet_SET_LINE : PacketAuth
{
	public string line;

	public Packet_SET_LINE()
	{
		CMD = PACKET_CMD.SET_LINE;
	}
}

public partial class Result_SET_LINE : ResultPacket
{
}

public partial class Packet_CHECK_NICK_NAME : PacketAuth
{
	public string nick_name;

	public Packet_CHECK_NICK_NAME()
	{
		CMD = PACKET_CMD.CHECK_NICK_NAME;
	}
}

public partial class Result_CHECK_NICK_NAME : ResultPacket
{
}
#endregion

#region Keep-alive, logs
/// <summary>
/// The keep-alive; its reply is a plain ResultPacket (ERROR_UNDER_CONSTRUCTION during maintenance).
/// </summary>
public partial class Packet_LIVE : PacketAuth
{
	public Packet_LIVE()
	{
		CMD = PACKET_CMD.LIVE;
	}
}

public partial class Packet_TEST : PacketAuth
{
	public Packet_TEST()
	{
		CMD = PACKET_CMD.TEST;
	}
}

/// <summary>
/// A client exception sent to the exception server (error_comment is cut to 4096 characters).
/// </summary>
public partial class Packet_LOG_EXCEPTION_ERRORS : PacketCmd
{
	public string uuid;
	public string error_comment;
	public string occur_date;

	public Packet_LOG_EXCEPTION_ERRORS()
	{
		CMD = PACKET_CMD.LOG_EXCEPTION_ERRORS;
	}
}

public partial class Packet_LOG_LATENCY : PacketAuth
{
	public string region;
	public string time_zone;
	public string log_cmd;
	public int latency;

	public Packet_LOG_LATENCY()
	{
		CMD = PACKET_CMD.LOG_LATENCY;
	}
}

/// <summary>
/// The birth year and month ("yyyy-m") the lord gave for the shop's age rule.
/// </summary>
public partial class Packet_LOG_SHOP_BIRTHDAY : PacketAuth
{
	public string birthday;

	public Packet_LOG_SHOP_BIRTHDAY()
	{
		CMD = PACKET_CMD.LOG_SHOP_BIRTHDAY;
	}
}

public partial class Result_LOG_SHOP_BIRTHDAY : ResultPacket
{
}
#endregion

#region Replies of the account commands
public partial class Result_GET_SERVER_INFO : ResultPacket
{
}

public partial class Result_LOGIN : ResultPacket
{
	public long lord_idx = -1L;
	public string access_code = string.Empty;
}

public partial class Result_CREATE_ACCOUNT : Result_LOGIN
{
}

public partial class Result_LOGOUT : ResultPacket
{
}

public partial class Result_CHANGE_COUNTRY : ResultPacket
{
}

public partial class Result_UNREGISTER : ResultPacket
{
}

public partial class Result_UNREGISTER_CANCEL : ResultPacket
{
}
#endregion
