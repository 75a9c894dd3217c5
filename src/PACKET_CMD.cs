/// <summary>
/// Holds command names as compile-time string constants, so other code can refer to each command
/// string through one identifier instead of repeating the literal. The class is internal and static
/// and has only these const fields, so it keeps no state and needs no setup or call order. Because
/// each value is const, it can serve as a case label in a switch over a string. Most strings equal
/// their identifiers, but five do not, and any comparison sees the string on the right, not the
/// name.
/// </summary>
internal static class PACKET_CMD
{
	/// <summary>
	/// A new command needs a string that no other constant here uses, because a switch with two
	/// case labels holding the same string value does not compile.
	/// </summary>
	public const string CREATE_ACCOUNT = "CREATE_ACCOUNT";

	public const string LOGIN = "LOGIN";

	/// <summary>
	/// LOGIN and LOGIN_ANDROID are separate strings: an exact equality check on LOGIN never matches
	/// LOGIN_ANDROID, although a StartsWith check on LOGIN would.
	/// </summary>
	public const string LOGIN_ANDROID = "LOGIN_ANDROID";

	public const string LOGOUT = "LOGOUT";

	public const string CHECK_NICK_NAME = "CHECK_NICK_NAME";

	/// <summary>
	/// Five GET_MY_ constants run from here to GET_MY_EXPEDITION_INFO, and more with the same
	/// prefix appear further down, so the GET_MY_ group is not contiguous.
	/// </summary>
	public const string GET_MY_INFO = "GET_MY_INFO";

	public const string GET_MY_MASTERY_INFO = "GET_MY_MASTERY_INFO";

	public const string GET_MY_CREATURE_INFO = "GET_MY_CREATURE_INFO";

	public const string GET_MY_ITEM_INFO = "GET_MY_ITEM_INFO";

	public const string GET_MY_EXPEDITION_INFO = "GET_MY_EXPEDITION_INFO";

	public const string OPEN_MASTERY = "OPEN_MASTERY";

	public const string RESET_MASTERY = "RESET_MASTERY";

	public const string REBIRTH_CREATURE = "REBIRTH_CREATURE";

	public const string GRADEUP_CREATURE = "GRADEUP_CREATURE";

	public const string UNREGISTER = "UNREGISTER";

	public const string UNREGISTER_CANCEL = "UNREGISTER_CANCEL";

	public const string UNLOCK_POTENTIAL = "UNLOCK_POTENTIAL";

	public const string UPGRADE_POTENTIAL_SLOT = "UPGRADE_POTENTIAL_SLOT";

	public const string ROLLBACK_GRADEUP_CREATURE = "ROLLBACK_GRADEUP_CREATURE";

	/// <summary>
	/// The identifier is spelled SELECT but its string is SELLECT_GRADEUP_CREATURE. Renaming the
	/// constant leaves the string unchanged, while editing the string changes every comparison that
	/// uses this constant.
	/// </summary>
	public const string SELECT_GRADEUP_CREATURE = "SELLECT_GRADEUP_CREATURE";

	public const string GRADEUP_MULTI_CREATURE = "GRADEUP_MULTI_CREATURE";

	public const string GET_GRADEUP_MULTI_CREATURE = "GET_GRADEUP_MULTI_CREATURE";

	/// <summary>
	/// Here the identifier and the string share the SELLECT spelling, unlike
	/// SELECT_GRADEUP_CREATURE above, so the two related commands are spelled differently in code.
	/// </summary>
	public const string SELLECT_GRADEUP_MULTI_CREATURE = "SELLECT_GRADEUP_MULTI_CREATURE";

	public const string SUMEXP_CREATURE = "SUMEXP_CREATURE";

	public const string SET_ATTACK_TEAM_NAME = "SET_ATTACK_TEAM_NAME";

	public const string SET_ATTACK_TEAM = "SET_ATTACK_TEAM";

	public const string GET_ATTACK_TEAM = "GET_ATTACK_TEAM";

	public const string GAME_RESULT = "GAME_RESULT";

	public const string SUBSENARIO_RESULT = "SUBSENARIO_RESULT";

	/// <summary>
	/// UPDATE_STAMINA_TIME and UPDATE_STAMINA_TIME_PVP further down are distinct strings, so each
	/// one needs its own case or equality check.
	/// </summary>
	public const string UPDATE_STAMINA_TIME = "UPDATE_STAMINA_TIME";

	public const string GET_CREATURE_BOOK = "GET_CREATURE_BOOK";

	/// <summary>
	/// START_GAME and START_GAME_2ND are separate strings. The same pairing recurs further down as
	/// INFINITY_START_GAME and INFINITY_START_GAME_2ND.
	/// </summary>
	public const string START_GAME = "START_GAME";

	public const string START_GAME_2ND = "START_GAME_2ND";

	public const string READ_SUB_STORY = "READ_SUB_STORY";

	public const string RECV_REWARD_SUB_STORY = "RECV_REWARD_SUB_STORY";

	public const string GET_CLEAR_STAGE = "GET_CLEAR_STAGE";

	public const string GET_MY_EQUIPMENT_INFO = "GET_MY_EQUIPMENT_INFO";

	public const string GRADEUP_EQUIPMENT = "GRADEUP_EQUIPMENT";

	public const string TRANSCEND_EQUIPMENT = "TRANSCEND_EQUIPMENT";

	public const string SMELT_EQUIPMENT = "SMELT_EQUIPMENT";

	public const string EQUIPMENT_OPTION_CHANGE = "EQUIPMENT_OPTION_CHANGE";

	public const string SET_EQUIPMENT = "SET_EQUIPMENT";

	public const string EQUIPMENT_DISASSEMBLE = "EQUIPMENT_DISASSEMBLE";

	public const string EQUIPMENT_OPTION_LOCK = "EQUIPMENT_OPTION_LOCK";

	public const string EQUIPMENT_DIVERT = "EQUIPMENT_DIVERT";

	public const string TAKE_CREATURE = "TAKE_CREATURE";

	public const string GET_MY_MONSTER_INFO = "GET_MY_MONSTER_INFO";

	public const string GET_MY_READ_SUB_STORY_INFO = "GET_MY_READ_SUB_STORY_INFO";

	public const string SET_COSTUME = "SET_COSTUME";

	public const string GET_MY_COSTUME_INFO = "GET_MY_COSTUME_INFO";

	public const string GET_MY_SOULGEAR_INFO = "GET_MY_SOULGEAR_INFO";

	public const string SOULGEAR_SET = "SOULGEAR_SET";

	public const string SOULGEAR_ENCHANT = "SOULGEAR_ENCHANT";

	public const string SOULGEAR_MAKE = "SOULGEAR_MAKE";

	public const string SKILL_LEVELUP_CREATURE = "SKILL_LEVELUP_CREATURE";

	public const string GET_EVENT_TABLE = "GET_EVENT_TABLE";

	public const string GET_FRIEND_LIST = "GET_FRIEND_LIST";

	public const string GET_FRIEND_REQ_LIST = "GET_FRIEND_REQ_LIST";

	public const string GET_MAIL_INFO = "GET_MAIL_INFO";

	public const string GET_MAIL_LIST = "GET_MAIL_LIST";

	public const string READ_MAIL = "READ_MAIL";

	public const string READ_MAIL_ALL = "READ_MAIL_ALL";

	public const string REQ_SEARCH_FRIEND = "REQ_SEARCH_FRIEND";

	public const string REQ_ADD_FRIEND = "REQ_ADD_FRIEND";

	public const string ACCEPT_FRIEND = "ACCEPT_FRIEND";

	public const string REQ_REMOVE_FRIEND = "REQ_REMOVE_FRIEND";

	public const string SEND_MAIL = "SEND_MAIL";

	public const string VISIT_FRIEND = "VISIT_FRIEND";

	public const string UPDATE_FRIEND_MERCENARY = "UPDATE_FRIEND_MERCENARY";

	public const string SET_HIRED_SOLDIER = "SET_HIRED_SOLDIER";

	public const string START_EXPEDITION = "START_EXPEDITION";

	public const string EXPEDITION_RESULT = "EXPEDITION_RESULT";

	public const string SET_LINE = "SET_LINE";

	/// <summary>
	/// CHECK_DUNGEON_KEY is one of three dungeon-key strings; INFINITY_CHECK_DUNGEON_KEY and
	/// CHECK_DUNGEON_KEY_GUILD appear below, and each is matched on its own.
	/// </summary>
	public const string CHECK_DUNGEON_KEY = "CHECK_DUNGEON_KEY";

	public const string GET_CLEAR_TUTORIAL = "GET_CLEAR_TUTORIAL";

	public const string CLEAR_TUTORIAL = "CLEAR_TUTORIAL";

	public const string UPDATE_DAILY_DATA = "UPDATE_DAILY_DATA";

	/// <summary>
	/// From here to GET_VISIT_ATTACK_TEAM_PVP every string ends in _PVP, including
	/// UPDATE_STAMINA_TIME_PVP, so an EndsWith test on _PVP covers this whole run.
	/// </summary>
	public const string GET_ATTACK_TEAM_PVP = "GET_ATTACK_TEAM_PVP";

	public const string REQ_REGISTER_PVP = "REQ_REGISTER_PVP";

	public const string REQ_MATCHING_PVP = "REQ_MATCHING_PVP";

	public const string REQ_START_PVP = "REQ_START_PVP";

	public const string GET_WHOLE_RANKING_PVP = "GET_WHOLE_RANKING_PVP";

	public const string GET_MY_RANKING_INFO_PVP = "GET_MY_RANKING_INFO_PVP";

	public const string GET_FRIEND_RANKING_INFO_PVP = "GET_FRIEND_RANKING_INFO_PVP";

	public const string REQ_MY_REWARD_PVP = "REQ_MY_REWARD_PVP";

	public const string REQ_RESULT_PVP = "REQ_RESULT_PVP";

	public const string UPDATE_STAMINA_TIME_PVP = "UPDATE_STAMINA_TIME_PVP";

	public const string GET_MATCHING_HISTORY_PVP = "GET_MATCHING_HISTORY_PVP";

	public const string REQ_MATCHING_REVENGE_PVP = "REQ_MATCHING_REVENGE_PVP";

	public const string GET_INVALID_MY_REWARD_PVP = "GET_INVALID_MY_REWARD_PVP";

	public const string GET_VISIT_ATTACK_TEAM_PVP = "GET_VISIT_ATTACK_TEAM_PVP";

	public const string GET_ACHIEVE_DAILY_LIST = "GET_ACHIEVE_DAILY_LIST";

	public const string UPDATE_ACHIEVE_DAILY_LIST = "UPDATE_ACHIEVE_DAILY_LIST";

	public const string REQ_REWARD_ACHIEVE = "REQ_REWARD_ACHIEVE";

	public const string GET_ACHIEVE_PERMANENT_LIST = "GET_ACHIEVE_PERMANENT_LIST";

	public const string REQ_ACHIEVE_PERMANENT_ACCOUNT = "REQ_ACHIEVE_PERMANENT_ACCOUNT";

	public const string REQ_MONTHLY_DELIVERY = "REQ_MONTHLY_DELIVERY";

	public const string USE_ITEM = "USE_ITEM";

	public const string CHANGE_COUNTRY = "CHANGE_COUNTRY";

	public const string CHEAT = "CHEAT";

	public const string GET_SERVER_INFO = "GET_SERVER_INFO";

	public const string LIVE = "LIVE";

	public const string GET_EVENT_REWARD = "GET_EVENT_REWARD";

	public const string GET_PROMOTION = "GET_PROMOTION";

	public const string GET_LABORATORY_INFO = "GET_LABORATORY_INFO";

	public const string USE_LABORATORY = "USE_LABORATORY";

	public const string REQ_TRANSFORM_GENE = "REQ_TRANSFORM_GENE";

	public const string REGISTER_DUNGEON_BOARD = "REGISTER_DUNGEON_BOARD";

	public const string READ_DUNGEON_BOARD = "READ_DUNGEON_BOARD";

	public const string LIKEIT_DUNGEON_BOARD = "LIKEIT_DUNGEON_BOARD";

	public const string DEL_DUNGEON_BOARD = "DEL_DUNGEON_BOARD";

	public const string SET_SAVE_FORCE = "SET_SAVE_FORCE";

	public const string REQ_STAGE_MATCHING = "REQ_STAGE_MATCHING";

	public const string REQ_STAGE_START = "REQ_STAGE_START";

	public const string REQ_STAGE_RESULT = "REQ_STAGE_RESULT";

	public const string GET_MY_HEROES = "GET_MY_HEROES";

	public const string UPDATE_RESET_COUNT = "UPDATE_RESET_COUNT";

	public const string REQ_RESET_PENETRATION = "REQ_RESET_PENETRATION";

	public const string REQ_STAGE_REMATCHING = "REQ_STAGE_REMATCHING";

	public const string GET_EVENT_COIN_EVENT_TABLE = "GET_EVENT_COIN_EVENT_TABLE";

	public const string GET_EVENT_COIN_INFO = "GET_EVENT_COIN_INFO";

	public const string EQUIPMENT_LOCK = "EQUIPMENT_LOCK";

	public const string GET_SHOP_FIRST_BUY = "GET_SHOP_FIRST_BUY";

	public const string GET_SHOP_LIST = "GET_SHOP_LIST";

	/// <summary>
	/// SHOP_BUY is a prefix of SHOP_BUY_CONTENTS and of both SHOP_BUY_CASH_ strings. A StartsWith
	/// test on SHOP_BUY therefore matches four constants, while an equality check matches only one.
	/// </summary>
	public const string SHOP_BUY = "SHOP_BUY";

	public const string SHOP_BUY_CONTENTS = "SHOP_BUY_CONTENTS";

	public const string SHOP_ENABLE_BUY = "SHOP_ENABLE_BUY";

	public const string SHOP_BUY_CASH_GOOGLE = "SHOP_BUY_CASH_GOOGLE";

	public const string SHOP_BUY_CASH_APPLE = "SHOP_BUY_CASH_APPLE";

	public const string SHOP_SELL = "SHOP_SELL";

	/// <summary>
	/// The identifier is COUPON but the string is USE_COUPON, so a text search for USE_COUPON finds
	/// this line but none of the places that use COUPON.
	/// </summary>
	public const string COUPON = "USE_COUPON";

	public const string GET_MY_SHOP_POPUP_INFO = "GET_MY_SHOP_POPUP_INFO";

	public const string SET_MY_SHOP_POPUP_INFO = "SET_MY_SHOP_POPUP_INFO";

	public const string GET_EQUIP_BOOK = "GET_EQUIP_BOOK";

	/// <summary>
	/// Exactly three strings start with LOG_. LOGIN and LOGOUT start with LOG but not LOG_, so a
	/// prefix test on LOG_ leaves them out.
	/// </summary>
	public const string LOG_EXCEPTION_ERRORS = "LOG_EXCEPTION_ERRORS";

	public const string LOG_LATENCY = "LOG_LATENCY";

	public const string LOG_SHOP_BIRTHDAY = "LOG_SHOP_BIRTHDAY";

	public const string TERMS_CONDITIONS = "TERMS_CONDITIONS";

	public const string METAL_PROCCESS = "METAL_PROCCESS";

	public const string GET_ATTENDANCE_LIST = "GET_ATTENDANCE_LIST";

	public const string GET_ATTENDANCE_SHORT_LIST = "GET_ATTENDANCE_SHORT_LIST";

	public const string CHECK_ATTENDANCE_SHORT = "CHECK_ATTENDANCE_SHORT";

	/// <summary>
	/// The INFINITY_ run repeats the START_GAME and START_GAME_2ND pattern from above.
	/// GET_INFINITY_LIST at its head does not start with INFINITY_, so a prefix test on INFINITY_
	/// misses it.
	/// </summary>
	public const string GET_INFINITY_LIST = "GET_INFINITY_LIST";

	public const string INFINITY_START_GAME = "INFINITY_START_GAME";

	public const string INFINITY_START_GAME_2ND = "INFINITY_START_GAME_2ND";

	public const string INFINITY_RESULT_GAME = "INFINITY_RESULT_GAME";

	public const string INFINITY_CLEAR_LIST = "INFINITY_CLEAR_LIST";

	public const string INFINITY_CHECK_DUNGEON_KEY = "INFINITY_CHECK_DUNGEON_KEY";

	public const string INFINITY_RANK_LIST = "INFINITY_RANK_LIST";

	public const string INFINITY_GET_MY_RANK = "INFINITY_GET_MY_RANK";

	/// <summary>
	/// The guild strings from here on mix prefix and suffix forms, such as GET_MY_GUILD_INFO,
	/// REQ_ESTABLISH_GUILD and START_GUILDRAID, so no single prefix or suffix test covers them all.
	/// </summary>
	public const string GET_MY_GUILD_INFO = "GET_MY_GUILD_INFO";

	public const string REQ_SEARCH_GUILD = "REQ_SEARCH_GUILD";

	public const string GET_INVITED_LIST = "GET_INVITED_LIST";

	public const string REQ_ESTABLISH_GUILD = "REQ_ESTABLISH_GUILD";

	public const string GET_LOG_GUILD = "GET_LOG_GUILD";

	public const string REQ_DO_GUILD = "REQ_DO_GUILD";

	public const string GET_VISIT_GUILD = "GET_VISIT_GUILD";

	/// <summary>
	/// GET_REQ_LIST and GET_FRIEND_REQ_LIST both end in REQ_LIST. An EndsWith test on REQ_LIST
	/// matches both, while an equality check tells them apart.
	/// </summary>
	public const string GET_REQ_LIST = "GET_REQ_LIST";

	public const string REQ_INVITE_GUILD = "REQ_INVITE_GUILD";

	public const string REQ_MANAGE_GUILD = "REQ_MANAGE_GUILD";

	public const string REQ_JOIN_GUILD = "REQ_JOIN_GUILD";

	public const string GET_FRIEND_GUILD_INFO = "GET_FRIEND_GUILD_INFO";

	public const string GET_ATTENDANCE_GUILD_LIST = "GET_ATTENDANCE_GUILD_LIST";

	public const string REQ_DESTROY_GUILD = "REQ_DESTROY_GUILD";

	public const string REQ_ATTEND_GUILD = "REQ_ATTEND_GUILD";

	public const string REQ_REWARD_GUILD = "REQ_REWARD_GUILD";

	public const string GET_REWARD_GUILD = "GET_REWARD_GUILD";

	/// <summary>
	/// The identifier reads GET_GUID_MARK but the string is GUILD_MARK, with no GET_ prefix, and
	/// comparisons see only the string.
	/// </summary>
	public const string GET_GUID_MARK = "GUILD_MARK";

	public const string REQ_RESULT_GAME_GUILD = "REQ_RESULT_GAME_GUILD";

	public const string GET_MY_RANK_LIST_GUILD = "GET_MY_RANK_LIST_GUILD";

	public const string GET_RANK_LIST_GUILD = "GET_RANK_LIST_GUILD";

	public const string UPDATE_GUILDRAID_STAMINA = "UPDATE_GUILDRAID_STAMINA";

	public const string START_GUILDRAID = "START_GUILDRAID";

	public const string GET_MAIN_RAID_GUILD = "GET_MAIN_RAID_GUILD";

	public const string REQ_START_GAME_GUILD = "REQ_START_GAME_GUILD";

	/// <summary>
	/// The identifier and its string differ in wording. REQ_RECEVE_REWARD_GUILDRAID holds
	/// REQ_REWARD_RAID_GUILD, which is close to REQ_REWARD_GUILD above but not equal to it.
	/// </summary>
	public const string REQ_RECEVE_REWARD_GUILDRAID = "REQ_REWARD_RAID_GUILD";

	/// <summary>
	/// The string CHECK_DUNGEON_KEY_GUILD starts with CHECK_DUNGEON_KEY, so a StartsWith test on
	/// that constant would also match this one; an equality check keeps them apart.
	/// </summary>
	public const string REQ_GUILDRAID_CHECK_DUNGEONKEY = "CHECK_DUNGEON_KEY_GUILD";

	public const string TEST = "TEST";

	public const string REQ_MY_SETTINGS = "REQ_MY_SETTINGS";

	public const string CONNECTION_INFO_READ = "CONNECTION_INFO_READ";

	public const string CONNECTION_INFO_WRITE = "CONNECTION_INFO_WRITE";
}
