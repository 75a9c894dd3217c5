/// <summary>
/// A store that sells products for real money (DummyInAppPurchase where there is none). Purchases
/// and their consumption are reported by the store; nothing is granted here: the game server grants
/// a purchase only on the store's receipt.
/// </summary>
public interface InAppPurchase
{
	/// <summary>
	/// Connects to the store (and lists the products).
	/// </summary>
	void Connect();

	/// <summary>
	/// Starts the store's purchase of the shop product.
	/// </summary>
	void Purchase(int shopTableID);

	/// <summary>
	/// Forgets the purchases found for restoration.
	/// </summary>
	void ClearRestoration();

	/// <summary>
	/// Consumes a bought product (the server has granted it, or refused it for good).
	/// </summary>
	void Consume(string shopCode, bool needReport);

	/// <summary>
	/// Looks for bought products not yet granted, to grant them.
	/// </summary>
	void RestorationConsume(RestorationPurchaseType restorationType);

	/// <summary>
	/// Sends the next product found for restoration to the server.
	/// </summary>
	void NextRestoration();
}
