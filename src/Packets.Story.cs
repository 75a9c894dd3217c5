using System.Collections.Generic;

// Sub stories and the tutorial.

#region Sub stories
public partial class ReadSubStoryInfo
{
	public int ss_code;
}

public partial class Packet_GET_MY_READ_SUB_STORY_INFO : PacketAuth
{
	public Packet_GET_MY_READ_SUB_STORY_INFO()
	{
		CMD = PACKET_CMD.GET_MY_READ_SUB_STORY_INFO;
	}
}

public partial class Result_GET_MY_READ_SUB_STORY_INFO : ResultPacket
{
	public List<ReadSubStoryInfo> read_sub_stories;
}

public partial class Packet_READ_SUB_STORY : PacketAuth
{
	public int ss_code;

	public Packet_READ_SUB_STORY()
	{
		CMD = PACKET_CMD.READ_SUB_STORY;
	}
}

public partial class Result_READ_SUB_STORY : ResultPacket
{
}

public partial class Packet_RECV_REWARD_SUB_STORY : PacketAuth
{
	public int ss_code;

	public Packet_RECV_REWARD_SUB_STORY()
	{
		CMD = PACKET_CMD.RECV_REWARD_SUB_STORY;
	}
}

public partial class Result_RECV_REWARD_SUB_STORY : ResultPacket
{
	public LordInfo lord_info;
	public EquipmentInfo add_equip;
	public List<EquipBook> equip_books;
	public List<PermanentAchieve> permanent_achieve_arr;
}
#endregion

#region Tutorial
public partial class Packet_GET_CLEAR_TUTORIAL : PacketAuth
{
	public Packet_GET_CLEAR_TUTORIAL()
	{
		CMD = PACKET_CMD.GET_CLEAR_TUTORIAL;
	}
}

/// <summary>
/// The tutorial steps done, as decimal numbers (TutorialNumbering).
/// </summary>
public partial class Result_GET_CLEAR_TUTORIAL : ResultPacket
{
	public List<string> clear_tutorials;
}

/// <summary>
/// A tutorial step done (tutorial_code, decimal), with what the step acted on: the hero of the
/// experience merge (crs_idx), the hero and slot of the potential reroll, the expedition, or the
/// masteries opened.
/// </summary>
public partial class Packet_CLEAR_TUTORIAL : PacketAuth
{
	public string tutorial_code;
	public long crs_idx;
	public long pt_crs_idx;
	public long potential_idx;
	public long ex_idx;
	public List<ReqOpenMastery> open_codes;

	public Packet_CLEAR_TUTORIAL()
	{
		CMD = PACKET_CMD.CLEAR_TUTORIAL;
	}
}

public partial class Result_CLEAR_TUTORIAL : ResultPacket
{
	public List<PermanentAchieve> permanent_achieve_arr;
}
#endregion
