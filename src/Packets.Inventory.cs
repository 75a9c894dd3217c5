/*
 * Pairs each inventory command with its reply. A Packet_ class derives from PacketAuth and sets
 * CMD in its constructor, and the Result_ class of the same name holds what the server sends back.
 * The four GET_MY_ requests carry no fields, and their replies carry whole lists of monsters,
 * items, costumes and soul gears. The other commands send ids or codes and get back the records
 * they return: the used item with the lord, two costumes, or soul gears with items and the lord.
 */
using System.Collections.Generic;

// Monsters, items, costumes, soul gears: the lists read at login and the commands on them.

#region Lists read at login
public partial class Packet_GET_MY_MONSTER_INFO : PacketAuth
{
	/// <summary>
	/// Each constructor fixes CMD, so a new instance needs only its own fields filled before it is
	/// sent.
	/// </summary>
	public Packet_GET_MY_MONSTER_INFO()
	{
		CMD = PACKET_CMD.GET_MY_MONSTER_INFO;
	}
}

public partial class Result_GET_MY_MONSTER_INFO : ResultPacket
{
	public List<MonsterInfo> monsters;
}

public partial class Packet_GET_MY_ITEM_INFO : PacketAuth
{
	public Packet_GET_MY_ITEM_INFO()
	{
		CMD = PACKET_CMD.GET_MY_ITEM_INFO;
	}
}

public partial class Result_GET_MY_ITEM_INFO : ResultPacket
{
	public List<ItemInfo> items;
}

public partial class Packet_GET_MY_COSTUME_INFO : PacketAuth
{
	public Packet_GET_MY_COSTUME_INFO()
	{
		CMD = PACKET_CMD.GET_MY_COSTUME_INFO;
	}
}

public partial class Result_GET_MY_COSTUME_INFO : ResultPacket
{
	public List<CostumeInfo> costumes;
}

public partial class Packet_GET_MY_SOULGEAR_INFO : PacketAuth
{
	public Packet_GET_MY_SOULGEAR_INFO()
	{
		CMD = PACKET_CMD.GET_MY_SOULGEAR_INFO;
	}
}

public partial class Result_GET_MY_SOULGEAR_INFO : ResultPacket
{
	public List<SoulGearInfo> soulgears;
}
#endregion

#region Items
public partial class Packet_USE_ITEM : PacketAuth
{
	/// <summary>
	/// Names the item by its code, where the soul gear commands below use an instance id
	/// (item_idx).
	/// </summary>
	public string item_code;

	public Packet_USE_ITEM()
	{
		CMD = PACKET_CMD.USE_ITEM;
	}
}

public partial class Result_USE_ITEM : ResultPacket
{
	public ItemInfo item;
	public LordInfo lord_info;
}
#endregion

#region Costumes
/// <summary>
/// Puts the costume on the hero (crs_idx 0 for the lord).
/// </summary>
public partial class Packet_SET_COSTUME : PacketAuth
{
	public long costume_idx;
	public long crs_idx;

	public Packet_SET_COSTUME()
	{
		CMD = PACKET_CMD.SET_COSTUME;
	}
}

public partial class Result_SET_COSTUME : ResultPacket
{
	public CostumeInfo unset_costume;
	public CostumeInfo set_costume;
}
#endregion

#region Soul gears
public partial class Packet_SOULGEAR_MAKE : PacketAuth
{
	public string sg_code;
	public long item_idx;

	public Packet_SOULGEAR_MAKE()
	{
		CMD = PACKET_CMD.SOULGEAR_MAKE;
	}
}

public partial class Result_SOULGEAR_MAKE : ResultPacket
{
	public SoulGearInfo soulgear;
	public List<ItemInfo> item_list;
}

public partial class Packet_SOULGEAR_SET : PacketAuth
{
	public long crs_idx;
	public long sg_idx;

	/// <summary>
	/// Its reply class is Result_SET_SOULGEAR, whose name does not follow this packet's, and the
	/// reply carries a list of soul gears rather than one.
	/// </summary>
	public Packet_SOULGEAR_SET()
	{
		CMD = PACKET_CMD.SOULGEAR_SET;
	}
}

public partial class Result_SET_SOULGEAR : ResultPacket
{
	public List<SoulGearInfo> soulgears;
}

public partial class Packet_SOULGEAR_ENCHANT : PacketAuth
{
	/// <summary>
	/// Both the soul gear to enchant and the item used are given by instance id.
	/// </summary>
	public long sg_idx;
	public long item_idx;

	public Packet_SOULGEAR_ENCHANT()
	{
		CMD = PACKET_CMD.SOULGEAR_ENCHANT;
	}
}

/// <summary>
/// is_win: the enchant took; the lord and items after paying, the soul gear after it.
/// </summary>
public partial class Result_SOULGEAR_ENCHANT : ResultPacket
{
	public bool is_win;
	public LordInfo lord_info;
	public List<ItemInfo> item_list;
	public SoulGearInfo soulgear;
}
#endregion
