using System.Collections.Generic;

// Timed events, event coins, the promotion, attendance and the monthly delivery.

#region Parts
public partial class EventTable
{
	public int idx;
}

public partial class SystemEventCoinEventTable
{
}

public partial class SystemEventCoinRewardTable
{
}

public partial class AttendanceInfo
{
}
#endregion

#region Timed events
public partial class Packet_GET_EVENT_TABLE : PacketAuth
{
	public Packet_GET_EVENT_TABLE()
	{
		CMD = PACKET_CMD.GET_EVENT_TABLE;
	}
}

public partial class Result_GET_EVENT_TABLE : ResultPacket
{
	public List<EventTable> event_tables;
}

public partial class Packet_GET_EVENT_REWARD : PacketAuth
{
	public Packet_GET_EVENT_REWARD()
	{
		CMD = PACKET_CMD.GET_EVENT_REWARD;
	}
}

/// <summary>
/// The seconds until the events are looked at again (0 or less: the client waits an hour).
/// </summary>
public partial class Result_GET_EVENT_REWARD : ResultPacket
{
	public int left_time;
}
#endregion

#region Event coin
/// <summary>
/// Asks for the event coin tables; they come only when the device's copy (event_coin_time_idx) is
/// out of date.
/// </summary>
public partial class Packet_GET_EVENT_COIN_EVENT_TABLE : PacketAuth
{
	public int event_coin_time_idx;

	public Packet_GET_EVENT_COIN_EVENT_TABLE()
	{
		CMD = PACKET_CMD.GET_EVENT_COIN_EVENT_TABLE;
	}
}

public partial class Result_GET_EVENT_COIN_EVENT_TABLE : ResultPacket
{
	public bool is_update;
	public int event_coin_time_idx;
	public List<SystemEventCoinEventTable> system_event_coin_event;
	public List<SystemEventCoinRewardTable> system_event_coin_reward;
	public List<SystemEventCoinEquipSuccessProb> system_event_coin_equip_success_prob;
}
#endregion

#region Promotion
public partial class Packet_GET_PROMOTION : PacketAuth
{
	public Packet_GET_PROMOTION()
	{
		CMD = PACKET_CMD.GET_PROMOTION;
	}
}

/// <summary>
/// The promotion running (idx 0 or less for none): its dates as text, its title (a string table
/// id in hex, or the text itself) and its PromotionType.
/// </summary>
public partial class Result_GET_PROMOTION : ResultPacket
{
	public int idx;
	public string start_date;
	public string end_date;
	public string event_title;
	public int event_type;
}
#endregion

#region Attendance, monthly delivery
/// <summary>
/// Asks for the attendance rewards; the list comes only when the device's copy
/// (attendance_time_idx) is out of date.
/// </summary>
public partial class Packet_GET_ATTENDANCE_LIST : PacketAuth
{
	public int attendance_time_idx;

	public Packet_GET_ATTENDANCE_LIST()
	{
		CMD = PACKET_CMD.GET_ATTENDANCE_LIST;
	}
}

public partial class Result_GET_ATTENDANCE_LIST : ResultPacket
{
	public bool is_update;
	public int attendance_time_idx;
	public List<AttendanceInfo> attendance_list;
}

/// <summary>
/// The same for the short attendance events (new and returning lords).
/// </summary>
public partial class Packet_GET_ATTENDANCE_SHORT_LIST : PacketAuth
{
	public int system_attendance_short_update_idx;

	public Packet_GET_ATTENDANCE_SHORT_LIST()
	{
		CMD = PACKET_CMD.GET_ATTENDANCE_SHORT_LIST;
	}
}

public partial class Result_GET_ATTENDANCE_SHORT_LIST : ResultPacket
{
	public bool is_update;
	public int system_attendance_short_update_idx;
	public List<ShortAttendPopup> system_attendance_short_popup;
	public List<ShortAttendData> system_attendance_short_reward;
}

public partial class Packet_REQ_MONTHLY_DELIVERY : PacketAuth
{
	public Packet_REQ_MONTHLY_DELIVERY()
	{
		CMD = PACKET_CMD.REQ_MONTHLY_DELIVERY;
	}
}

/// <summary>
/// The days of monthly delivery left, whether today's was sent by mail (rev_mail), and the day it
/// began (text).
/// </summary>
public partial class Result_REQ_MONTHLY_DELIVERY : ResultPacket
{
	public int remain_count;
	public bool rev_mail;
	public string monthly_start_date;
}
#endregion
