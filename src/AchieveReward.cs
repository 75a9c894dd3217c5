/*
 * Holds two request and result packet pairs. One sends a list of codes under
 * REQ_REWARD_ACHIEVE_LIST and gets back a string list. The other sends CHECK_ATTENDANCE_REWARD and
 * gets back two counts.
 */
using System.Collections.Generic;

#region 리워드 정보
// 리워드 정보
public class Packet_REQ_REWARD_ACHIEVE_LIST : PacketAuth
{
	public List<string> acv_code_list;

    public Packet_REQ_REWARD_ACHIEVE_LIST() {
		CMD = "REQ_REWARD_ACHIEVE_LIST";

    }
}

public class Result_REQ_REWARD_ACHIEVE_LIST : ResultPacket
{
	public List<string> results;
}
#endregion

#region 지정 기간 체크 출석
public class Packet_CHECK_ATTENDANCE_REWARD : PacketAuth
{
    public Packet_CHECK_ATTENDANCE_REWARD()
    {
        CMD = "CHECK_ATTENDANCE_REWARD";
    }
}

public class Result_CHECK_ATTENDANCE_REWARD : ResultPacket
{
    /// <summary>
    /// Both counts start at -1, so an unset count can be told apart from a real zero.
    /// </summary>
    public int attend_count = -1;
    public int attend_accum_count = -1;
}
#endregion
