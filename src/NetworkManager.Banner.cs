using IXMERO.Banner;

public partial class NetworkManager : UnityEngine.MonoBehaviour
{
	public bool RequestBanner(BannerType type)
	{
		Packet_REQUEST_BANNER packet = new Packet_REQUEST_BANNER();
		packet.type = (int)type;
		return _Send(NetworkDefine.urlGameServer, packet, OnRequestBanner);
	}

	/// <summary>
	/// Asks the server for the default banner of a place, without the lord's auth (REQUEST_DEFAULT_BANNER).
	/// </summary>
	public bool RequestBannerUnencrypted(BannerType type)
	{
		Packet_REQUEST_DEFAULT_BANNER packet = new Packet_REQUEST_DEFAULT_BANNER();
		packet.type = (int)type;
		return _Send(NetworkDefine.urlGameServer, packet, OnRequestDefaultBanner);
	}

	private void OnRequestBanner(string postString, string responseString)
	{
		Packet_REQUEST_BANNER packet = UtilFunc.JsonDeserialize<Packet_REQUEST_BANNER>(postString);
		ShowRequestedBanner(packet, packet.type, responseString);
	}

	private void OnRequestDefaultBanner(string postString, string responseString)
	{
		Packet_REQUEST_DEFAULT_BANNER packet = UtilFunc.JsonDeserialize<Packet_REQUEST_DEFAULT_BANNER>(postString);
		ShowRequestedBanner(packet, packet.type, responseString);
	}

	/// <summary>
	/// Both replies carry the banner to show; it joins the banner queue of its place. A reply with no
	/// banner shows none.
	/// </summary>
	private void ShowRequestedBanner(PacketCmd packet, int type, string responseString)
	{
		Result_REQUEST_BANNER result = ParseRecievePacket<Result_REQUEST_BANNER>(packet, responseString);
		if (result.ERROR != ErrorCodes.SUCCESS)
		{
			AlarmManager.instance.AlarmServerMessage(result.CMD, result);
			return;
		}

		if (result.banner != null)
		{
			IXMERO.Banner.BannerManager.Request((BannerType)type, result.banner);
		}
	}
}
