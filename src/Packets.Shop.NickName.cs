/// <summary>
/// Buys a nickname change (a shop product): the purchase, with the new name.
/// </summary>
public partial class Packet_SHOP_BUY_NICK_NAME : Packet_SHOP_BUY
{
	public string nick_name;
}
