// The chat server's packets (socket.io events, JSON text): login, joining a room, and a chat line.
// A chat line (ChatPacket_Chat) carries a ChatPacket_ChatInfo as JSON in chat_msg, which carries the
// line's own data as JSON in json_data.

public enum ChatType : int
{
	Message,
	Equipment,
	Rebirth,
	DungeonClear,
	CreatureLevelUP,
	GuildEvent,
	SoulGear,
}

/// <summary>
/// The chat room a line belongs to; None when the line's own tab decides.
/// </summary>
public enum ChatTabType : int
{
	Common,
	Guild,
	None,
}

public enum GuildEvent : int
{
	Built,
	GuildJoinning,
	GuildJoined,
	GuildMasterAccept,
	GuildOut,
	GuildMemberEliminating,
	GuildEliminated,
	GuildMasterTakeover,
}

public enum EquipGoodsGetType : int
{
	Drop,
	Gacha,
	GachaCash,
	Smelt,
	Grade,
	Transcend,
	Alchemy,
}

public partial class ChatPacket_Login
{
	public long lord_idx;
	public string access_code;
}

/// <summary>
/// The room to join (sent empty to leave).
/// </summary>
public partial class ChatPacket_JoinRoom
{
	public int room_no;
}

/// <summary>
/// A chat line: who sent it, the ChatPacket_ChatInfo as JSON, and the sender's permission (-100 a
/// game master).
/// </summary>
public partial class ChatPacket_Chat
{
	public string from_who;
	public string chat_msg;
	public short user_permission;
}

/// <summary>
/// The content of a chat line: its type and room, the sender (instanceId, the lord's id) and a
/// random tag that makes the line's link unique, the text (chat_msg), the type's data as JSON or
/// text (json_data), the guild event and the guild.
/// </summary>
public partial class ChatPacket_ChatInfo
{
	public ChatType type;
	public ChatTabType tab_type;
	public long instanceId;
	public string random;
	public bool isGM;
	public string chat_msg;
	public string json_data;
	public GuildEvent guild_event;
	public long guild_idx;
}

/// <summary>
/// The data of a message or rebirth line: the lord, and his hired soldier or the reborn hero.
/// </summary>
public partial class ChatPacket_Lord
{
	public string lord_nick;
	public int lord_level;
	public CreatureInfo creatureData;
}

/// <summary>
/// The data of an equipment line: the piece (equipData, an InventoryEquipmentData, declared beside
/// the inventory classes), how it was got, and the shop product, dungeon and region it came from.
/// </summary>
public partial class ChatPacket_Equipment
{
	public EquipGoodsGetType getType;
	public long instanceID;
	public int shopDataID;
	public int getDungeonID;
	public int getRegionID;
}

/// <summary>
/// The data of a soul gear line: the soul gear (soulGearData, an InventorySoulGearData declared
/// beside the inventory classes; null for a summon item got), its ids, and how it was got.
/// </summary>
public partial class ChatPacket_SoulGear
{
	public long instanceID;
	public int dataID;
	public SoulGearGoodsGetType getType;
}
