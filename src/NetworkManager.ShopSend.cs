using UnityEngine;

public partial class NetworkManager : MonoBehaviour, NPA.INPListenerType, NPA.INPListener, NPA.INPRecvNotificationListener, NPA.INPBannerListener, NPA.INPOnCloseListener, NPA.INPPlateListener
{
	#region Shop
	/// <summary>
	/// Buys the nickname change product shopCode (hex) for the new name; OnChangeNickName takes the reply.
	/// </summary>
	public bool SendChangeNickName(string shopCode, string nickName)
	{
		Packet_SHOP_BUY_NICK_NAME packet = new Packet_SHOP_BUY_NICK_NAME();
		packet.shop_code = shopCode;
		packet.buy_count = 1;
		packet.nick_name = nickName;
		return _Send(NetworkDefine.urlShopServer, packet, OnChangeNickName);
	}
	#endregion
}
