using UnityEngine;

/// <summary>
/// The servers' addresses and the packet time-out, read from the settings file Resources/Network/NetworkDefine
/// (on this machine); each value may be set in its place.
/// </summary>
public static class NetworkDefine
{
	class Settings
	{
		public string urlGameServer = "http://127.0.0.1:18080/game";
		public string urlShopServer = "http://127.0.0.1:18080/shop";
		public string urlExceptionServer = "http://127.0.0.1:18080/exception";
		public string urlChatServer = "http://127.0.0.1:18080/chat";
		public float packetTimeOutSecond = 20f;
		public bool needPatchServerNodeAddresses = true;
	}

	static Settings _instance;

	static Settings settings
	{
		get
		{
			if (_instance == null)
			{
				TextAsset file = Resources.Load<TextAsset>("Network/NetworkDefine");
				_instance = file != null ? UtilFunc.JsonDeserialize<Settings>(file.text) : new Settings();
			}
			return _instance;
		}
	}

	public static string urlGameServer
	{
		get
		{
			return settings.urlGameServer;
		}
		set
		{
			settings.urlGameServer = value;
		}
	}

	public static string urlShopServer
	{
		get
		{
			return settings.urlShopServer;
		}
		set
		{
			settings.urlShopServer = value;
		}
	}

	public static string urlExceptionServer
	{
		get
		{
			return settings.urlExceptionServer;
		}
		set
		{
			settings.urlExceptionServer = value;
		}
	}

	public static string urlChatServer
	{
		get
		{
			return settings.urlChatServer;
		}
		set
		{
			settings.urlChatServer = value;
		}
	}

	public static float PacketTimeOutSecond
	{
		get
		{
			return settings.packetTimeOutSecond;
		}
		set
		{
			settings.packetTimeOutSecond = value;
		}
	}

	/// <summary>Whether the server node is still to be chosen from the country (it is not fixed by the settings).</summary>
	public static bool IsNeedPatchServerNodeAddresses()
	{
		return settings.needPatchServerNodeAddresses;
	}
}
