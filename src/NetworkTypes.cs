/// <summary>Sends a packet to a server URL and calls back with its reply; NetworkManager sends through one.</summary>
public delegate bool Send(string url, object packetObject, WWWOnPacket onCompleteFunc);

/// <summary>A packet kept to be sent again (NetworkManager.AddPacketResend/TryResendPacket).</summary>
public class RetrySendPacketInfo
{
	public string cmd;
	public object packetObject;
	public WWWOnPacket onCompleteFunc;
}

/// <summary>The kind of coupon a code is sent as (Packet_COUPON.coupon_type).</summary>
public enum CouponType
{
	Normal = 0,
}
