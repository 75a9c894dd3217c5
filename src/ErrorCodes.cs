/// <summary>
/// The result of a command, as the server sends it in ResultPacket.ERROR (as a number). SUCCESS is
/// the only success value; every other value names why the command was refused. The two client
/// values at the end are never sent by the server: NetworkManager makes them up when a reply did not
/// parse or did not come.
/// </summary>
public enum ErrorCodes : int
{
	SUCCESS = 0,
	OK = SUCCESS,
	NONE = SUCCESS,
	Success = SUCCESS,
	ERROR_NONE = SUCCESS,
	Error = SUCCESS,

	// account and server state
	ERROR_NPA_LOGIN_FAIL = 101,
	ERROR_UNDER_CONSTRUCTION = 102,
	ERROR_OUT_OF_SERVICE = 103,
	ERROR_ALREADY_HAS_NICK = 104,
	ERROR_RESERVE_ERROR = 105,

	// creatures and inventories
	ERROR_NOT_FOUND_CREATURE_CODE = 201,
	ERROR_MAX_REBIRTH_COUNT = 202,
	ERROR_MONSTER_INVEN_FULL = 203,
	ERROR_EQUIPMENT_INVEN_FULL = 204,

	// friends
	ERROR_FRIEND_NOT_FOUND = 301,
	ERROR_FRIEND_OVER_COUNT = 302,
	ERROR_FRIEND_OVER_COUNT_FRIEND = 303,
	ERROR_FRIEND_ALREADY_HAS = 304,
	ERROR_FRIEND_ALREADY_ADD_REQ = 305,
	ERROR_FRIEND_ALREADY_REMOVED = 306,

	// mail
	ERROR_MAIL_EXPIRED = 401,
	ERROR_MAIL_ALREADY_SEND = 402,

	// expedition
	ERROR_EXPEDITION_ALREADY_START = 501,

	// infinity dungeon
	ERROR_INFINITY_NOT_MATCH_MONTH = 601,

	// PVP and dimension break
	ERROR_PVP_CHECK_TIME = 701,
	ERROR_PVP_INVALID_CREATURES = 702,

	// event coin
	ERROR_ECOIN_NOT_FOUND_EVENT = 801,

	// guild and guild raid
	ERROR_GUILD_NOT_EXIST = 901,
	ERROR_GUILD_ALREADY_JOINED = 902,
	ERROR_GUILD_NOT_CLEAR_STAGE = 903,
	ERROR_GUILD_CANNOT_RECEIVE = 904,
	ERROR_GUILD_OVERTIME_RECEIVE = 905,
	ERROR_GUILD_CHECK_TIME = 906,
	ERROR_GUILD_DIFF_DUNGEON_CODE = 907,

	// in-app billing
	ERROR_BILLING_USED = 1001,
	ERROR_BILLING_CANCELED = 1002,
	ERROR_BILLING_REFUNDED = 1003,

	// made up on the client, never sent by the server
	ERROR_JSON_PARSING_ERROR = 9001,
	ERROR_NOT_CONNECTED_NETWORK = 9002,
}

/// <summary>The success value under the names some handlers use.</summary>
public static class ErrorCode { public const ErrorCodes OK = ErrorCodes.SUCCESS; }
public static class ResultCode { public const ErrorCodes SUCCESS = ErrorCodes.SUCCESS; }
