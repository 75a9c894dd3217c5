/// <summary>
/// Sends LINK_ACCOUNT with login credentials; the result returns lord info whose index defaults to
/// -1 and nickname to empty.
/// </summary>
public class Packet_LINK_ACCOUNT : PacketAuth
{
    public LoginCredentials credentials;

    public Packet_LINK_ACCOUNT()
    {
        CMD = "LINK_ACCOUNT";
    }
}

public class LordBaseInfo
{
	public byte lord_level;
	public long lord_idx = -1;
	public string nick_name = string.Empty;
}

public class Result_LINK_ACCOUNT : ResultPacket
{
	public LordBaseInfo lord_info;
}
