/*
 * Developer payload attached to each Google purchase, recording the lord ID, a stable hash of the
 * game server URL and the shop table ID, so that restoration can match purchases to their owner
 * and server.
 */
using System;
[Serializable]
public class RestorePayload
{
	[UnityEngine.SerializeField]
	private long _lordID;
	[UnityEngine.SerializeField]
	private int _serverHashCode;
	[UnityEngine.SerializeField]
	private int _shopTableID;
	public long lordID
	{
		get
		{
			return this._lordID;
		}
		set
		{
			this._lordID = value;
		}
	}
	public int serverHashCode
	{
		get
		{
			return this._serverHashCode;
		}
		set
		{
			this._serverHashCode = value;
		}
	}
	public int shopTableID
	{
		get
		{
			return this._shopTableID;
		}
		set
		{
			this._shopTableID = value;
		}
	}
	/// <summary>
	/// Returns shopTableID as uppercase hex, so 255 gives "FF". Text that fails to deserialize is
	/// returned unchanged as the shop code.
	/// </summary>
	public static string GetShopCodeFromPayload(string developerPayload)
	{
		string result = string.Empty;
		try
		{
			RestorePayload restorePayload = UtilFunc.JsonDeserialize<RestorePayload>(developerPayload);
			result = restorePayload.shopTableID.ToString("X");
		}
		catch (Exception)
		{
			result = developerPayload;
		}
		return result;
	}
}
