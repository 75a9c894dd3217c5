using System;
using System.Collections.Generic;

// The mailbox: counts per kind, the mails of a kind by pages, reading one mail or many. A mail read
// gives what it held, sorted by kind in the lists below.

/// <summary>
/// How many mails a kind of mailbox holds and when the first of them expires.
/// </summary>
public partial class MailCountInfo
{
	public MailKind m_kind;
	public int mail_count;
	public DateTime expire_date;
}

/// <summary>
/// A mail as the server lists it (and as READ_MAIL echoes it in recv_mail): its id, its mailbox and
/// the kind of thing it holds (item_type, a ServerResourceType). MailManager builds its MailInfo
/// from it.
/// </summary>
public partial class MailListInfo
{
	public long mail_idx;
	public MailKind m_kind;
	public int item_type;
}

public partial class MailErrorInfo
{
	public long mail_idx;
	public ErrorCodes error_code;
}

public partial class Packet_GET_MAIL_INFO : PacketAuth
{
	public Packet_GET_MAIL_INFO()
	{
		CMD = PACKET_CMD.GET_MAIL_INFO;
	}
}

public partial class Result_GET_MAIL_INFO : ResultPacket
{
	public int mail_expire_count;
	public List<MailCountInfo> mail_count_list;
}

/// <summary>
/// Asks for count_of_list mails of a kind after the mail mail_idx (-1 from the newest).
/// </summary>
public partial class Packet_GET_MAIL_LIST : PacketAuth
{
	public MailKind m_kind;
	public long mail_idx;
	public int count_of_list;

	public Packet_GET_MAIL_LIST()
	{
		CMD = PACKET_CMD.GET_MAIL_LIST;
	}
}

public partial class Result_GET_MAIL_LIST : ResultPacket
{
	public List<MailListInfo> mails;
}

public partial class Packet_READ_MAIL : PacketAuth
{
	public long read_idx;

	public Packet_READ_MAIL()
	{
		CMD = PACKET_CMD.READ_MAIL;
	}
}

public partial class Result_READ_MAIL : ResultPacket
{
	public MailListInfo recv_mail;
	public LordInfo lord_info;
	public List<EventCoin> event_coins;
	public List<EquipmentInfo> equipments;
	public List<EquipBook> equip_books;
	public List<MonsterInfo> monsters;
	public List<CostumeInfo> costumes;
	public List<ItemInfo> items;
	public List<SoulGearInfo> soulgears;
	public List<GeneInfo> genes;
	public List<CreatureInfo> creatures;
	public List<PermanentAchieve> permanent_achieve_arr;
}

public partial class Packet_READ_MAIL_ALL : PacketAuth
{
	public List<long> read_list;

	public Packet_READ_MAIL_ALL()
	{
		CMD = PACKET_CMD.READ_MAIL_ALL;
	}
}

public partial class Result_READ_MAIL_ALL : ResultPacket
{
	public MailErrorInfo[] error_list;
	public LordInfo lord_info;
	public List<EventCoin> event_coins;
	public List<EquipmentInfo> equipments;
	public List<EquipBook> equip_books;
	public List<MonsterInfo> monsters;
	public List<CostumeInfo> costumes;
	public List<ItemInfo> items;
	public List<SoulGearInfo> soulgears;
	public List<GeneInfo> genes;
	public List<CreatureInfo> creatures;
	public List<PermanentAchieve> permanent_achieve_arr;
}
