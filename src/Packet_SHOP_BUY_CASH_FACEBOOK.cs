/// <summary>
/// PacketAuth request for SHOP_BUY_CASH_FACEBOOK carrying country, codes, price text and signature
/// data.
/// </summary>
public class Packet_SHOP_BUY_CASH_FACEBOOK : PacketAuth
{
    public int country;
    public string code;
    public string price;
    public string shop_code;
    public string sign_data;

    public Packet_SHOP_BUY_CASH_FACEBOOK()
    {
        CMD = "SHOP_BUY_CASH_FACEBOOK";
    }
}
