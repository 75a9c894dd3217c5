using System.Collections.Generic;

// Equipment: its list, upgrade, smelting, metals, options, alchemy, divert, wearing, transcend,
// lock and the equipment dictionary. equip_books: dictionary entries a command has just added.

public partial class Packet_GET_MY_EQUIPMENT_INFO : PacketAuth
{
	/// <summary>
	/// The pieces asked for; an empty list asks for all of them.
	/// </summary>
	public List<long> equip_idx_list;

	public Packet_GET_MY_EQUIPMENT_INFO()
	{
		CMD = PACKET_CMD.GET_MY_EQUIPMENT_INFO;
	}
}

public partial class Result_GET_MY_EQUIPMENT_INFO : ResultPacket
{
	public List<EquipmentInfo> equipments;
}

/// <summary>
/// Enchants base_idx, with the piece stuff_idx as material (-1 for none) and, if use_event_coin,
/// the event coin's better odds.
/// </summary>
public partial class Packet_GRADEUP_EQUIPMENT : PacketAuth
{
	public long base_idx;
	public long stuff_idx;
	public bool use_event_coin;

	public Packet_GRADEUP_EQUIPMENT()
	{
		CMD = PACKET_CMD.GRADEUP_EQUIPMENT;
	}
}

public partial class Result_GRADEUP_EQUIPMENT : ResultPacket
{
	public bool is_success;
	public int left_gold;
	public int left_cash_gold;
	public EquipmentInfo equipment;
	public EventCoin event_coin;
	public bool daily_achieve;
	public string daily_achieve_code;
	public List<PermanentAchieve> permanent_achieve_arr;
}

public partial class Packet_SMELT_EQUIPMENT : PacketAuth
{
	public long base_idx;

	public Packet_SMELT_EQUIPMENT()
	{
		CMD = PACKET_CMD.SMELT_EQUIPMENT;
	}
}

public partial class Result_SMELT_EQUIPMENT : ResultPacket
{
	public EquipmentInfo equipment;
	public ItemInfo metal_info;
	public LordInfo lord_info;
	public EquipBook[] equip_books;
	public List<PermanentAchieve> permanent_achieve_arr;
}

/// <summary>
/// Makes (is_decomposition false) or breaks down (true) the metal metal_code, count times.
/// </summary>
public partial class Packet_METAL_PROCCESS : PacketAuth
{
	public string metal_code;
	public bool is_decomposition;
	public int count;

	public Packet_METAL_PROCCESS()
	{
		CMD = PACKET_CMD.METAL_PROCCESS;
	}
}

public partial class Result_METAL_PROCCESS : ResultPacket
{
	public List<ItemInfo> metal_info;
	public LordInfo lord_info;
}

/// <summary>
/// Rerolls the options of base_idx except the locked option numbers.
/// </summary>
public partial class Packet_EQUIPMENT_OPTION_CHANGE : PacketAuth
{
	public long base_idx;
	public List<short> lock_list;

	public Packet_EQUIPMENT_OPTION_CHANGE()
	{
		CMD = PACKET_CMD.EQUIPMENT_OPTION_CHANGE;
	}
}

public partial class Result_EQUIPMENT_OPTION_CHANGE : ResultPacket
{
	public EquipmentInfo equipment;
	public ItemInfo used_item;
	public List<PermanentAchieve> permanent_achieve_arr;
}

public partial class Packet_EQUIPMENT_DISASSEMBLE : PacketAuth
{
	public List<long> equip_list;

	public Packet_EQUIPMENT_DISASSEMBLE()
	{
		CMD = PACKET_CMD.EQUIPMENT_DISASSEMBLE;
	}
}

public partial class Result_EQUIPMENT_DISASSEMBLE : ResultPacket
{
	public List<DisassembleReward> disassembles;
	public AlchemyInfo alchemy;
	public Dictionary<string, ItemInfo> items;
	public EquipBook[] equip_books;
	public LordInfo lord_info;
}

/// <summary>
/// Turns base_idx into the equipment divert_equip_code, spending the item use_item_code ("-1" for
/// none).
/// </summary>
public partial class Packet_EQUIPMENT_DIVERT : PacketAuth
{
	public long base_idx;
	public string divert_equip_code;
	public string use_item_code;

	public Packet_EQUIPMENT_DIVERT()
	{
		CMD = PACKET_CMD.EQUIPMENT_DIVERT;
	}
}

public partial class Result_EQUIPMENT_DIVERT : ResultPacket
{
	public EquipmentInfo equip_divert;
	public ItemInfo item_used;
	public EquipBook[] equip_books;
}

/// <summary>
/// Puts equip_idx on the hero crs_idx; use_jewelry pays with jewels for the shop item shop_code.
/// </summary>
public partial class Packet_SET_EQUIPMENT : PacketAuth
{
	public long crs_idx;
	public long equip_idx;
	public bool use_jewelry;
	public string shop_code;

	public Packet_SET_EQUIPMENT()
	{
		CMD = PACKET_CMD.SET_EQUIPMENT;
	}
}

public partial class Result_SET_EQUIPMENT : ResultPacket
{
	public List<EquipEquipmentInfo> equips;
	public LordInfo lord_info;
}

/// <summary>
/// Transcends base_idx with a piece (material_type 0, stuff_idx) or an item (1, item_code).
/// </summary>
public partial class Packet_TRANSCEND_EQUIPMENT : PacketAuth
{
	public long base_idx;
	public long stuff_idx;
	public byte material_type;
	public string item_code;

	public Packet_TRANSCEND_EQUIPMENT()
	{
		CMD = PACKET_CMD.TRANSCEND_EQUIPMENT;
	}
}

public partial class Result_TRANSCEND_EQUIPMENT : ResultPacket
{
	public EquipmentInfo equipment;
	public byte material_type;
	public ItemInfo item_used;
	public List<PermanentAchieve> permanent_achieve_arr;
}

public partial class Packet_EQUIPMENT_LOCK : PacketAuth
{
	public Packet_EQUIPMENT_LOCK()
	{
		CMD = PACKET_CMD.EQUIPMENT_LOCK;
	}
}

public partial class Result_EQUIPMENT_LOCK : ResultPacket
{
	public EquipmentInfo equipment;
}

/// <summary>
/// Asks for the dictionary entries between two entry ids, to check the local copy.
/// </summary>
public partial class Packet_GET_EQUIP_BOOK : PacketAuth
{
	public long first_book_idx;
	public long last_book_idx;

	public Packet_GET_EQUIP_BOOK()
	{
		CMD = PACKET_CMD.GET_EQUIP_BOOK;
	}
}

public partial class Result_GET_EQUIP_BOOK : ResultPacket
{
	public List<EquipBook> equip_books;
}
