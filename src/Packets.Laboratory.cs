using System.Collections.Generic;

// The laboratory: the gold collector, the mana stone drawer, the stamina receipt and the gene
// culture.

/// <summary>
/// A laboratory tool's state: its level and experience, the seconds until it is ready, how many
/// times it was used today and how many uses were bought.
/// </summary>
public partial class Laboratory_tool_info
{
	public int level;
	public int exp;
	public int left_time;
	public int use_count;
	public int cash_count;
}

public partial class Packet_GET_LABORATORY_INFO : PacketAuth
{
	public Packet_GET_LABORATORY_INFO()
	{
		CMD = PACKET_CMD.GET_LABORATORY_INFO;
	}
}

/// <summary>
/// The four tools in order: gold collector, mana stone drawer, stamina receipt, gene culture
/// (null before the laboratory was first used).
/// </summary>
public partial class Result_GET_LABORATORY_INFO : ResultPacket
{
	public List<Laboratory_tool_info> info;
}

/// <summary>
/// Uses a tool (tool_type, a GoodsCollectionLaboraty); use_cash uses it again for jewels.
/// </summary>
public partial class Packet_USE_LABORATORY : PacketAuth
{
	public int tool_type;
	public bool use_cash;

	public Packet_USE_LABORATORY()
	{
		CMD = PACKET_CMD.USE_LABORATORY;
	}
}

public partial class Result_USE_LABORATORY : ResultPacket
{
	public Laboratory_tool_info info;
	public LordInfo lord_info;
	public int multiple;
	public bool daily_achieve;
	public string daily_achieve_code;
	public List<PermanentAchieve> permanent_achieve_arr;
}

/// <summary>
/// Cultures a gene of creature_id with the item item_code, or (item_code null, creature_id "-1")
/// buys the culture's cooldown with jewels.
/// </summary>
public partial class Packet_REQ_TRANSFORM_GENE : PacketAuth
{
	public string item_code;
	public bool use_cash;
	public string creature_id;

	public Packet_REQ_TRANSFORM_GENE()
	{
		CMD = PACKET_CMD.REQ_TRANSFORM_GENE;
	}
}

public partial class Result_REQ_TRANSFORM_GENE : ResultPacket
{
	public GeneInfo reward_genes;
	public CreatureInfo reward_creature;
	public ItemInfo item;
	public Laboratory_tool_info lab_info;
	public LordInfo lord_info;
	public List<PermanentAchieve> permanent_achieve_arr;
}
