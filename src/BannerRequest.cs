/*
 * Builds banner request packets under PacketCmd and PacketAuth. Each carries a banner type plus
 * the language and country taken from GameConfig when the packet is created. Result_REQUEST_BANNER
 * holds the returned banner description.
 */
#region 기본 배너 정보 요청
public class Packet_REQUEST_DEFAULT_BANNER : PacketCmd
{
    public int type;
    /// <summary>
    /// Field initializers read GameConfig at construction, so a later language or country change
    /// does not reach a packet that already exists.
    /// </summary>
    public string language = GameConfig.instance.language.ToString();
    public string country = GameConfig.instance.country.ToString();

    public Packet_REQUEST_DEFAULT_BANNER()
    {
        CMD = "REQUEST_DEFAULT_BANNER";
    }
}
#endregion

#region 배너 정보 요청
public class Packet_REQUEST_BANNER : PacketAuth
{
    public int type;
    public string language = GameConfig.instance.language.ToString();
    public string country = GameConfig.instance.country.ToString();

    public Packet_REQUEST_BANNER()
    {
        CMD = "REQUEST_BANNER";
    }
}

public class Result_REQUEST_BANNER : ResultPacket
{
    public IXMERO.Banner.BannerDescription banner;
}
#endregion
