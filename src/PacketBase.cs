/// <summary>
/// Every request carries its command text and a number that NetworkManager._SendOnLine raises for
/// each packet sent. Each packet class sets its own CMD in its constructor; the fields are public,
/// since UtilFunc.JsonSerialize writes public fields only.
/// </summary>
public class PacketCmd
{
	public string CMD;
	public int packet_no;
}

/// <summary>
/// A request sent after login: _SendOnLine overwrites lord_idx and access_code with the values the
/// login reply gave (NetworkManager.SetAuth) before the packet is serialized. -1 and an empty code
/// mean that no login has happened yet.
/// </summary>
public class PacketAuth : PacketCmd
{
	public long lord_idx = -1L;
	public string access_code = string.Empty;
}

/// <summary>
/// Every reply echoes the request's CMD and packet_no and carries ERROR, SUCCESS when the command
/// was carried out. A reply that did not parse is made up by NetworkManager.ParseRecievePacket with
/// ERROR_JSON_PARSING_ERROR, and a request that got no reply in time ends with
/// ERROR_NOT_CONNECTED_NETWORK.
/// </summary>
public class ResultPacket
{
	public string CMD;
	public int packet_no;
	public ErrorCodes ERROR = ErrorCodes.SUCCESS;
}
