/// <summary>
/// Copy of an owned store purchase, queued for restoration and sent as sign data.
/// </summary>
public class RecoveryPurchaseInfo
{
	public string orderId;
	public string packageName;
	public string productId;
	public long purchaseTime;
	public int state;
	public string purchaseToken;
	public string developerPayload;
}
