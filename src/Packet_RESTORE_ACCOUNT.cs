/// <summary>
/// RESTORE_ACCOUNT request holding login and restore credentials; its result adds no fields.
/// </summary>
public class Packet_RESTORE_ACCOUNT : PacketCmd
{
    public LoginCredentials login_credentials;
    public LoginCredentials restore_credentials;

    public Packet_RESTORE_ACCOUNT()
    {
        CMD = "RESTORE_ACCOUNT";
    }
}

public class Result_RESTORE_ACCOUNT : ResultPacket
{
}
