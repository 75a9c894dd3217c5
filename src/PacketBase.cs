public class PacketCmd
{
	public string CMD;
	public int packet_no;
}

/// <summary>
/// _SendOnLine fills lord_idx and access_code from the login reply (NetworkManager.SetAuth).
/// </summary>
public class PacketAuth : PacketCmd
{
	public long lord_idx = -1L;
	public string access_code = string.Empty;
}

/// <summary>
/// Every reply echoes the request's CMD and packet_no; ERROR is SUCCESS when it was carried out.
/// </summary>
public class ResultPacket
{
	public string CMD;
	public int packet_no;
	public ErrorCodes ERROR = ErrorCodes.SUCCESS;
}
